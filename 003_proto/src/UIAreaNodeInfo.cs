/*
 * Shows a details panel for one magic-net map node, with two toggle tabs driven by the
 * MagicPointInfo passed in when the panel opens. fillContent runs OnInit, which caches the UI
 * elements, wires the tabs and help icons, and fills the static labels. The state tab (NodeInfo)
 * draws the node's state, the owning league, its buffs and its active array, each with a
 * one-second countdown. The management tab (NodeMgr) is only for members of the league that owns
 * the node; it lists every array in the map_zone_circle config, shows goods and contribution, and
 * offers a collect button. The MagicGoodsUp and MagicArrayUp events write fresh data into the same
 * magicPointInfo that both tabs read.
 */
using UnityEngine;
using proto.new_message;

public class UIAreaNodeInfo : UIBase
{
    /// <summary>
    /// Asset name requested from the ui.ab bundle in Open; the loaded result is handed to
    /// onLoadRes.
    /// </summary>
    private readonly string UIAssetName = "MagicNet_Node_DetailsUI";

    private UIToggle curreState;
    private UIToggle nodeMgr;
    private Transform leftTime;
    private Transform leagueInfo;
    private Transform gainBuff;
    private Transform array;

    private Transform contentPanel;
    private Transform nodeMgrPanel;

    /// <summary>
    /// Node data shared by both tabs. The two event handlers replace parts of it, and the array
    /// countdown decrements its arrayInfo.left_time in place.
    /// </summary>
    private MagicPointInfo magicPointInfo;

    private Transform selectArray;
    private UIGrid arrayGrid;

    /// <summary>
    /// Becomes true the first time a node with a league is drawn. After that, SetNodeState skips
    /// SetNodeLangueInfo, so the league widgets keep what was drawn first.
    /// </summary>
    bool m_Had_Inited = false;

    /// <summary>
    /// Generation counters, one per countdown. Each start increments its counter and captures the
    /// new value, and a tick whose captured value no longer matches returns false. For example, if
    /// the state tab is opened twice, the first timer captured 1 and the counter is now 2, so only
    /// the second timer keeps updating.
    /// </summary>
    private int m_StateTimerGen = 0;
    private int m_BuffTimerGen = 0;
    private int m_ArrayTimerGen = 0;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void addEventListener()
    {
        // Both handlers overwrite fields of magicPointInfo. removeEventListener removes them with
        // the same event keys and methods, so the two lists must stay matched.
        EventMgr.Instance.AddEventListener<MagicGoods>(EventDefine.MagicGoodsUp, UpMagicPointGoods);
        EventMgr.Instance.AddEventListener<MagicArray>(EventDefine.MagicArrayUp, UpMagicPointArray);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicGoods>(EventDefine.MagicGoodsUp, UpMagicPointGoods);
        EventMgr.Instance.RemoveEventListener<MagicArray>(EventDefine.MagicArrayUp, UpMagicPointArray);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    #region ==========初始化面板==========

    private void OnInit()
    {
        // Every SetNode and management method reads magicPointInfo, so it is fetched before any
        // tab can turn on.
        magicPointInfo = GetArgData<MagicPointInfo>();

        contentPanel = getElement<Transform>("content_Dragpanel");
        nodeMgrPanel = getElement<Transform>("NodeManagement");

        curreState = getElement<UIToggle>("TabGroup/Top/Btn_a");
        nodeMgr = getElement<UIToggle>("TabGroup/Top/Btn_b");

        // These four sections are found under contentPanel, so contentPanel must be looked up
        // first.
        leftTime = getElement<Transform>(contentPanel, "Panel/Info/up_1");
        leagueInfo = getElement<Transform>(contentPanel, "Panel/Info/UP_2");
        gainBuff = getElement<Transform>(contentPanel, "Panel/buff");
        array = getElement<Transform>(contentPanel, "Panel/array");

        arrayGrid = getElement<UIGrid>(nodeMgrPanel, "Dragpanel/Panel/Grid");

        UIButton btnReturn = getElement<UIButton>("TITLE/Btn_Return");
        btnReturn.onClick.Add(new EventDelegate(Close));

        // Popup that SelectArray fills for a clicked array entry; a click on its mask only hides
        // it again.
        selectArray = getElement<Transform>("NodeManagement/Light_Nexus_pop");
        Transform mask = getElement<Transform>(selectArray, "MASK");
        UIEventListener.Get(mask).onClick = delegate { selectArray.gameObject.SetActive(false); };

        Transform gainHelp = getChild("content_Dragpanel/Panel/buff/Title_1/help");
        Transform arrayHelp = getChild("content_Dragpanel/Panel/array/Title_2/help");
        Transform nodeHelp = getChild("NodeManagement/lower/Title/help");
        // The help icons use onPress rather than onClick and pass the pressed flag on to
        // ExplainTips, so each tip follows the press and release of its icon. Each icon passes its
        // own tip key and offset.
        UIEventListener.Get(gainHelp).onPress = ClickHelp1;
        UIEventListener.Get(arrayHelp).onPress = ClickHelp2;
        UIEventListener.Get(nodeHelp).onPress = ClickHelp3;
        

        // Each handler acts only when its own toggle turns on, so the off-change of the other
        // toggle does nothing.
        curreState.onChange.Add(new EventDelegate(NodeInfo));
        nodeMgr.onChange.Add(new EventDelegate(NodeMgr));

        selectArray.gameObject.SetActive(false);
        ShowKey();
    }

    private void ClickHelp1(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("node_tips_2"), pressed, new Vector2(220f, 130f));
    }

