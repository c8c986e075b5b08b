// The AxHost wrapper of the sign player ActiveForm (ActiveFormXSignPlayerProj, 008), as aximp makes it.
namespace AxActiveFormXSignPlayerProj {
    using System;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Hosts the control by its CLSID. AxHost calls AttachInterfaces to fetch the control's
    /// interface into ocx and CreateSink to connect the event multicaster, and each method below
    /// then calls through ocx.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("OnActivate")]
    [AxHost.ClsidAttribute("{909a6665-c896-43e9-bee4-b1aef821a021}")]
    public class AxActiveFormXSignPlayer : AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds; every method checks it and throws
        /// InvalidActiveXStateException while it is null.
        /// </summary>
        private ActiveFormXSignPlayerProj.IActiveFormXSignPlayer ocx;
        
        private AxActiveFormXSignPlayerEventMulticaster eventMulticaster;
        
        /// <summary>
        /// The connection made by CreateSink; DetachSink disconnects it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The base constructor takes the CLSID as a string. AxHost creates the control later, not
        /// in this constructor.
        /// </summary>
        public AxActiveFormXSignPlayer() : 
                base("909a6665-c896-43e9-bee4-b1aef821a021") {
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
        
        public new event IActiveFormXSignPlayerEvents_OnKeyPressEventHandler OnKeyPress;
        
        public new event EventHandler OnPaint;
        
        /// <summary>
        /// Opens a sign file in the player; the result is the control's own status.
        /// </summary>
        public virtual int OpenFile(string fileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's result is cast to int and handed back as it is.
            int returnValue = ((int)(this.ocx.OpenFile(fileName)));
            return returnValue;
        }
        
        /// <summary>
        /// Plays the opened file; the result is the control's own status.
        /// </summary>
        public virtual int PlayFile() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("PlayFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ((int)(this.ocx.PlayFile()));
            return returnValue;
        }
        
        /// <summary>
        /// Throws before reaching the control when ocx is null, as OpenFile and PlayFile do.
        /// </summary>
        public virtual void CloseFile() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CloseFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseFile();
        }
        
        /// <summary>
        /// Any failure is swallowed, leaving the events unconnected with no error; the wrapper's
        /// events then never fire.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxActiveFormXSignPlayerEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ActiveFormXSignPlayerProj.IActiveFormXSignPlayerEvents));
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
        /// A failed cast leaves ocx null, so later method calls throw InvalidActiveXStateException
        /// instead of reaching the control.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((ActiveFormXSignPlayerProj.IActiveFormXSignPlayer)(this.GetOcx()));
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
        internal void RaiseOnOnKeyPress(object sender, IActiveFormXSignPlayerEvents_OnKeyPressEvent e) {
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
    public delegate void IActiveFormXSignPlayerEvents_OnKeyPressEventHandler(object sender, IActiveFormXSignPlayerEvents_OnKeyPressEvent e);
    
    /// <summary>
    /// The key of an OnKeyPress event; a handler may change key, and the control goes on with the
    /// changed value.
    /// </summary>
    public class IActiveFormXSignPlayerEvents_OnKeyPressEvent {
        
        /// <summary>
        /// Public and writable, so a handler can replace the key.
        /// </summary>
        public short key;
        
        public IActiveFormXSignPlayerEvents_OnKeyPressEvent(short key) {
            this.key = key;
        }
    }
}
