/*
 * Relays COM event callbacks from the player's event interface to the wrapping
 * AxActiveFormXSignPlayer, which raises them as .NET events. Each callback creates event arguments
 * and calls the parent's matching Raise method, passing the parent as sender. The key press
 * callback alone carries data both ways.
 */
namespace AxActiveFormXSignPlayerProj
{

    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface and no generated
    /// class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxActiveFormXSignPlayerEventMulticaster : ActiveFormXSignPlayerProj.IActiveFormXSignPlayerEvents
    {

        /// <summary>
        /// Set once by the constructor and dereferenced by every callback, so a null parent makes
        /// each callback throw.
        /// </summary>
        private AxActiveFormXSignPlayer parent;

        public AxActiveFormXSignPlayerEventMulticaster(AxActiveFormXSignPlayer parent)
        {
            this.parent = parent;
        }


        public virtual void OnActivate()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnActivate(parent, e);
        }
        public virtual void OnClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnClick(parent, e);
        }
        public virtual void OnCreate()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnCreate(parent, e);
        }
        public virtual void OnDblClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDblClick(parent, e);
        }
        public virtual void OnDestroy()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDestroy(parent, e);
        }
        public virtual void OnDeactivate()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDeactivate(parent, e);
        }
        public virtual void OnKeyPress(ref short key)
        {
            IActiveFormXSignPlayerEvents_OnKeyPressEvent e = new IActiveFormXSignPlayerEvents_OnKeyPressEvent(key);
            this.parent.RaiseOnOnKeyPress(parent, e);
            // Copying e.key back lets a handler change the key the COM caller sees, for example
            // replacing it with 0.
            key = e.key;
        }
        public virtual void OnPaint()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnPaint(parent, e);
        }
    }
}
