/*
 * Holds the program's settings as static fields loaded from and saved to Setting.ini beside the
 * executable, all under one SETTING section. Read must run before the fields are used; Save writes
 * them back and returns false on failure instead of throwing.
 */
using CCWin;
using CCWin.SkinControl;
using Newtonsoft.Json;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using FenvoVel;

namespace Aging_Rack
{
    public class Setting
    {
        //配置文件
        private static string mSettingPath = Application.StartupPath + "\\Setting.ini";
        /// <summary>
        /// Changing a key name means values saved under the old name no longer load.
        /// </summary>
        private static string INI_SECTION = "SETTING";
        private static string INI_SN_KEY = "sn";
        private static string INI_SERVER_KEY = "server";
        private static string INI_INQUIRE_KEY = "inquire";
        private static string INI_COM_KEY = "com";
        private static string INI_USERNAME_KEY = "username";
        private static string INI_PWD_KEY = "pwd";
        private static string INI_MQTT_KEY = "mqtt";
        private static string INI_MQTT_USERNAME_KEY = "mqttusername";
        private static string INI_MQTT_PWD_KEY = "mqttpwd";

        //序列号
        public static string mSN;
        //服务器
        public static string mServerAddr;
        public static string mUserName;
        public static string mPassword;
        //查询间隔
        public static int mInquirePeriod;
        //连接端口
        public static string mComName;
        //MQTT服务器
        public static string mMqttAddr;
        /// <summary>
        /// Filled by Read but not written by Save, so changes made to them in code are not
        /// persisted.
        /// </summary>
        public static string mMqttUserName;
        public static string mMqttPassword;

        //读取配置文件
        public static void Read()
        {
            try
            {
                if (!File.Exists(mSettingPath))
                {
                    // An empty file is created so the reads below find a file; keys it lacks come
                    // back as whatever Profile returns for a missing key.
                    File.Create(mSettingPath).Close();
                }
                mSN = Profile.ReadStringValue(INI_SECTION, INI_SN_KEY, mSettingPath);
                mServerAddr = Profile.ReadStringValue(INI_SECTION, INI_SERVER_KEY, mSettingPath);
                mInquirePeriod = Profile.ReadIntValue(INI_SECTION, INI_INQUIRE_KEY, mSettingPath);
                mComName = Profile.ReadStringValue(INI_SECTION, INI_COM_KEY, mSettingPath);
                mUserName = Profile.ReadStringValue(INI_SECTION, INI_USERNAME_KEY, mSettingPath);
                mPassword = Profile.ReadStringValue(INI_SECTION, INI_PWD_KEY, mSettingPath);
                mMqttAddr = Profile.ReadStringValue(INI_SECTION, INI_MQTT_KEY, mSettingPath);
                mMqttUserName = Profile.ReadStringValue(INI_SECTION, INI_MQTT_USERNAME_KEY, mSettingPath);
                mMqttPassword = Profile.ReadStringValue(INI_SECTION, INI_MQTT_PWD_KEY, mSettingPath);
            }
            catch
            {
                // Any exception resets every field, including ones already read, so the settings
                // are never half loaded; the inquire period falls back to 1.
                mSN = "";
                mServerAddr = "";
                mInquirePeriod = 1;
                mComName = "";
                mUserName = "";
                mPassword = "";
                mMqttAddr = "";
                mMqttUserName = "";
                mMqttPassword = "";
            }
        }

        //保存配置文件, 失败返回false
        public static bool Save()
        {
            try
            {
                if (!File.Exists(mSettingPath))
                {
                    File.Create(mSettingPath).Close();
                }
                // Seven of the nine fields are written; the MQTT user name and password are not
                // saved here.
                Profile.WriteStringValue(INI_SECTION, INI_SN_KEY, mSN, mSettingPath);
                Profile.WriteStringValue(INI_SECTION, INI_SERVER_KEY, mServerAddr, mSettingPath);
                Profile.WriteIntValue(INI_SECTION, INI_INQUIRE_KEY, mInquirePeriod, mSettingPath);
                Profile.WriteStringValue(INI_SECTION, INI_COM_KEY, mComName, mSettingPath);
                Profile.WriteStringValue(INI_SECTION, INI_USERNAME_KEY, mUserName, mSettingPath);
                Profile.WriteStringValue(INI_SECTION, INI_PWD_KEY, mPassword, mSettingPath);
                Profile.WriteStringValue(INI_SECTION, INI_MQTT_KEY, mMqttAddr, mSettingPath);
                return true;
            }
            catch
            {
                // Writes that already ran before the failure are not undone.
                return false;
            }
        }
    }
}
