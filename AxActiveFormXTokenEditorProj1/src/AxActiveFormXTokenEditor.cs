// The AxHost wrapper of the token editor ActiveForm (ActiveFormXTokenEditorProj1, 009), as aximp makes it.
namespace AxActiveFormXTokenEditorProj1 {
    using System;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Hosts the token editor by its CLSID. AxHost fetches its interface into ocx through
    /// AttachInterfaces and connects the multicaster through CreateSink, and each method below
    /// forwards to ocx.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("OnActivate")]
    [AxHost.ClsidAttribute("{56467ce2-78c8-4126-9460-d3327f622ba8}")]
    public class AxActiveFormXTokenEditor : AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds. Each method throws InvalidActiveXStateException
        /// while it is null, for example when called before the control exists.
        /// </summary>
        private ActiveFormXTokenEditorProj1.IActiveFormXTokenEditor ocx;
        
        private AxActiveFormXTokenEditorEventMulticaster eventMulticaster;
        
        /// <summary>
        /// The connection made by CreateSink; DetachSink disconnects it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The base constructor takes the CLSID as a string. AxHost creates the control later, not
        /// in this constructor.
        /// </summary>
        public AxActiveFormXTokenEditor() : 
                base("56467ce2-78c8-4126-9460-d3327f622ba8") {
        }
        
        public event EventHandler OnActivate;
        
        /// <summary>
        /// new hides the inherited Control member of the same name; OnKeyPress and OnPaint below do
        /// the same, while the other events have no such clash.
        /// </summary>
        public new event EventHandler OnClick;
        
        public event EventHandler OnCreate;
        
        public event EventHandler OnDblClick;
        
        public event EventHandler OnDestroy;
        
        public event EventHandler OnDeactivate;
        
        public new event IActiveFormXTokenEditorEvents_OnKeyPressEventHandler OnKeyPress;
        
        public new event EventHandler OnPaint;
        
        /// <summary>
        /// The token picture the editor shows.
        /// </summary>
        public virtual void GetBitMap(out object value) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetBitMap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The picture comes back through the out parameter as a plain object; its type is
            // whatever the control supplies.
            this.ocx.GetBitMap(out value);
        }
        
        /// <summary>
        /// The edited token as bytes.
        /// </summary>
        public virtual System.Array GetTokenData() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetTokenData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The result is returned as a System.Array with no check of its length or element
            // type.
            System.Array returnValue = ((System.Array)(this.ocx.GetTokenData()));
            return returnValue;
        }
        
        public virtual System.Array GetTokenData2() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetTokenData2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same form as GetTokenData: the control's GetTokenData2 result is returned as a
            // System.Array unchanged.
            System.Array returnValue = ((System.Array)(this.ocx.GetTokenData2()));
            return returnValue;
        }
        
        /// <summary>
        /// Loads token bytes into the editor.
        /// </summary>
        public virtual sbyte SetTokenData(System.Array data) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetTokenData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's status is cast to sbyte and returned; this wrapper attaches no meaning
            // to it.
            sbyte returnValue = ((sbyte)(this.ocx.SetTokenData(data)));
            return returnValue;
        }
        
        /// <summary>
        /// Any failure is swallowed, leaving the events unconnected with no error; the wrapper's
        /// events then never fire.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxActiveFormXTokenEditorEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ActiveFormXTokenEditorProj1.IActiveFormXTokenEditorEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// If CreateSink failed, cookie is null and this call throws, which the catch swallows.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// A failed cast leaves ocx null, so every later method call throws
        /// InvalidActiveXStateException instead of reaching the control.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((ActiveFormXTokenEditorProj1.IActiveFormXTokenEditor)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called by the multicaster for each event the control fires; sender is this wrapper.
        /// </summary>
        internal void RaiseOnOnActivate(object sender, System.EventArgs e) {
            // With no subscribers the event is dropped.
            if ((this.OnActivate != null)) {
                this.OnActivate(sender, e);
            }
        }
        
        internal void RaiseOnOnClick(object sender, System.EventArgs e) {
            if ((this.OnClick != null)) {
                this.OnClick(sender, e);
            }
        }
        
        internal void RaiseOnOnCreate(object sender, System.EventArgs e) {
            if ((this.OnCreate != null)) {
                this.OnCreate(sender, e);
            }
        }
        
        internal void RaiseOnOnDblClick(object sender, System.EventArgs e) {
            if ((this.OnDblClick != null)) {
                this.OnDblClick(sender, e);
            }
        }
        
        internal void RaiseOnOnDestroy(object sender, System.EventArgs e) {
            if ((this.OnDestroy != null)) {
                this.OnDestroy(sender, e);
            }
        }
        
        internal void RaiseOnOnDeactivate(object sender, System.EventArgs e) {
            if ((this.OnDeactivate != null)) {
                this.OnDeactivate(sender, e);
            }
        }
        
        /// <summary>
        /// The handler gets the event object itself, so a change to its key field is visible to the
        /// caller after this returns.
        /// </summary>
        internal void RaiseOnOnKeyPress(object sender, IActiveFormXTokenEditorEvents_OnKeyPressEvent e) {
            if ((this.OnKeyPress != null)) {
                this.OnKeyPress(sender, e);
            }
        }
        
        internal void RaiseOnOnPaint(object sender, System.EventArgs e) {
            if ((this.OnPaint != null)) {
                this.OnPaint(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Unlike the other events, OnKeyPress carries an event object that holds the key.
    /// </summary>
    public delegate void IActiveFormXTokenEditorEvents_OnKeyPressEventHandler(object sender, IActiveFormXTokenEditorEvents_OnKeyPressEvent e);
    
    /// <summary>
    /// The key of an OnKeyPress event; a handler may change key, and the control goes on with the
    /// changed value.
    /// </summary>
    public class IActiveFormXTokenEditorEvents_OnKeyPressEvent {
        
        /// <summary>
        /// Public and writable, so a handler can replace the key.
        /// </summary>
        public short key;
        
        public IActiveFormXTokenEditorEvents_OnKeyPressEvent(short key) {
            this.key = key;
        }
    }
}
