// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the pocket PC's soft keyboard, which this host
// lacks. The options dialog only creates it; a desktop keyboard does the typing here.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
    }
}
