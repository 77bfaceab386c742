/*
 * Dialog for choosing the lock's serial port. The caller sets SettingDM before showing it; on load
 * the form shows that object's port. OK writes the choice back into the same object and saves it
 * to the ini file beside the executable. The dialog closes with OK only if the save succeeds.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DORDETEC.Common;

namespace DORDETEC.Tools.DS899AddCard
{
    public partial class DS899AddCardSettingFrm : XtraForm
    {
        private DS899SettingDataModule _settingDM = null;
        /// <summary>
        /// 配置数据
        /// </summary>
        public DS899SettingDataModule SettingDM
        {
            get { return _settingDM; }
            set { _settingDM = value; }
        }

        public DS899AddCardSettingFrm()
        {
            InitializeComponent();
        }

        private void DS899AddCardSettingFrm_Load(object sender, EventArgs e)
        {
            // SettingDM must be assigned before the form loads; if it is null this line throws.
            commSettingUserCtl.CommPort = _settingDM.DeviceComm;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 保存选择的串口到配置文件
            _settingDM.DeviceComm = commSettingUserCtl.CommPort;
            // The object already holds the new port here, so it keeps that port even if saving
            // below fails.
            SettingAccess access = new SettingAccess(AppGlobal.IniFile);
            if (!access.SaveDS899AddCardSetting(_settingDM))
            {
                SJTools.ShowErrorDialog("Failed to save the setting!");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
