/*
 * Keeps two per-role integer settings in Unity PlayerPrefs, with each key prefixed by the role id
 * so every role keeps its own values. Setters write through to PlayerPrefs at once. ReadPrefs
 * loads any stored values over the default of 1, and stored values are only picked up when it is
 * called, because the constructor reads nothing.
 */
#region using

using UnityEngine;

#endregion

namespace Galvenia
{
    public class PlayerPrefsCfg
    {
        private int roleid;

        public PlayerPrefsCfg(int roleId)
        {
            this.roleid = roleId;
        }

        protected int _kingdomSerchLevel = 1;

        public int KingdomSerchLevel
        {
            get { return _kingdomSerchLevel; }
            set
            {
                _kingdomSerchLevel = value;
                // The key is the id's digits followed by the name, so role 42 gives
                // 42kingdomSerchLevel.
                PlayerPrefs.SetInt(roleid + "kingdomSerchLevel", value);
            }
        }

        protected int _kindomSearchType = 1;

        public int KindomSearchType
        {
            get { return _kindomSearchType; }
            set
            {
                _kindomSearchType = value;
                PlayerPrefs.SetInt(roleid + "kindomSearchType", value);
            }
        }

        public void ReadPrefs()
        {
            if (PlayerPrefs.HasKey(roleid + "kingdomSerchLevel"))
            {
                _kingdomSerchLevel = PlayerPrefs.GetInt(roleid + "kingdomSerchLevel");
            }
            if (PlayerPrefs.HasKey(roleid + "kindomSearchType"))
            {
                _kindomSearchType = PlayerPrefs.GetInt(roleid + "kindomSearchType");
            }
        }
    }
}
