/*
 * Receives each callback of the IActiveFormXTokenEditorEvents interface and forwards it to the
 * matching RaiseOn method of the owning AxActiveFormXTokenEditor, passing that control as the
 * sender. Argument-free callbacks get a fresh EventArgs, while the key-press callback wraps its
 * key in an event object and copies it back after the handlers run.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxActiveFormXTokenEditorProj1;
using ActiveFormXTokenEditorProj1;

namespace AxActiveFormXTokenEditorProj1
{
    /// <summary>
    /// No class interface is generated, so COM sees this type only through the event interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxActiveFormXTokenEditorEventMulticaster : IActiveFormXTokenEditorEvents 
    {
        /// <summary>
        /// Set once in the constructor and used as both the target and the sender of every
        /// forwarded event.
        /// </summary>
        AxActiveFormXTokenEditor parent;

        public AxActiveFormXTokenEditorEventMulticaster(AxActiveFormXTokenEditor parent) 
        {
            this.parent = parent;
        }

        public virtual void OnActivate() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnActivate(parent, e);
        }

        public virtual void OnClick() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnClick(parent, e);
        }

        public virtual void OnCreate() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnCreate(parent, e);
        }

        public virtual void OnDblClick() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDblClick(parent, e);
        }

        public virtual void OnDestroy() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDestroy(parent, e);
        }

        public virtual void OnDeactivate() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDeactivate(parent, e);
        }

        public virtual void OnKeyPress(ref short key) 
        {
            IActiveFormXTokenEditorEvents_OnKeyPressEvent e = new IActiveFormXTokenEditorEvents_OnKeyPressEvent(key);
            parent.RaiseOnOnKeyPress(parent, e);
            // The key arrives by ref, so whatever value the handlers leave in e.key is handed back
            // to the caller in place of the original.
            key = e.key;
        }

        public virtual void OnPaint() 
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnPaint(parent, e);
        }
    }
}
