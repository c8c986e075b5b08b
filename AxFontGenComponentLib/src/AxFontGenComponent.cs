/*
 * Wraps an ActiveX control, identified by its CLSID, so that it can sit on a Windows Forms surface
 * as an AxHost. Each property and method forwards to the typed interface held in ocx. AxHost fills
 * ocx through AttachInterfaces once it has created the control, and until then every member throws
 * InvalidActiveXStateException instead of calling through. Events come in through CreateSink,
 * which builds a multicaster and connects it to the control's event interface, and DetachSink
 * breaks that connection. CreateSink hands ocx to the connection, so it only works after
 * AttachInterfaces has set that field.
 */
namespace AxFontGenComponentLib{
    using System;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The CLSID in ClsidAttribute and the string passed to the base constructor name the same
    /// control, so changing one without the other makes the wrapper describe a different control
    /// from the one it creates.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [AxHost.ClsidAttribute("{bc8937c4-1f5d-4c65-bf83-29e48d41ae76}")]
    public class AxFontGenComponent : AxHost {
        
        /// <summary>
        /// Typed interface on the live control. It stays null until AttachInterfaces succeeds, and
        /// the guard in every member depends on that null.
        /// </summary>
        private FontGenComponentLib._DFontGenComponent ocx;
        
        /// <summary>
        /// Receives the control's events and raises them on this wrapper. CreateSink creates it and
        /// passes it as the sink.
        /// </summary>
        private AxFontGenComponentEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection to the control's event interface. DetachSink needs it to disconnect, and it
        /// stays null if CreateSink failed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes the CLSID to AxHost, which creates the underlying control.
        /// </summary>
        public AxFontGenComponent() : 
                base("bc8937c4-1f5d-4c65-bf83-29e48d41ae76") {
            // Routes AxHost's about-box request to the AboutBox method below, so it gets the same
            // null guard as every other call.
            this.SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Hidden keeps the designer from writing this value into generated code, since the value
        /// lives inside the control. DispId 1 matches the dispatch id the control uses for this
        /// property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual string MyFontName {
            get {
                // Guard repeated in every member: with no attached control, the call fails with an
                // exception that names the member and whether it was a get, a set or a method
                // call.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value comes straight from the control and is not cached in the wrapper.
                return this.ocx.MyFontName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyFontName = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int MyFontSize {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyFontSize;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyFontSize = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual int MyFontItalic {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontItalic", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyFontItalic;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontItalic", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyFontItalic = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual int MyFontUnderline {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontUnderline", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyFontUnderline;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontUnderline", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyFontUnderline = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual int MyFontStrikeOut {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontStrikeOut", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyFontStrikeOut;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyFontStrikeOut", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyFontStrikeOut = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual object MyCharMap {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharMap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyCharMap;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharMap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyCharMap = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual int MyCharValue {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharValue", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyCharValue;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharValue", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyCharValue = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual int MyCharWidth {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyCharWidth;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyCharWidth = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual int MyCharHeight {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyCharHeight;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyCharHeight = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual object MyCharPixels {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharPixels", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyCharPixels;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MyCharPixels", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyCharPixels = value;
            }
        }
        
        /// <summary>
        /// Also serves as the about-box delegate registered in the constructor.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Forwards to the control's own method, and any dialog or state change happens inside the
        /// control.
        /// </summary>
        public virtual void SetFontDialog() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetFontDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFontDialog();
        }
        
        /// <summary>
        /// AxHost calls this to hook up events. The multicaster has to exist before the cookie,
        /// because the cookie registers it as the sink.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxFontGenComponentEventMulticaster(this);
                // Connects the multicaster to the control's connection point for the event
                // interface. If ocx is still null or does not offer that interface, this throws.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(FontGenComponentLib._DFontGenComponentEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this to stop event delivery.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If CreateSink never set cookie, this throws on null and the catch below absorbs
                // it, so detaching is harmless even when attaching failed.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Gets the typed interface after AxHost has created the control. This must succeed before
        /// any property, method or event connection can work.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // If the object from GetOcx does not implement the interface, the cast throws, the
                // catch leaves ocx null, and each member then throws InvalidActiveXStateException.
                this.ocx = ((FontGenComponentLib._DFontGenComponent)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
}
