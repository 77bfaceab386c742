/*
 * Stores the DS899 add-card setting as a small ini-style text file in the folder of the running
 * assembly. Saving replaces the whole file with the section header and one DeviceComm line.
 * Reading scans the lines in order and takes the first DeviceComm entry whose value is not empty;
 * it ignores section headers.
 */
using System;
using System.IO;
using System.Reflection;

namespace DORDETEC.Tools.DS899AddCard
{
    /// <summary>
    /// 读写程序目录下的配置文件
    /// </summary>
    class SettingAccess
    {
        const string SECTION_NAME = "[DS899AddCard]";
        const string KEY_DEVICE_COMM = "DeviceComm";

        string _filePath = "";

        public SettingAccess(string iniFile)
        {
            string runingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _filePath = Path.Combine(runingPath, iniFile);
        }

        /// <summary>
        /// 读取配置，文件或配置项不存在时返回null
        /// </summary>
        public DS899SettingDataModule GetDS899AddCardSetting()
        {
            if (!File.Exists(_filePath))
            {
                return null;
            }

            foreach (string line in File.ReadAllLines(_filePath))
            {
                // The split is made only at the first '=', so a value that contains '=' stays
                // whole. For example, " DeviceComm = COM3 " splits into " DeviceComm " and " COM3
                // ", and trimming gives COM3.
                string[] pair = line.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim() == KEY_DEVICE_COMM && pair[1].Trim().Length > 0)
                {
                    DS899SettingDataModule settingDM = new DS899SettingDataModule();
                    settingDM.DeviceComm = pair[1].Trim();
                    return settingDM;
                }
            }

            return null;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public bool SaveDS899AddCardSetting(DS899SettingDataModule settingDM)
        {
            try
            {
                // Anything else in the file is lost on save, including other sections. Any
                // exception returns false, such as a null settingDM or a write error.
                File.WriteAllLines(_filePath, new string[] { SECTION_NAME, KEY_DEVICE_COMM + "=" + settingDM.DeviceComm });
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
