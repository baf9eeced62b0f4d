/*
 * Static helpers show a modal MessageBox captioned with Application.ProductName, varying only the
 * icon and buttons; only ShowWarningPrompt returns the user's choice.
 */
using System.Windows.Forms;

namespace DPSApp2
{
    class DpsMessages
    {
        public static void ShowWarningMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowErrorMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfoMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns DialogResult.OK or DialogResult.Cancel; closing the dialog without pressing a
        /// button counts as Cancel.
        /// </summary>
        public static DialogResult ShowWarningPrompt(string message)
        {
            return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

    }
}
