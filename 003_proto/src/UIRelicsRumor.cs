/*
 * Lists relic rumours from the List<LegendInfo> passed in when the screen is opened. fillContent
 * empties the table, then CreateLegendItem adds a header row and one Item row per entry. Each Item
 * shows a refresh countdown, state 1, or the current holder with a countdown to the hold's end.
 * Countdowns tick through TimerMgr and request fresh legend data once they pass zero.
 */
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIRelicsRumor : UIBase
{
    /// <summary>
    /// Looks up the row's elements once in the constructor; Init fills them later, and the icon
    /// press handler reads the LegendInfo that Init stored.
    /// </summary>
    class Item
    {
        private readonly UISprite _relicsIcon;
        private LegendInfo _legendInfo;
        private readonly UISprite _relicsQuality;
        private readonly UILabel _relicsName;
        private readonly UILabel _hold;
        private readonly UILabel _des;
        private readonly UISlider _slider;
        private readonly UILabel _timer;

        public Item(Transform trans)
        {
            GameObjectFinder _trans = new GameObjectFinder(trans);

            _relicsIcon = _trans.GetElement<UISprite>("Icon_bg/Icon");
            _relicsQuality = _trans.GetElement<UISprite>("Icon_bg/Icon_box");
            _relicsName = _trans.GetElement<UILabel>("lbl_Name");
            _hold = _trans.GetElement<UILabel>("lbl_1");
            _des = _trans.GetElement<UILabel>("lbl_2");
            _slider = _trans.GetElement<UISlider>("pro");
            _timer = _trans.GetElement<UILabel>("pro/Lbl_Time");

            Transform relicsObj = _trans.GetChild("Icon_bg");

            UIEventListener.Get(relicsObj).onPress = OnPreRelic;
        }

        /// <summary>
        /// Joins each common attribute, formatted with its value, using CRLF between entries: two
        /// attributes give "A\r\nB", and none gives an empty string.
        /// </summary>
        private string GetAttribute(int id)
        { 
            //基础属性
            var attribute = UserRelicPosInfo.GetCommonAttribute(id, 1f);

            var stringBuilder = new System.Text.StringBuilder();
            var count = attribute.Count; 
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append("\r\n");
                }

                stringBuilder.Append(string.Format(I18N.T(attribute[i].Key), attribute[i].Value));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The press flag s and the icon's world position are forwarded to ExplainTips, with the
        /// tooltip placed bottom to top.
        /// </summary>
        void OnPreRelic(GameObject g,bool s)
        {
            UIMgr.Instance.ExplainTips(GetAttribute((int)_legendInfo.relic_id), s, g.transform.position,TipDirection.Bottom2Top, false, new Vector2(200f, 30f), false);
        }

        public void Init(LegendInfo legendInfo)
        {
            // This is stored before the null check, so a null argument still replaces the previous
            // value.
            _legendInfo = legendInfo;

            if (legendInfo == null)
            {
                Log.ETag("relic", "legendInfo is null");
                return;
            }

            // The relic row is keyed by relic_id as a string; if no row is found, the prefab's
            // default look is left unchanged.
            var relicsInfo = ConfigMgr.Instance.getLine( $"{legendInfo.relic_id}", "relic_attribute", true);
            if(relicsInfo == null)
            {
                return;
            }
            _relicsIcon.spriteName = relicsInfo["icon"];
            _relicsQuality.spriteName = RelicsDataMgr.Instance.GetQuality( relicsInfo["level"]);
            // Shows the name followed by the level, e.g. a level 3 relic reads "<name>LV.3".
            _relicsName.text = string.Format("{0}LV.{1}",I18N.T(relicsInfo["name"]),relicsInfo["level"]);
            if (_des)
            {
                _des.gameObject.SetActive(legendInfo.refresh_time <= 0);
            }

            if (_slider)
            {
                // The slider starts full; in the countdown branches it is tweened to 0 over the
                // remaining seconds.
                _slider.value = 1;
            }

            // The three states are exclusive: a positive refresh_time takes priority over state 1,
            // which takes priority over the holder display.
            if (legendInfo.refresh_time > 0)
            {
                if (_hold)
                {
                    _hold.text = I18N.T("relic_37");
                }

                // A local copy that the timer closure decrements, leaving legendInfo unchanged.
                int refreshTime = legendInfo.refresh_time;

                if (_slider)
                { 
                    DOTween.To(() => _slider.value, x => _slider.value = x, 0, legendInfo.refresh_time);
                }
                 
                // Repeats every 1 s: it shows the time, then decrements it. With refresh_time 3 it
                // shows 3, 2, 1, 0; at -1 it requests new legend info and stops. If the timer
                // label is gone, the timer stops without making a request.
                TimerMgr.Instance.AddTimer(()=>
                {
                    if(!_timer || refreshTime < 0)
                    {
                        if (_timer)
                        {
                            RelicsDataMgr.Instance.GetRelicLegendInfo();
                        }
                        return false;
                    }

                    _timer.text = UIUsefulTool.FormatTimeStr(refreshTime);
                    refreshTime--;
                    return true;

                } , 0, 1);
            }
            else if( legendInfo.state == 1)
            {
                if (_hold)
                {
                    _hold.text = string.Format(I18N.T("relic_32"), I18N.T("map_3"));
                }

                if (_des)
                {
                    _des.text = string.Format("[{0}]{1}[-]",  "003d11", I18N.T("relic_33"));
                }

                if (_slider)
                {
                    _slider.gameObject.SetActive(false);
                }
            }
            else
            {
                // If hold_info is null, the holder label and timer are left untouched.
                var hold = legendInfo.hold_info;
                if (hold != null)
                { 
                    // The tag is parenthesised only when present: tag "ABC", player "P1" and
                    // kingdom 12 give "(ABC)P1#12"; with no tag the result is "P1#12".
                    var legType = !string.IsNullOrEmpty(hold.league_tag) ? string.Format("({0})", hold.league_tag) : string.Empty;
                    var playName = !string.IsNullOrEmpty(hold.player_name) ? hold.player_name : string.Empty;
                    var playInfo = string.Format("{0}{1}#{2}", legType, playName, hold.hold_kingdom);
                    
                    _hold.text = string.Format(I18N.T("relic_32"), playInfo);

                    // A holder from a kingdom other than the user's is shown in red.
                    if (hold.hold_kingdom != DataMgr.Instance.UserData.KingId)
                    {
                        _hold.color = Color.red;
                    }

                    // Seconds left by server time: end_time 1000 and server time 940 give 60,
                    // which drives both the tween and the countdown.
                    int endTime = hold.end_time - (int)DateTimeUtil.ServerTime;
                   
                    if (_slider)
                    {
                        DOTween.To(() => _slider.value, x => _slider.value = x, 0, endTime);
                    }

                    // Same countdown as the refresh branch; if endTime is already negative, the
                    // first tick requests new legend info.
                    TimerMgr.Instance.AddTimer(()=>
                    {
                        if(!_timer || endTime < 0)
                        {
                            if (_timer)
                            {
                                RelicsDataMgr.Instance.GetRelicLegendInfo();
                            }
                            return false;
                        }
                        
                        _timer.text = UIUsefulTool.FormatTimeStr(endTime);
                        endTime--;
                        return true;

                    },0,1);
                }
            }
        }
    }

    private Transform _topItem;
    private Transform _infoItem;
    private UITable _grid;

    /// <summary>
    /// Holds only wrappers around the rows; it is cleared before each rebuild and on Dispose, while
    /// the row objects themselves are removed from the table in fillContent.
    /// </summary>
    private readonly List<Item> _items = new List<Item>();



    public UIRelicsRumor()
    {

    }


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Holy_HearsayUI");
    }

    protected override void fillContent()
    {
        var legendInfos = GetArgData<List<LegendInfo>>();

        _topItem = getElement<Transform>("Info_top");
        _infoItem = getElement<Transform>("Info");
        _grid = getElement<UITable>("DragPanel/Panel/Grid");

        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("relic_30");
        UIButton btnReturn = getElement<UIButton>("Top/Btn_Return");
        btnReturn.onClick.Add(new EventDelegate(Close));
        // Removes old rows so that a refill does not add to them.
        _grid.transform.RemoveAllChildImmediate();

        CreateLegendItem(legendInfos);
    }
    
    public override void ClickReturnBack()
    {
        this.Close();
    } 

    void ClearItem()
    {
        _items.Clear();
    }

    public override void Dispose()
    {
        ClearItem();
        base.Dispose();
    }

    /// <summary>
    /// Each precondition failure logs an error and builds nothing more. The header is added first
    /// so it sits above the entries; a failed entry clone is skipped and the loop continues.
    /// </summary>
    void CreateLegendItem(List<LegendInfo> legendInfos)
    {
        Log.I("relic", "{0} begin CreateLegendItem", GetType().Name);
        ClearItem();  

        if( legendInfos == null || legendInfos.Count <= 0)
        {
            Log.ETag("relic", "legendInfos is null or count is 0");
        }
        else if (_grid == null)
        {
            Log.ETag("relic", "_grid is null");
        }
        else if (_topItem == null)
        {
            Log.ETag("relic", "_topItem is null");
        }
        else
        {
            var tops = UnityEngineExtends.InstantiateObj(_topItem);
            if (tops == null)
            {
                Log.ETag("relic", "_topItem ins fail");
            }
            else
            {
                tops.SetGridChild(_grid.transform);

                if (_infoItem == null)
                {
                    Log.ETag("relic", "_infoItem is null");
                }
                else
                {
                    for (int i = 0, _cnt = legendInfos.Count; i < _cnt; i++)
                    {
                        Transform infos = UnityEngineExtends.InstantiateObj(_infoItem);

                        if (infos == null)
                        {
                            Log.ETag("relic", "_infoItem ins fail");
                            continue;
                        }

                        infos.SetGridChild(_grid.transform);
                        LegendInfo data = legendInfos[i];
                        Item item = new Item(infos);
                        item.Init(data);
                        _items.Add(item);
                    }

                    // Layout runs once all rows exist; the header label then gets "relic_31".
                    _grid.Reposition();

                    UILabel noneLabel = getElement<UILabel>(tops, "Titel/Label");
                    if(noneLabel)
                    {
                        noneLabel.text = I18N.T("relic_31");
                    }
                }
            }
        }

        Log.I("relic", "{0} end CreateLegendItem", GetType().Name);
    }
}
