/*
 * Mirrors ten debug and login settings between protected fields and Unity PlayerPrefs keys named
 * after each property. Setters skip unchanged values; otherwise they update the field and write
 * the key at once, and Unity flushes such writes to disk only on PlayerPrefs.Save or a normal
 * quit. ReadPrefs copies whichever keys exist back into the fields. DeleteAll removes the keys but
 * leaves the fields as they are, so the order in which a subclass calls these decides what ends up
 * stored.
 */
#region using

using UnityEngine;

#endregion

namespace Galvenia
{
    /// <summary>
    /// Keys carry no role prefix, unlike PlayerPrefsCfg, so every role on the device shares these
    /// values.
    /// </summary>
    public class PrefsCfg
    {
        #region Constructors and Destructors

        /// <summary>
        /// Fields start at 0 or the empty string, and nothing is read from PlayerPrefs until
        /// ReadPrefs runs.
        /// </summary>
        public PrefsCfg()
        {
        }

        #endregion

        #region Properties

        protected int _debuglevel;

        /// <summary> 设为0停用log </summary>
        public int debuglevel
        {
            get { return _debuglevel; }
            set
            {
                // The equality guard spares a PlayerPrefs write. It also means that assigning a
                // value equal to the field never creates a missing key: setting debuglevel to 0 on
                // a fresh object stores nothing.
                if (_debuglevel == value) return;

                _debuglevel = value;
                // ReadPrefs and DeleteAll repeat this key literal, so renaming it means changing
                // all three places.
                PlayerPrefs.SetInt("debuglevel", value);
            }
        }

        protected int _upload_file_length;

        ///<summary> 上报日志文件长度 </summary>
        public int upload_file_length
        {
            get { return _upload_file_length; }
            set
            {
                if (_upload_file_length == value) return;

                _upload_file_length = value;
                // The value is stored as a plain int; PrefsCfgEx's default of 1024 * 1024 * 10 is
                // 10485760, well inside int range.
                PlayerPrefs.SetInt("upload_file_length", value);
            }
        }

        protected int _showfps;

        /// <summary> 设为1显示fps </summary>
        public int showfps
        {
            get { return _showfps; }
            set
            {
                if (_showfps == value) return;
                _showfps = value;
                PlayerPrefs.SetInt("showfps", value);
            }
        }

        protected int _debugMenu;

        /// <summary> 设为1显示菜单 </summary>
        public int debugMenu
        {
            get { return _debugMenu; }
            set
            {
                if (_debugMenu == value) return;
                _debugMenu = value;
                PlayerPrefs.SetInt("debugMenu", value);
            }
        }

        protected int _showLogin;

        /// <summary> 设为1显示登录界面 </summary>
        public int showLogin
        {
            get { return _showLogin; }
            set
            {
                if (_showLogin == value) return;
                _showLogin = value;
                PlayerPrefs.SetInt("showLogin", value);
            }
        }

        protected int _hasLoadCity;

        /// <summary> 设为1已加载城市 </summary>
        public int hasLoadCity
        {
            get { return _hasLoadCity; }
            set
            {
                if (_hasLoadCity == value) return;

                _hasLoadCity = value;
                PlayerPrefs.SetInt("hasLoadCity", value);
            }
        }

        protected string _LoginServerIp = string.Empty;

        ///<summary> 登录服务器IP </summary>
        public string LoginServerIp
        {
            get { return _LoginServerIp; }
            set
            {
                // String == compares contents, so assigning equal text skips the write.
                if (_LoginServerIp == value) return;
                _LoginServerIp = value;
                PlayerPrefs.SetString("LoginServerIp", value);
            }
        }

        protected int _LoginPort;

        ///<summary> 登录服务器端口 </summary>
        public int LoginPort
        {
            get { return _LoginPort; }
            set
            {
                if (_LoginPort == value) return;
                _LoginPort = value;
                PlayerPrefs.SetInt("LoginPort", value);
            }
        }

        protected string _LoginUserName = string.Empty;

        ///<summary> 登录服务器账号 </summary>
        public string LoginUserName
        {
            get { return _LoginUserName; }
            set
            {
                if (_LoginUserName == value) return;
                _LoginUserName = value;
                PlayerPrefs.SetString("LoginUserName", value);
            }
        }

