using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// The editor's options in a property grid (ProgramOptions.prop).
    /// </summary>
    public partial class FormOptions : Form
    {
        private ezMELibrary.MEDClasses.ProgramOptions options = new ezMELibrary.MEDClasses.ProgramOptions();

        public FormOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set: a copy of the options is shown; get: the copy with the grid's values.
        /// </summary>
        public ezMELibrary.MEDClasses.ProgramOptions Options
        {
            get
            {
                options.RetreiveProperties(options.prop);
                return options;
            }
            set
            {
                options = new ezMELibrary.MEDClasses.ProgramOptions();
                options.Assign(value);
                options.prop = new DotBits.Configuration.CustomClass();
                options.FillProperties();
                propertyGrid1.SelectedObject = options.prop;
            }
        }
    }
}
