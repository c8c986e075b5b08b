/*
 * Holds a 16-bit numeric ID paired with a text value; the constructor sets both, and either can be
 * reassigned later.
 */
using System;

namespace GalraNo.VariableManager
{
    public class VariableItem
    {
        private UInt16 m_variableID = 0;
        public UInt16 ID
        {
            get { return m_variableID; }
            set { m_variableID = value; }
        }
        private String m_variableTxt = "";
        public String Text
        {
            get { return m_variableTxt; }
            set { m_variableTxt = value; }
        }
        /// <summary>
        /// Assigns through the property setters without checks, so a null txt is stored as null,
        /// replacing the empty-string default.
        /// </summary>
        public VariableItem(UInt16 id, String txt)
        {
            ID = id;
            Text = txt;
        }
    }
}