    private void ClickHelp2(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("node_tips_3"), pressed, new Vector2(220f, -100f));
    }

    private void ClickHelp3(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("node_tips_4"), pressed, new Vector2(220f, 40f));
    }


    #region ==========通用==========

    /// <summary>
    /// Fills static localized captions. Each tab gets the same text on its normal label and on its
    /// Btn_All_enable label, so the caption reads the same in either toggle state.
    /// </summary>
    private void ShowKey()
    {
        var title = getElement<UILabel>("TITLE/Bg/lbl_Title");
        title.text = I18N.T("magic_net_1");

        var currentState = getElement<UILabel>("TabGroup/Top/Btn_a/Label");
        currentState.text = I18N.T("magic_net_2");
        currentState = getElement<UILabel>("TabGroup/Top/Btn_a/Btn_All_enable/Label");
        currentState.text = I18N.T("magic_net_2");

        var nodeMgr = getElement<UILabel>("TabGroup/Top/Btn_b/Label");
        nodeMgr.text = I18N.T("magic_net_8");
        nodeMgr = getElement<UILabel>("TabGroup/Top/Btn_b/Btn_All_enable/Label");
        nodeMgr.text = I18N.T("magic_net_8");

        var gainBuff = getElement<UILabel>("content_Dragpanel/Panel/buff/Title_1/Lbl_1");
        gainBuff.text = I18N.T("magic_net_13");

        var arrayBuff = getElement<UILabel>("content_Dragpanel/Panel/array/Title_2/Lbl_1");
        arrayBuff.text = I18N.T("magic_net_15");

        var currMgr = getElement<UILabel>("NodeManagement/upper/Title/Lbl_1");
        currMgr.text = I18N.T("magic_net_3");

        var resMine = getElement<UILabel>("NodeManagement/lower/Title/Lbl_1");
        resMine.text = I18N.T("magic_net_4");

        var tips = getElement<UILabel>("NodeManagement/lower/Tips_bg/Lbl_info");
        tips.text = I18N.T("magic_net_5");

        var lightArray = getElement<UILabel>("NodeManagement/Light_Nexus_pop/Btn/Lbl");
        lightArray.text = I18N.T("magic_net_27");
        lightArray = getElement<UILabel>("NodeManagement/Light_Nexus_pop/Lbl_title");
        lightArray.text = I18N.T("magic_net_28");

        var attack = getElement<UILabel>("NodeManagement/lower/Btn_attack/Lbl_attack");
        attack.text = I18N.T("tile_info_6");
    }

    #endregion
    #region ==========状态信息==========

    /// <summary>
    /// Every time the state tab turns on, all three sections are redrawn. This also starts fresh
    /// countdowns that replace the earlier ones through the generation counters.
    /// </summary>
    private void NodeInfo()
    {
        if (curreState.value)
        {
            contentPanel.gameObject.SetActive(true);
            nodeMgrPanel.gameObject.SetActive(false);
            SetNodeState();
            SetNodeBuff();
            SetNodeArray();
        }
    }

    private void SetNodeState()
    {
        var state = getElement<UILabel>(leftTime, "Label_1");
        // A state of 0 shows magic_net_10 after the magic_net_9 prefix; any other value shows
        // magic_net_11.
        state.text = magicPointInfo.state == 0 ? string.Format("{0}:{1}", I18N.T("magic_net_9"), I18N.T("magic_net_10")) : string.Format("{0}:{1}", I18N.T("magic_net_9"), I18N.T("magic_net_11"));

        var showTimer = getElement<UILabel>(leftTime, "Label_2");
        // The countdown works on this local copy and never writes back to magicPointInfo.time.
        // Reopening the tab therefore restarts from the original value.
        uint stateTime = magicPointInfo.time;
        string _state = I18N.T("union_battle_25");
        showTimer.text = string.Format("{1}:{0}", UIUsefulTool.FormatTimeStr(stateTime), _state);
        // A new timer starts every time the state tab turns on, and older timers stop on their
        // next tick.
        int stateGen = ++m_StateTimerGen;
        TimerMgr.Instance.AddTimer(() =>
                                       {
                                           // The stateTime > 0 check keeps the unsigned value from
                                           // wrapping below zero. With time 3, the ticks show 2, 1
                                           // and 0, and the next tick returns false. The showTimer
                                           // test uses Unity's destroyed-object check, so the
                                           // countdown also ends once the label is gone.
                                           if (stateGen == m_StateTimerGen && showTimer && stateTime > 0)
                                           {
                                               stateTime -= 1;
                                               showTimer.text = string.Format("{1}:{0}", UIUsefulTool.FormatTimeStr(stateTime), _state);
                                               return true;
                                           }
                                           return false;
                                       }, 0.0f, 1f, 0f);

        state = getElement<UILabel>(leagueInfo, "noLangue");
        var langue = getElement<Transform>(leagueInfo, "langue");
        // League details need both flag_info and a positive league_id; otherwise the noLangue
        // label shows magic_net_12 instead.
        if (magicPointInfo.leagueInfo != null && magicPointInfo.leagueInfo.flag_info != null && magicPointInfo.leagueInfo.league_id > 0)
        {
            state.gameObject.SetActive(false);
            langue.gameObject.SetActive(true);

            if (!m_Had_Inited)
            {
                SetNodeLangueInfo(langue);
            }
            m_Had_Inited = true;
        }
        else
        {
            state.gameObject.SetActive(true);
            langue.gameObject.SetActive(false);
            state.text = I18N.T("magic_net_12");
        }
    }
    #endregion

    #region ==========Buff==========

    /// <summary>
    /// Its countdown follows the same pattern as the state time, using buffInfo.left_time and its
    /// own generation counter.
    /// </summary>
    private void SetNodeBuff()
    {
        var buffTimer = getElement<UILabel>(gainBuff, "Tips_bg/Lbl_Time");
        uint stateTime = magicPointInfo.buffInfo.left_time;
        string __state = I18N.T("magic_net_14");
        buffTimer.text = string.Format("{0}:{1}", __state, UIUsefulTool.FormatTimeStr(stateTime));
        int buffGen = ++m_BuffTimerGen;
        TimerMgr.Instance.AddTimer(() =>
                                       {
                                           if (buffGen == m_BuffTimerGen && buffTimer && stateTime > 0)
                                           {
                                               stateTime -= 1;
                                               buffTimer.text = string.Format("{0}:{1}", __state, UIUsefulTool.FormatTimeStr(stateTime));
                                               return true;
                                           }
                                           return false;
                                       }, 0.0f, 1f, 0f);

        var buffGrid = getElement<UIGrid>(gainBuff, "Grid");
        // The grid is emptied first so that reopening the tab does not stack a second copy of
        // every buff row.
        buffGrid.transform.RemoveAllChildImmediate();

        // Lbl_info is the template cloned once per buff id; a clone that comes back empty is
        // skipped without a row.
        var buffTemp = getElement<Transform>(gainBuff, "Lbl_info");
        var boxCollider = gainBuff.GetComponent<UIWidget>();
        for (int i = 0; i < magicPointInfo.buffInfo.bufflist.Count; i++)
        {
            var buff = buffTemp.InstantiateObj();
            if (!buff) {
                continue;
            }
            buff.gameObject.SetActive(true);
            buff.SetParent(buffGrid.transform, false);
            // The buff id is the key into map_zone_buff, and its attribute column names the effect
            // that GetBuffAttributeName formats.
            int buffId = (int)magicPointInfo.buffInfo.bufflist[i];
            string effect = ConfigMgr.Instance.getValue(buffId, "attribute", "map_zone_buff");
            var buffName = getElement<UILabel>(buff, "Lbl_buff");
            buffName.text = string.Format("{0}:", I18N.T("magic_net_16"));

            var buffNum = getElement<UILabel>(buff, "Lbl_num");
            buffNum.text = GetBuffAttributeName(effect, buffId);
            
            // Each new row becomes the bottom anchor of the gainBuff widget, 9 units below it.
            // After the loop, the anchor points at the last row, and ResetAndUpdateAnchors applies
            // it. With an empty list, the anchor is left as it was.
            boxCollider.bottomAnchor.target = buff;
            boxCollider.bottomAnchor.absolute = -9;
        }

        boxCollider.ResetAndUpdateAnchors();
        buffGrid.Reposition();
    }

    /// <summary>
    /// Builds the localization key by prefixing the attribute name, so an effect named x looks up
    /// b_x.
    /// </summary>
    private string GetBuffAttribute(string effect)
    {
        effect = I18N.T(string.Format("b_{0}", effect));
        return effect;
    }

    private string GetBuffAttributeName(string effect, int buffId)
    {
        // The area's node_type in map_zone_node picks the value column: "1" reads lv1_value and
        // "2" reads lv2_value. Any other type leaves the value at 0.
        string id = ConfigMgr.Instance.getValue(magicPointInfo.areaId, "node_type", "map_zone_node");
        float valueRes = 0;
        switch (id)
        {
            case "1":
                valueRes = float.Parse(ConfigMgr.Instance.getValue(buffId, "lv1_value", "map_zone_buff"));
                break;
            case "2":
                valueRes = float.Parse(ConfigMgr.Instance.getValue(buffId, "lv2_value", "map_zone_buff"));
                break;
        }

        // Attribute type "2" marks a percentage: the value is scaled by 0.01 and gets "%". The
        // result is the localized name followed directly by the number. For example, lv value 500
        // of type "2" gives the name followed by 5%, while type "1" gives the name followed by
        // 500.
        string type = ConfigMgr.Instance.getValue(effect, "type", "attribute", true);
        string str = string.Format("{2}{0}{1}", type.Equals("2") ? valueRes * 0.01f : valueRes, type.Equals("2") ? "%" : string.Empty, GetBuffAttribute(effect));
        return str;
    }

    #endregion

    #region ==========排兵布阵效果==========

    /// <summary>
    /// The array section needs arrayInfo with a nonzero ma_id; otherwise the noArray label shows
    /// magic_net_19.
    /// </summary>
    private void SetNodeArray()
    {
        var noArray = getElement<UILabel>(array, "noArray");
        var arrayInfo = getElement<Transform>(array, "arrayInfo");
        if (magicPointInfo.arrayInfo != null && magicPointInfo.arrayInfo.ma_id != 0)
        {
            noArray.gameObject.SetActive(false);
            arrayInfo.gameObject.SetActive(true);

            ShowNodeArrayInfo(arrayInfo);
        }
        else
        {
            noArray.gameObject.SetActive(true);
            arrayInfo.gameObject.SetActive(false);
            noArray.text = I18N.T("magic_net_19");
        }
    }

    #endregion

    #region ==========联盟信息==========

    /// <summary>
    /// The league's language id is the key into the language table for both the localized name and
    /// the Langue sprite.
    /// </summary>
    private void SetNodeLangueInfo(Transform langueInfo)
    {
        Transform icon = getElement<Transform>(langueInfo, "Flag/FlagItem");
        icon.GetComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(magicPointInfo.leagueInfo.flag_info), 3300);

        var langueName = getElement<UILabel>(langueInfo, "bg/lbl_Name");
        // Shows the tag in parentheses before the name, as (TAG)Name.
        langueName.text = string.Format("({0}){1}", magicPointInfo.leagueInfo.league_tag, magicPointInfo.leagueInfo.league_name);

        var langueLevel = getElement<UILabel>(langueInfo, "lbl_Level");
        langueLevel.text = string.Format(I18N.T("alliance_12"), magicPointInfo.leagueInfo.league_level);

        var langue = getElement<UILabel>(langueInfo, "Langue/lbl_Language");
        langue.text = I18N.T(ConfigMgr.Instance.getValue((int)magicPointInfo.leagueInfo.league_language, "key_name", "language"));

        var langueType = getElement<UISprite>(langueInfo, "Langue");
        langueType.spriteName = ConfigMgr.Instance.getValue((int)magicPointInfo.leagueInfo.league_language, "icon", "language");
    }

    #endregion

    #region ==========排兵布阵信息==========

    private void ShowNodeArrayInfo(Transform arrayInfo)
    {
        //思路：排兵布阵效果(获取正在排兵布阵的名称，通过Id获取到其attribute_id，通过接口attribute_id表获取到buff效果，同时显示buff持续时间)

        var arrayIcon = getElement<UISprite>(arrayInfo, "Info/icon");
        arrayIcon.spriteName = ConfigMgr.Instance.getValue((int)magicPointInfo.arrayInfo.ma_id, "pic", "map_zone_circle");

        var arrayName = getElement<UILabel>(arrayInfo, "Info/Lbl_name");
        arrayName.text = I18N.T(ConfigMgr.Instance.getValue((int)magicPointInfo.arrayInfo.ma_id, "name", "map_zone_circle"));

        var arrayBuff = getElement<UILabel>(arrayInfo, "Title_2/Lbl_Plus");
        string atId = ConfigMgr.Instance.getValue((int)magicPointInfo.arrayInfo.ma_id, "attribute_id", "map_zone_circle");
        string str = ConfigMgr.Instance.getValue(atId, "efffect_value", "attribute_id", true);
        // The effect value is read as a parenthesized key:number pair. The parentheses are
        // stripped and the rest is split on the colon. For example, (k:250) gives k and 250; if k
        // has type "2" in the attribute table, it is shown as 2.5%, otherwise as 250.
        string noStr = str.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] tempStr = noStr.Split(':');
        string attribute = ConfigMgr.Instance.getValue(tempStr[0], "type", "attribute", true);
        float num = float.Parse(tempStr[1]);
        string direction = string.Format("{0}:{1}{2}", I18N.T(string.Format("b_{0}", tempStr[0])), attribute.Equals("2") ? num * 0.01f : num, attribute.Equals("2") ? "%" : string.Empty);
        
        arrayBuff.text = string.Format("{0}:{1}", I18N.T("magic_net_16"), direction);

        var arrayTime = getElement<UILabel>(arrayInfo, "Title_2/Lbl_Time");
        uint stateTime = magicPointInfo.arrayInfo.left_time;
        string _state = I18N.T("magic_net_18");
        arrayTime.text = string.Format("{1}:{0}", UIUsefulTool.FormatTimeStr(stateTime), _state);

        // Unlike the other countdowns, this one also decrements the stored arrayInfo.left_time.
        // SelectArray reads that value to decide whether a new array may be applied, so it follows
        // the countdown for as long as this timer runs.
        int arrayGen = ++m_ArrayTimerGen;
        TimerMgr.Instance.AddTimer(() =>
        {
            if (arrayGen == m_ArrayTimerGen && arrayTime && stateTime > 0)
            {
                stateTime -= 1;
                arrayTime.text = string.Format("{1}:{0}", UIUsefulTool.FormatTimeStr(stateTime), _state);
                if (magicPointInfo.arrayInfo != null && magicPointInfo.arrayInfo.left_time > 0)
                {
                    magicPointInfo.arrayInfo.left_time -= 1;
                }
                return true;
            }
            return false;
        }, 0.0f, 1f, 0f);
    }
    #endregion
    #endregion
    #region ==========资源管理==========

    /// <summary>
    /// The management tab opens only if the player is in a league and that league owns the node.
    /// Otherwise the panel jumps back to the state tab with a notice.
    /// </summary>
    private void NodeMgr()
    {
        if (nodeMgr.value)
        {
            if (magicPointInfo.leagueInfo == null || DataMgr.Instance.LeagueData.SelfLeagueID == 0 || magicPointInfo.leagueInfo.league_id != DataMgr.Instance.LeagueData.SelfLeagueID)
            {
                // Turning the state toggle on runs NodeInfo through its onChange handler, so the
                // state content is redrawn.
                curreState.value = true;
                UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_32"));
                return;
            }
            contentPanel.gameObject.SetActive(false);
            nodeMgrPanel.gameObject.SetActive(true);

            var resCount = getElement<UILabel>(nodeMgrPanel, "upper/Tips_bg/Lbl_info");
            resCount.text = string.Format("{1}{0}", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold,I18N.T("union_10"));

            CreateNodeArray();

            var resGold = getElement<UILabel>(nodeMgrPanel, "gold/lbl_Name");
            // The N0 format adds group separators, so 12345 shows as 12,345 under an English
            // culture.
            resGold.text = string.Format("{1}：{0:N0}",magicPointInfo.goodsInfo.goods,I18N.T("magic_net_6"));

            var resContribute = getElement<UILabel>(nodeMgrPanel, "contribute/lbl_Name");
            resContribute.text = string.Format("{1}：{0:N0}",magicPointInfo.goodsInfo.contribution,I18N.T("magic_net_7"));

            var attack = getElement<UIButton>(nodeMgrPanel, "lower/Btn_attack");
            // The button is enabled only when contribution is strictly above ZoneMinContribution;
            // a contribution equal to the minimum leaves it disabled.
            attack.isEnabled = magicPointInfo.goodsInfo.contribution > AreaNodeData.Instance.ZoneMinContribution;
            // Clearing before adding keeps each tab opening from registering another revenue
            // request on the same button.
            attack.onClick.Clear();
            attack.onClick.Add(new EventDelegate(()=> { AreaNodeData.Instance.GetAreaNodeRevenue(magicPointInfo.areaId); }));
        }
    }

    /// <summary>
    /// Pushed goods data replaces goodsInfo and updates the same labels and button state that
    /// NodeMgr sets, without needing the tab to be reopened.
    /// </summary>
    private void UpMagicPointGoods(CoreEvent<MagicGoods> e)
    {
        var attack = getElement<UIButton>(nodeMgrPanel, "lower/Btn_attack");
        magicPointInfo.goodsInfo = e.Data;
        var resGold = getElement<UILabel>(nodeMgrPanel, "gold/lbl_Name");
        resGold.text = string.Format("{1}：{0:N0}", magicPointInfo.goodsInfo.goods, I18N.T("magic_net_6"));

        var resContribute = getElement<UILabel>(nodeMgrPanel, "contribute/lbl_Name");
        resContribute.text = string.Format("{1}：{0:N0}", magicPointInfo.goodsInfo.contribution, I18N.T("magic_net_7"));

        attack.isEnabled = magicPointInfo.goodsInfo.contribution > AreaNodeData.Instance.ZoneMinContribution;
    }

    /// <summary>
    /// Only stores the new array and closes the popup. The state tab shows the new array, and
    /// starts its countdown, the next time NodeInfo runs.
    /// </summary>
    private void UpMagicPointArray(CoreEvent<MagicArray> e)
    {
        magicPointInfo.arrayInfo = e.Data;
        selectArray.gameObject.SetActive(false);
    }

    private void CreateNodeArray()
    {
        arrayGrid.transform.RemoveAllChildImmediate();
        Transform arrayInfo = getElement<Transform>(nodeMgrPanel, "Dragpanel/Info");
        // Each key of the map_zone_circle table becomes one entry cloned from the Dragpanel/Info
        // template. The grid is cleared first so that repeated tab openings do not duplicate the
        // entries.
        var array = ConfigMgr.Instance.get_All_key("map_zone_circle");
        for (int i = 0; i < array.Count; i++)
        {
            Transform info = arrayInfo.InstantiateObj();
            var arrayIcon = getElement<UISprite>(info, "icon");
            arrayIcon.spriteName = ConfigMgr.Instance.getValue(array[i], "pic", "map_zone_circle");
            var arrayName = getElement<UILabel>(info, "Lbl_name");
            arrayName.text = I18N.T(ConfigMgr.Instance.getValue(array[i], "name", "map_zone_circle"));

            info.gameObject.SetActive(true);
            info.SetParent(arrayGrid.transform, false);
            // The id is copied into a per-iteration local so that each click delegate opens its
            // own array rather than reading the shared loop counter.
            int arrayId = array[i];
            UIEventListener.Get(getElement<Transform>(info, "bg")).onClick = delegate
            {
                SelectArray(arrayId);
            };
        }
        // The grid layout is applied from a timer callback that returns false, so it runs once. It
        // checks that the grid still exists before repositioning.
        TimerMgr.Instance.AddTimer(() =>
                                       {
                                           if (arrayGrid)
                                           {
                                               arrayGrid.Reposition();
                                           }
                                           return false;
                                       }, 0.025f, 0f, 0f);
    }

    /// <summary>
    /// Fills the popup from the config row of the chosen array and decides whether the apply button
    /// is usable.
    /// </summary>
    private void SelectArray(int arrayId)
    {
        selectArray.gameObject.SetActive(true);

        var arrayIcon = getElement<UISprite>(selectArray, "Icon_box/Icon");
        arrayIcon.spriteName = ConfigMgr.Instance.getValue(arrayId, "pic", "map_zone_circle");

        var arrayName = getElement<UILabel>(selectArray, "Icon_box/Lbl_info");
        arrayName.text = I18N.T(ConfigMgr.Instance.getValue(arrayId, "name", "map_zone_circle"));

        var arrayBuff = getElement<UILabel>(selectArray, "Lbl_info/Lbl_res");
        arrayBuff.text = string.Format("{0}:", I18N.T("magic_net_16"));

        arrayBuff = getElement<UILabel>(selectArray, "Lbl_info/Lbl_resnum");
        string atId = ConfigMgr.Instance.getValue(arrayId, "attribute_id", "map_zone_circle");
        // Parsed the same way as in ShowNodeArrayInfo: the parentheses are stripped, the text is
        // split on the colon, and type "2" values are scaled by 0.01 and shown with "%".
        string str = ConfigMgr.Instance.getValue(atId, "efffect_value", "attribute_id", true);
        string noStr = str.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] tempStr = noStr.Split(':');
        string attribute = ConfigMgr.Instance.getValue(tempStr[0], "type", "attribute", true);
        float num = float.Parse(tempStr[1]);
        string direction = string.Format("{0}:{1}{2}", I18N.T(string.Format("b_{0}", tempStr[0])), attribute.Equals("2") ? num * 0.01f : num, attribute.Equals("2") ? "%" : string.Empty);
        arrayBuff.text = direction;


        var arrayTime = getElement<UILabel>(selectArray, "Lbl_info/Lbl_time");
        arrayTime.text = I18N.T("magic_net_18");
        arrayTime = getElement<UILabel>(selectArray, "Lbl_info/Lbl_timer");
        // Integer division by 3600 drops any remainder, so a duration_time of 5400 displays as 1.
        int time = int.Parse(ConfigMgr.Instance.getValue(arrayId, "duration_time", "map_zone_circle")) / 3600;
        arrayTime.text = string.Format(I18N.T("mass_4"), time);

        var cost = getElement<UILabel>(selectArray, "shurukuang/Lbl_num");
        int consume = int.Parse(ConfigMgr.Instance.getValue(arrayId, "cost", "map_zone_circle"));
        // Shows the cost against the league's current gold, both with group separators, e.g.
        // 500/1,200.
        cost.text = string.Format("{0:N0}/{1:N0}", consume, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);

        var push = getElement<UIButton>(selectArray, "Btn");
        push.onClick.Clear();

        // Applying is allowed only when no array is active (arrayInfo missing, left_time at 0, or
        // ma_id at or below 0) and the cost does not exceed league gold. For example, an active
        // array with left_time 120 disables the button whatever the gold; with no active array, a
        // cost of 500 and gold of 500 enables it.
        if ((magicPointInfo.arrayInfo == null || magicPointInfo.arrayInfo.left_time <= 0 || (magicPointInfo.arrayInfo != null && magicPointInfo.arrayInfo.ma_id <= 0)) && consume <= DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold)
        {
            push.isEnabled = true;
        }
        else
        {
            push.isEnabled = false;
        }


        // The request is wired even when the button is disabled; isEnabled alone decides whether
        // it can be clicked. The earlier Clear stops handlers from piling up across selections.
        push.onClick.Add(new EventDelegate(() => { AreaNodeData.Instance.SetAreaNodeArray(magicPointInfo.areaId, arrayId); }));
    }
    #endregion
}
