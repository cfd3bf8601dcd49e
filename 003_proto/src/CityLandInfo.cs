/*
 * Tracks one city land plot. Parse fills its ID, outside flag, size, minimum castle level and the
 * building IDs it accepts from a config row, then fetches its scene object. A locked land shows a
 * lock tag through LockLv while the current castle's level is below MinLevel, and this is
 * recomputed on castle events. SetState and UpdateBuildInfo keep the plot's state and the building
 * placed on it in step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using Debug = Log;

public class CityLandInfo
{
    public int LandID { get; private set; }
    public bool isOut ;//不符合建造
    public int Size;
    public CityBuildInfo Build { get; private set; }
    public landState State { get; private set; }
    public List<int> SuitableBuildList;
    public int MinLevel { get; private set; }//可以解锁的最低等级
    public Transform LandObj = null;

	private string _lockLv;
	public string LockLv {
		get { return _lockLv; }
		set {
			// A null or empty value removes the land's tag; any other changed value places the
			// tag, and only when UIMgr has a LockTagItem tag.
			if( _lockLv != value ) {
				_lockLv = value;
				if( string.IsNullOrEmpty(_lockLv) ) {
					UIMgr.Instance.RemoveLandLockTag( LandID );
				} else {
					var offset = UIMgr.Instance.GetLandLockOffset( this );
					if( UIMgr.Instance.GetTag("LockTagItem", true) ) {
						UIMgr.Instance.SetLandLockTag( this, offset );
					}
				}
			}
		}
	}


    public CityLandInfo()
    {
		EventMgr.Instance.AddEventListener<UserCastleInfo>(EventEnum.CASTLE_NAMECHAGED, OnCastleLevelChanged);

        // A fresh land starts with size 1, no building and the locked state until Parse and
        // SetState run.
        LandID = 0;
        isOut = false;
        Size = 1;
        SuitableBuildList = new List<int>();
        UpdateBuildInfo(null);
        State = landState.locked;
    }

	private void OnCastleLevelChanged(CoreEvent<UserCastleInfo> arg)
	{
		if( LandObj && arg.Data.CastleId == DataMgr.CCastleGuid )
		{
			UpdateLockLvByCastle(arg.Data);
		}
	}

    /// <summary>
    /// 初始化锁等级
    /// </summary>
    public void InitLockLv() {
	    // Relies on MinLevel set by Parse; before Parse it is 0, so any castle level clears the
	    // text.
	    if( State == landState.locked ) {
		    var userCastle = DataMgr.CurCastleInfo;
		    UpdateLockLvByCastle(userCastle, MinLevel);
		} else {
		    LockLv = string.Empty;
	    }
    }
	
	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByCastle(UserCastleInfo castle){ 
		if( State != landState.locked )
			return;

		UpdateLockLvByCastle(castle, MinLevel);
	}
	
	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByCastle(UserCastleInfo castle, int needLv){ 
		// A met level clears the text, which removes the tag; otherwise gamble_01 is formatted
		// with the needed level.
		if( castle.Level >= needLv ) {
			LockLv = string.Empty;
		} else {
			LockLv = string.Format( I18N.T("gamble_01"), needLv );
		}
	}
	
	//{"__id":"1","isout":"0","size":"2","build":"10002","low_level":"1"}
    public void Parse(Dictionary<string, string> line)
    {
        LandID = int.Parse(line["__id"]);
        isOut = (line["isout"] == "0") ? false : true;
        Size = int.Parse(line["size"]);
        MinLevel = int.Parse(line["low_level"]);
        string buildline = line["build"];
        SuitableBuildList.Clear();        
        // The build column holds one ID or several separated by '|'; "10002|10003", for example,
        // yields [10002, 10003].
        if (buildline.Contains("|"))
        {
            string[] items = buildline.Split('|');
            for (int i = 0; i < items.Length; i++)
            {
                SuitableBuildList.Add(int.Parse(items[i]));
            }
        }
        else
        {
            SuitableBuildList.Add(int.Parse(buildline));
        }
        // Fetches the scene object once LandID is known.
        UpdatePos();
    }


    public override string ToString()
    {
        JsonData result = new JsonData();
        result["LandID"] = LandID;
        result["isOut"] = isOut;
        result["State"] = State.ToString();
        return result.ToJson();
    }

    private void UpdatePos()
    {
        LandObj = CitySceneMgr.Instance.GetCityLandObj( LandID );
    }

    /// <summary>
    /// 更新地块状态
    /// </summary>
    /// <param name="state"></param>
    public void SetState(landState state)
    {
        this.State = state;
        // Locking re-fetches the scene object. Any other state, for land IDs outside the listed
        // set, registers the land with the castle through SetCityLandLocked, destroys the first
        // child of LandObj and drops the reference; the listed IDs keep their object.
        if (landState.locked == this.State)
        {
            UpdatePos();
        }
        else
        {
            switch (LandID)
            {
                case 10:
                case 13:
                case 14:
                case 15:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 27:
                case 30:
                case 71:
                case 72:
                case 1:
                    break;
                default:
                    DataMgr.CurCastleInfo.SetCityLandLocked(this);
                    if (LandObj && LandObj.childCount > 0)
                    {
                        Transform parentObj = LandObj.GetChild(0);
                        parentObj.DestroyImmediateObj();
                    }
                    this.LandObj = null;
                    break;
            }
        }
    }

    /// <summary>
    /// 更新地产的数据
    /// </summary>
    /// <param name="build"></param>
    public bool UpdateBuildInfo(CityBuildInfo build)
    {
        // A null argument clears the building. The first building is stored by reference, and
        // later ones are merged into that same instance through UpdateInfo, which re-reads config
        // and can only raise BuildLv; the method always returns true.
        if (build == null)
        {
            this.Build = null;
        }
        else if (Build == null)
        {
            this.Build = build;
        }
        else
        {
            this.Build.UpdateInfo(build.BuildID, build.State);
        }
        return true;
    }

    public void UpdateBuildInfo_Change(CityBuildInfo build)
    {
        if (build == null)
        {
            UpdateBuildInfo(null);
        }

        if (Build == null)
        {
            UpdateBuildInfo(build);
        }
        else
        {
            // When a building is already present, only its BuildID is swapped; type, level and
            // state are not re-read from config.
            Build.BuildID = build.BuildID;

            Debug.E("完成替换{0}bulidID{1}",build.LandID,build.BuildID);
        }
    }

}