        protected int _HideHeartBeat;

        /// <summary> 1隐藏心跳 </summary>
        public int HideHeartBeat
        {
            get { return _HideHeartBeat; }
            set
            {
                if (_HideHeartBeat == value) return;

                _HideHeartBeat = value;
                PlayerPrefs.SetInt("HideHeartBeat", value);
            }
        }

        #endregion

        #region Methods

        public void ReadPrefs()
        {
            // HasKey comes first because GetInt returns 0 for a missing key, which would wipe a
            // value already held in the field.
            if (PlayerPrefs.HasKey("debuglevel"))
            {
                // Fields are set directly rather than through the setters, so reading never writes
                // values back.
                _debuglevel = PlayerPrefs.GetInt("debuglevel");
            }
            if (PlayerPrefs.HasKey("upload_file_length"))
            {
                _upload_file_length = PlayerPrefs.GetInt("upload_file_length");
            }
            if (PlayerPrefs.HasKey("showfps"))
            {
                _showfps = PlayerPrefs.GetInt("showfps");
            }
            if (PlayerPrefs.HasKey("debugMenu"))
            {
                _debugMenu = PlayerPrefs.GetInt("debugMenu");
            }
            if (PlayerPrefs.HasKey("showLogin"))
            {
                _showLogin = PlayerPrefs.GetInt("showLogin");
            }
            if (PlayerPrefs.HasKey("hasLoadCity"))
            {
                _hasLoadCity = PlayerPrefs.GetInt("hasLoadCity");
            }
            if (PlayerPrefs.HasKey("LoginServerIp"))
            {
                // GetString would return an empty string for a missing key; the check keeps the
                // current value instead.
                _LoginServerIp = PlayerPrefs.GetString("LoginServerIp");
            }
            if (PlayerPrefs.HasKey("LoginUserName"))
            {
                _LoginUserName = PlayerPrefs.GetString("LoginUserName");
            }
            if (PlayerPrefs.HasKey("LoginPort"))
            {
                _LoginPort = PlayerPrefs.GetInt("LoginPort");
            }
            if (PlayerPrefs.HasKey("HideHeartBeat"))
            {
                this._HideHeartBeat = PlayerPrefs.GetInt("HideHeartBeat");
            }
        }

        /// <summary>
        /// PrefsCfgEx calls this when its stored version changes. The fields keep their values, so
        /// a later setter given the same value skips its write and the key stays deleted.
        /// </summary>
        protected void DeleteAll()
        {
            // Each DeleteKey is guarded by HasKey, so keys that were never stored are skipped.
            if (PlayerPrefs.HasKey("debuglevel"))
            {
                PlayerPrefs.DeleteKey("debuglevel");
            }
            if (PlayerPrefs.HasKey("upload_file_length"))
            {
                PlayerPrefs.DeleteKey("upload_file_length");
            }
            if (PlayerPrefs.HasKey("showfps"))
            {
                PlayerPrefs.DeleteKey("showfps");
            }
            if (PlayerPrefs.HasKey("debugMenu"))
            {
                PlayerPrefs.DeleteKey("debugMenu");
            }
            if (PlayerPrefs.HasKey("showLogin"))
            {
                PlayerPrefs.DeleteKey("showLogin");
            }
            if (PlayerPrefs.HasKey("hasLoadCity"))
            {
                PlayerPrefs.DeleteKey("hasLoadCity");
            }
            if (PlayerPrefs.HasKey("LoginUserName"))
            {
                PlayerPrefs.DeleteKey("LoginUserName");
            }
            if (PlayerPrefs.HasKey("LoginServerIp"))
            {
                PlayerPrefs.DeleteKey("LoginServerIp");
            }
            if (PlayerPrefs.HasKey("LoginPort"))
            {
                PlayerPrefs.DeleteKey("LoginPort");
            }
            if (PlayerPrefs.HasKey("HideHeartBeat"))
            {
                PlayerPrefs.DeleteKey("HideHeartBeat");
            }
        }

        #endregion
    }
}
