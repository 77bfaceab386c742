/*
 * Shows modal message boxes with a fixed caption and icon: "Error" with the error icon or
 * "Success" with the information icon, each with only an OK button.
 */
using System.Windows.Forms;

namespace DORDETEC.Common
{
    /// <summary>
    /// 界面提示工具
    /// </summary>
    public class SJTools
    {
        /// <summary>
        /// 显示错误提示框
        /// </summary>
        public static void ShowErrorDialog(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示成功提示框
        /// </summary>
        public static void ShowSucceessDialog(string msg)
        {
            MessageBox.Show(msg, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
