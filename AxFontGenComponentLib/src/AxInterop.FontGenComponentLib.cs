namespace AxFontGenComponentLib {
    
    
    /// <summary>
    ///Event multicaster for AxFontGenComponent (for internal use)
    ///</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxFontGenComponentEventMulticaster : FontGenComponentLib._DFontGenComponentEvents {
        
        /// <summary>
        /// Set only in the constructor; the wrapper whose events this receiver serves.
        /// </summary>
        private AxFontGenComponent parent;
        
        /// <summary>
        ///AxFontGenComponentEventMulticaster constructor (for internal use)
        ///</summary>
        public AxFontGenComponentEventMulticaster(AxFontGenComponent parent) {
            // No null check: a null parent is stored as given.
            this.parent = parent;
        }
    }
}
