/*
 * Static shortcuts over MessageBoxEx that pack caption texts into arrays. AskYesNo and AskDelete
 * return true only for the first button, and their second button acts as Cancel.
 */
using sydaNia.MobileLib.Controls;
using System.Windows.Forms;

namespace sydaNia.MobileLib {
	public static class MsgBox {
		public static void ShowMessage(string text) {
			MessageBoxEx.ShowText(text);
		}

		public static void ShowWarning(string text) {
			MessageBoxEx.ShowWarning(text);
		}

		public static bool AskYesNo(string title, bool bMultiLine, string yesText, string noText) {
			return MessageBoxEx.ShowYesCancel(title, bMultiLine, new string[2] { yesText, noText });
		}

		public static DialogResult AskYesNoCancel(string title, bool bMultiLine, string yesText, string noText, string cancelText) {
			return MessageBoxEx.ShowYesNoCancel(title, bMultiLine, new string[3] { yesText, noText, cancelText });
		}

		public static bool AskDelete(string title, bool bMultiLine) {
			// The confirm caption is the title followed by "löschen", so "Foto" gives "Foto
			// löschen".
			string yesText = string.Format("{0} löschen", (object)title);
			return MessageBoxEx.ShowYesCancel(title, bMultiLine, new string[2] { yesText, "Abbrechen" });
		}
	}
}
