using System.Windows.Forms;
using Ac.Mui;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Message boxes of the add-in, titled with the component name. ShowMessage takes a message
    /// code and shows its localized text; ShowMessage1 shows the text as given.
    /// </summary>
    public static class MessageBoxUtilities
    {
        public static DialogResult ShowMessage(string messageCode, MessageBoxIcon icon)
        {
            return ShowMessage1(Localization.GetString(messageCode), icon);
        }

        /// <summary>
        /// topMost keeps the box above every other window; yesNo asks Yes/No instead of OK and the
        /// caller reads the answer from the returned result.
        /// </summary>
        public static DialogResult ShowMessage1(string text, MessageBoxIcon icon, bool topMost = false, bool yesNo = false)
        {
            var buttons = yesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            string caption = ConfigAppDomain.GetComponentName();
            if (topMost)
            {
                return MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
