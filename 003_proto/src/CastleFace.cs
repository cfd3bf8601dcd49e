/*
 * Tracks a city's cosmetic castle face and its countdown. ParseFace reads the face's JSON, starts
 * a one-second countdown on LeftTime and announces the new face through AddFace. Each tick
 * broadcasts UpdateCastleFace. The sprite properties show the face's art while it is active and
 * fall back to the art for the city's level after that.
 */
using UnityEngine;
using LitJson;

public class CastleFace
{
    private int _timer;
    private int _faceid;
    public int FaceId
    {
        get { return this._faceid; }
        set { this._faceid = value; }
    }

    public int ItemId;
    public int LeftTime;
    public int Level { get; private set; }
    public int EndTime;
    public int CastleId;
    public Vctor2 GridPos;

	public override string ToString ()
	{
		return string.Format ("FaceId:{0} LeftTime:{1} EndTime:{2}",FaceId,LeftTime,EndTime);
	}
    /// <summary>
    /// Removes any timer this instance registered before, then adds a new one. Each tick decrements
    /// LeftTime and dispatches UpdateCastleFace, and the callback returns false once LeftTime drops
    /// below zero. For example, with LeftTime 2 the ticks give 1, 0 and then -1, and the last one
    /// returns false.
    /// </summary>
    private void StartTimer()
    {
        if (_timer > -1)
        {
            TimerMgr.Instance.RemoveTimer(_timer);
        }
        _timer = TimerMgr.Instance.AddTimer(() =>
        {
            LeftTime--;
            EventMgr.Instance.DispatchEvent(new CoreEvent<CastleFace>(EventType.UpdateCastleFace, this));
            return LeftTime >= 0;
        }, 1f, 1f, 0f);
    }

    public void SetLevel(int level)
    {
        this.Level = level;
    }

    /// <summary>
    /// cfg_id, left_time and end_time must be present and hold integers, or parsing throws; item_id
    /// is optional and keeps its old value when absent. The timer starts before EndTime, CastleId
    /// and GridPos are set.
    /// </summary>
    public void ParseFace(string face,int cityid,Vctor2 vec)
    {
        JsonData root = JsonMapper.ToObject(face);
        this.FaceId = int.Parse(root["cfg_id"].ToString());
        if (root.Contains("item_id"))
        {
            this.ItemId = int.Parse(root["item_id"].ToString());
        }
        this.LeftTime = int.Parse(root["left_time"].ToString());
        StartTimer();

        this.EndTime = int.Parse(root["end_time"].ToString());
        this.CastleId = cityid;
        this.GridPos = vec;

        EventMgr.Instance.DispatchEvent(new CoreEvent<CastleFace>(EventType.AddFace, this));
    }

    public string KindomCastleSprite
    {
        get
        {
			Log.DTag ("citydress", "KindomCastleSprite faceID:{0} leftTime:{1} castleId:{2},level:{3}", FaceId, LeftTime, CastleId,Level);
            // The face applies only while FaceId is positive and LeftTime is above zero. When
            // LeftTime reaches 0, the level-based model is used.
            if (this.FaceId > 0 && this.LeftTime > 0)
            {
                return ConfigMgr.Instance.getValue(FaceId, "model","city_face");
            }
            return ConfigMgr.Instance.getValue(Level, "model", "city_level");
        }
    }

    public string CastleSprite
    {
        get
        {
            if (this.FaceId > 0 && this.LeftTime > 0)
            {
                return ConfigMgr.Instance.getValue(FaceId, "art_res", "city_face");
            }
            return ConfigMgr.Instance.getValue(Level, "icon", "city_level");
        }
    }

    public void SetCastleFace(UISprite sprite)
    {
        sprite.spriteName = this.CastleSprite;
    }

    public void SetCastleFace(int id)
    {
        FaceId = id;
    }

    public void SetCastleFace(UIButton sprite)
    {
        sprite.normalSprite = this.CastleSprite;
    }
}
