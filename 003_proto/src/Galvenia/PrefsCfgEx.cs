/*
 * Adds a stored version number to the prefs settings. The constructor compares 16109 with the
 * saved version; when they differ it deletes every key, writes defaults and then saves the new
 * version. InitCfg loads the stored values and installs a log tag filter, so it runs after
 * construction.
 */
#region using

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Galvenia
{
    public class PrefsCfgEx : PrefsCfg
    {
        #region Constructors and Destructors

        public PrefsCfgEx()
        {
            this._Version = 16109;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only and used only as a version check; a missing key reads as 0, so a first run
        /// takes the reset path.
        /// </summary>
        private int _Version
        {
            set
            {
                var k = PlayerPrefs.GetInt("PrefsCfgEx._Version");
                if (k != value)
                {
                    this.DeleteAll();
                    this.SetDefaultValue();
                    PlayerPrefs.SetInt("PrefsCfgEx._Version", value);
                }
            }
        }

        public string ServerIp { get { return LoginServerIp; } }

        #endregion

        #region Methods

        private void SetDefaultValue()
        {
            debugMenu = 1;
            showLogin = 1;
            // 0 equals the fresh field value, so the setter skips it and no debuglevel key is
            // written.
            debuglevel = 0;
            Log.DebugLevel = 1;
            LoginServerIp = "login.example";
            LoginPort = 27042;
            HideHeartBeat = 1;
            this.upload_file_length = 1024 * 1024 * 10;
            this.showfps = 1;
        }

        private List<string> _ignoreTags = new List<string>();

        private List<string> _filterTags = new List<string>();

        public void InitCfg()
        {
            ReadPrefs();

            // The trailing || true makes the bracketed test always true, so every tag passes at
            // every level except Debug.
            Log.TagFilterProxy = delegate(string tag, TagLogLevel level)
                {
                    return level != TagLogLevel.Debug &&
                        (level == TagLogLevel.Info ||
                        level == TagLogLevel.Warn ||
                        tag == "proto" || tag == "net" || true);
                };
        }

        #endregion
    }
}
