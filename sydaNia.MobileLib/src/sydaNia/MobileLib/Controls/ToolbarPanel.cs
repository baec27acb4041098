using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Panel that holds a screen's row of toolbar buttons.
    /// </summary>
    public class ToolbarPanel : Panel
    {
    }
}
