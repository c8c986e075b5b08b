// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// DateTimeInput is a WinForms DateTimePicker that edits Value (date and time; the short date is shown);
// its drop-down button and calendar settings are kept.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly InputButtonSettings buttonDropDown = new InputButtonSettings();
        private readonly MonthCalendarAdv monthCalendar = new MonthCalendarAdv();

        public DateTimeInput()
        {
            Format = DateTimePickerFormat.Short;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputButtonSettings ButtonDropDown
        {
            get { return buttonDropDown; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MonthCalendarAdv MonthCalendar
        {
            get { return monthCalendar; }
        }

        public bool IsPopupCalendarOpen { get; set; }
        public eDotNetBarStyle Style { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
