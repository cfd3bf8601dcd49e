/*
 * Shows the server maintenance or preparation screen. Open requests the MaintenanceUI asset.
 * fillContent parses the JSON argument, which must contain next_start_time, now and state. For
 * state "0" or "2" it shows the start time and starts a once-per-second Tick countdown. When the
 * countdown ends, or the gap is already zero or less, it calls NetMgr.InteractionTimeOnCallback.
 */
using UnityEngine;
using jsonDataObj = LitJson.JsonData;

public class UIMaintenance : UIBase {
    private UILabel _lblTitle;
    private UILabel _lblMsg;
    private UILabel _lblTime;
    private int _time = 10;
    private string _state;

    public UIMaintenance () {

    }

    public override void Open (UIData uidata, object data = null) {
        base.Open (uidata, data);
        AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", "MaintenanceUI");
    }

    /// <summary>
    /// The back action does nothing on this screen.
    /// </summary>
    public override void ClickReturnBack ()
    {}

    protected override void fillContent () {
        _lblTitle = getElement<UILabel> ("LblTitle");
        _lblMsg = getElement<UILabel> ("Lbl_info");
        _lblTime = getElement<UILabel> ("LblTime");

        if (_lblTitle) {
            _lblTitle.text = I18N.T ("preparation_1");
        } else {
            Log.ETag ("ui", "can not found LblTitle");
        }

        string argStr = GetArgData<string> ();
        jsonDataObj argObj = LitJson.JsonMapper.ToObject (argStr);
        // The message is cleared before validation, so any missing key leaves it empty while the
        // time label stays shown.
        SetMsg ("");
        if (_lblTime) {
            UnityEngineExtends.SetActive (_lblTime.transform, true);
        }
        if (argObj == null) {
            Log.ETag ("cfg", "data is null");
            return;
        }
        if (!argObj.Contains ("next_start_time")) {
            Log.ETag ("cfg", "does contains next_start_time json {0}",argStr);
            return;
        }
        if (!argObj.Contains ("now")) {
            Log.ETag ("cfg", "does contains now json {0}",argStr);
            return;
        }
        if (!argObj.Contains ("state")) {
            Log.ETag ("cfg", "does contains state json {0}",argStr);
            return;
        }
        string nextStartTimeStr = argObj ["next_start_time"].ToString ();
        string nowStr = argObj ["now"].ToString ();
        _state = argObj ["state"].ToString ();

        string msgStr = string.Empty;
        switch (_state) {
        case "0":
            string timeStr = DateTimeUtil.GetTime (nextStartTimeStr).ToString ("yyyy/MM/dd HH:mm:ss");
            msgStr = string.Format (I18N.T ("preparation_2"), timeStr);
            break;
        case "1":
            Log.ETag ("cfg", "unbelievable the state is 1");
            break;
        case "2":
            string timeStrxx = DateTimeUtil.GetTime(nextStartTimeStr).ToString("yyyy/MM/dd HH:mm:ss");
            // The template's "{0}-{1}" range is collapsed to "{0}", so only the start time is
            // filled in.
            msgStr = string.Format(I18N.T("maintain_2").Replace("{0}-{1}", "{0}"), timeStrxx);
            break;
        default:
            Log.ETag ("cfg", "unknown state {0}", _state);
            break;
        }

        if (!string.IsNullOrEmpty (msgStr)) {
            SetMsg (msgStr);
            if (_lblTime) {
                _lblTime.gameObject.SetActive (true);
            }
            // Countdown length is next_start_time minus now, one unit per tick; for example, 1000
            // and 940 give 60 ticks.
            _time = (int)(long.Parse (nextStartTimeStr) - long.Parse (nowStr));
            if (_time > 0) {
                // With zero delay the first Tick decrements before the first display, so a 60
                // countdown first shows 59.
                InvokeRepeating ("Tick", 0, 1);
            } else {
                Log.ETag ("cfg", "the time less than 0");
                NetMgr.Instance.InteractionTimeOnCallback ();
                return;
            }
        }
    }

    private void SetMsg(string msg) {
        if (_lblMsg) {
            _lblMsg.text = msg;
        } else {
            Log.ETag ("ui", "the _lblMsg is null");
        }
    }

    private void SetTime(string time) {
        if (_lblTime) {
            _lblTime.text = time;
        } else {
            Log.ETag ("ui", "the _lblTime is null");
        }
    }
    protected void Tick () {
        _time--;
        if (_time <= 0) {
            CancelInvoke("Tick");
            NetMgr.Instance.InteractionTimeOnCallback ();
        } else {
            string timestr = string.Empty;
            // Only states "0" and "2" start Tick, since only they set msgStr; each picks its own
            // countdown text key.
            switch (_state) {
            case "0":
                timestr = "preparation_3";
                break;
            case "2":
                timestr = "maintain_4";
                break;
            default:
                Log.ETag ("cfg", "unknown state {0}", _state);
                CancelInvoke("Tick");
                SetTime (string.Empty);
                break;
            }
            SetTime (string.Format (I18N.T(timestr), UIUsefulTool.FormatTimeStr (_time)));
        }
    }
}
