/*
 * Declares where an add-on window can sit (none, right or bottom) and fixed numeric identifiers
 * for the child controls of a file dialog.
 */
using System.Windows.Forms;

namespace F210_.Custom
{
    public enum AddonWindowLocation
    {
        None,
        Right,
        Bottom
    }

    public enum ControlsID
    {
        /// <summary>
        /// The explicit values match the Win32 dialog control identifiers, where ButtonOpen and
        /// ButtonCancel equal the standard IDOK and IDCANCEL.
        /// </summary>
        ButtonOpen = 1,
        ButtonCancel = 2,
        ButtonHelp = 0x040e,
        GroupFolder = 0x0440,
        LabelFileType = 0x441,
        LabelFileName = 0x442,
        LabelLookIn = 0x443,
        DefaultView = 0x0461,
        LeftToolBar = 0x04a0,
        ComboFileName = 0x047c,
        ComboFileType = 0x0470,
        ComboFolder = 0x0471,
        CheckBoxReadOnly = 0x0410,
    }
}
