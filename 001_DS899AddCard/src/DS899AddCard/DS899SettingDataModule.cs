/*
 * Holds the lock's serial port name, empty by default. SettingAccess reads and saves it, and the
 * setting form edits it.
 */
namespace DORDETEC.Tools.DS899AddCard
{
    /// <summary>
    /// DS899加卡工具的配置数据
    /// </summary>
    public class DS899SettingDataModule
    {
        private string _deviceComm = "";
        /// <summary>
        /// 锁的通讯串口
        /// </summary>
        public string DeviceComm
        {
            get { return _deviceComm; }
            set { _deviceComm = value; }
        }

        /// <summary>
        /// 复制配置数据
        /// </summary>
        public DS899SettingDataModule Clone()
        {
            // A shallow copy is enough because the only field is an immutable string.
            return (DS899SettingDataModule)this.MemberwiseClone();
        }
    }
}
