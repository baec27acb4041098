// Stand-in for Resco.Controls.RichTextBox.RichTextBox and RichTextBoxStreamType (Resco
// RichTextBox library), written from the callers in this repo: a thin subclass of the Windows
// Forms RichTextBox, which does the editing, undo and RTF loading.
namespace Resco.Controls.RichTextBox
{
    /// <summary>File format for SaveFile.</summary>
    public enum RichTextBoxStreamType
    {
        RichText
    }

    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
        /// <summary>Writes the contents to <paramref name="path"/> as RTF.</summary>
        public void SaveFile(string path, RichTextBoxStreamType fileType)
        {
            // RichText is the only type.
            base.SaveFile(path, System.Windows.Forms.RichTextBoxStreamType.RichText);
        }
    }
}
