/*
 * Holds shared constants: a settings file name and two PNG file names.
 */
namespace DORDETEC.Tools.DS899AddCard
{
    class AppGlobal
    {
        public const string IniFile = "Setting.ini";
        public const string IMAGE_NAME_OK = "ok.png";
        public const string IMAGE_NAME_ERROR = "error.png";
    }
}
