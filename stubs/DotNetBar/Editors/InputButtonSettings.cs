// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the settings of an input control's extra button (shortcut key, visibility) as the designers set them.
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
        public bool Visible { get; set; }
    }
}
