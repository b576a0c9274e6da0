// Stand-in for the third-party FastColoredTextBox code editor, which no package registry here serves:
// a plain multi-line, fixed-width text box with scroll bars that holds and edits the code. No colouring.
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS;

public enum Language
{
    CSharp,
    VB
}

public class FastColoredTextBox : TextBox
{
    public FastColoredTextBox()
    {
        Multiline = true;
        AcceptsTab = true;
        WordWrap = false;
        ScrollBars = ScrollBars.Both;
        Font = new Font(FontFamily.GenericMonospace, 9.75f);
        ContextMenu = null;
    }

    public Language Language { get; set; }

    public Color LineNumberColor { get; set; }

    public Size AutoScrollMinSize { get; set; }
}
