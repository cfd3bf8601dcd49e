/*
 * Points the player at one UI control for a tutorial step. StartGuide reads the step's config row
 * and starts a coroutine on GuideMgr. The coroutine polls GetWidget for up to six seconds until
 * the node appears. For skip-listed steps the found node stays in place and the city mask is
 * shown; for other steps it is moved under GuideRoot onto the front-most UI layer above a dark
 * mask. Either way a highlight box with tip text and an arrow is attached, and the node's click
 * goes to GuideMgr's current handler. CompleteGuide undoes this, and all state is shared through
 * GuideMgr.Instance fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/*
 * 选中UI控件的引导
 */

public class UIGuider : BaseGuider
{
    /// <summary>
    /// 默认高亮框边框填充数值
    /// </summary>
    private const int fillupValue = 40;

    /// <summary>
    /// 实际需要操作的UI Path
    /// </summary>
    protected string m_click_region;
    /// <summary>
    /// Highlight size taken from the step's highlight_size config; SetHighBox adds fillupValue to
    /// each before applying it.
    /// </summary>
    protected int HighBoxWidth, HighBoxHeight;
    /// <summary>
    /// Horizontal offset of the highlight box, used by GetOffset; it is reset to 0 after every
    /// highlight placement and at the end of the coroutine, so one step's value never carries into
    /// the next.
    /// </summary>
    private int m_offsets;
    /// <summary>
    /// Time the node search started; the polling loop gives up once Time.time is 6 seconds past it.
    /// </summary>
    float lastTime = 0;

    #region 单例

    /// <summary>
    /// The cached single instance; Dispose clears it, so the next Instance access builds a fresh
    /// one.
    /// </summary>
    private static UIGuider _ins;

    /// <summary>
    /// Captures the current guide ID into ack; every config lookup in this class is keyed by ack.
    /// </summary>
    protected UIGuider()
    {
        ack = GuideMgr.Instance.CurrentGuideID;
    }

    public static void Dispose()
    {
        _ins = null;
    }

    /// <summary>
    /// Looked up by name under GuideRoot on every access, so nothing is cached between calls.
    /// </summary>
    GameObject Sprite_mask
    {
        get
        {
            return GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
        }
    }
    /// <summary>
    /// 对UI控件上锁，不让UI控件其他影响
    /// </summary>
    /// <param name="trans"></param>
    internal void LockBtn(Transform trans)
    {
        // Does the same reparent, layer and event-system steps as the non-skip branch of
        // UIwidgetTryGet, but places the highlight at zero offset. The old parent must be stored
        // before the reparent below, or CompleteGuide has nowhere to restore the control to.
        GuideMgr.Instance.CurrentUIwidget = trans;
        GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
        GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
        // Moving the control under GuideRoot and onto the UIMostFront layer makes it draw above
        // the mask; switching the event system to the most-front camera lets its clicks register.
        GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer((int)GuideMgr.GuideLayer.UIMostFront);
        // set eventsystem to main UI
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget);
        UpdateCurrentUIwidgetShow();
        IsShowSprite_mask(true);
        SetHighBox(HighBoxWidth, HighBoxHeight, Vector3.zero);
    }

    /// <summary>
    /// A reused instance gets ack refreshed to the current guide ID, so each fetch works on the
    /// active step's config rows.
    /// </summary>
    public static UIGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins.ack = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }

            _ins = new UIGuider();
            return _ins;
        }
    }

    #endregion

    #region 对外接口

    /// <summary>
    /// 用于提示UI引导的字符串转换
    /// </summary>
    /// <param name="Str"></param>
    /// <returns></returns>
    protected string[] SplitStr(string Str, char m_char = '|')
    {
        // Plain split with no trimming or removal of empty parts, e.g. "120|80" gives ["120",
        // "80"].
        string[] resultStr = Str.Split(m_char);
        return resultStr;
    }

    #endregion

    #region UIwidget控件引导

    /// <summary>
    /// Stores the step's parameters in fields, which the coroutine reads later. The coroutine is
    /// run through GuideMgr's StartCoroutine.
    /// </summary>
    private void StartUIwidgetGuide(string nodePath, int width, int height, int offsets)
    {
        m_click_region = nodePath;
        HighBoxWidth = width;
        HighBoxHeight = height;
        m_offsets = offsets;
        GuideMgr.Instance.StartCoroutine(UIwidgetTryGet());
    }

    /// <summary>
    /// Normally returns (m_offsets, 0, 0). For the three guide IDs listed it ignores m_offsets and
    /// places the box 80 units up instead.
    /// </summary>
    private Vector3 GetOffset()
    {
        Vector3 pos = new Vector3(m_offsets, 0, 0);
        switch (GuideMgr.Instance.CurrentGuideID)
        {
            case 155:
            case 660:
            case 2108:
                pos = new Vector3(0, 80, 0);
                break;
        }

        return pos;
    }

    /// <summary>
    /// UIwidget控件处理函数
    /// </summary>
    /// <returns></returns>
    IEnumerator UIwidgetTryGet()
    {
        // If a widget is already held, this coroutine exits at once; CompleteGuide clears
        // Temp_CurrentUIwidget so the next step can search again.
        if (GuideMgr.Instance.Temp_CurrentUIwidget != null)
        {
            yield break;
        }

        lastTime = Time.time;

        Log.I("UIwidgetTryGet start find node path {0}", m_click_region);
        // Yields before each lookup, so the first search happens on the next frame. Polling then
        // repeats each frame until the node is found or 6 seconds pass.
        while (GuideMgr.Instance.Temp_CurrentUIwidget == null && Time.time - lastTime < 6f)
        {
            yield return null;
            GuideMgr.Instance.Temp_CurrentUIwidget = GetWidget(m_click_region, false);
        }

        if (GuideMgr.Instance.Temp_CurrentUIwidget == null)
        {
            Log.ETag("guide", "cant found the node path {0} guideid {1}", m_click_region, ack);
        }

        // The guide may have been turned off or stopped during the wait; in that case the
        // coroutine exits without touching the UI, though a found node stays in
        // Temp_CurrentUIwidget.
        if (!GuideMgr.ISOpenGuide)
        {
            yield break;
        }

        // 有情况跳出多个coroutine在运行，以至于卡死，但有找到node
        if (!GuideMgr.Instance.IsGuideing)
        {
            yield break;
        }

        // Node not found: the step's skip_id decides what happens. Empty or "0" stops the guide;
        // any other value is saved as progress and opened as the next guide. int.Parse throws on a
        // non-numeric value.
        if (GuideMgr.Instance.Temp_CurrentUIwidget == null)
        {
            string sid = ConfigMgr.Instance.getValue(ack, "skip_id", "player_guide");
            if (string.IsNullOrEmpty(sid) || sid == "0")
            {
                // 没有定义跳转，导致找不到节点
                GuideMgr.Instance.StopGuilde(false);
                yield break;
            }

            int skipId = int.Parse(sid);
            // 记录任务
            GuideMgr.Instance.Send_SaveGuideStep_Request(skipId);
            Log.I("guide", "UIwidgetTryGet 开启新的引导,{0}", skipId);
            GuideMgr.Instance.OpenRechange(skipId, GuideMgr.condition_type.GuideComplete);
            yield break;
        }

        // 接下来对查找到的节点进行处理
        string strClickType =
            ConfigMgr.Instance.getValue(ack, "click_type", "player_guide");

        if (string.IsNullOrEmpty(strClickType))
        {
            Log.ETag("cfg", "clicktype is empty guideid {0}", ack);
            yield break;
        }

        // Click type 8, and paths inside the building list, recompute m_offsets from a reference
        // widget. Type 8 uses the clicked node itself; building-list items use their child
        // spr_Pic.
        int clickType = int.Parse(strClickType);
        // 高亮框的偏移值
        string offsetPath = string.Empty;
        if (clickType == 8) // 飘字（鹰眼）
        {
            offsetPath = m_click_region;
        }
        else if (m_click_region.StartsWith("UIBuildingList/Mid/ListPanel/ItemGrid/"))
        {
            offsetPath = m_click_region + "/spr_Pic";
        }

        if (!string.IsNullOrEmpty(offsetPath))
        {
            Transform offsetWidget = GetWidget(offsetPath);
            if (offsetWidget != null)
            {
                UIWidget wid = offsetWidget.GetComponent<UIWidget>();
                if (wid)
                {
                    Vector3 localPosition = offsetWidget.localPosition;
                    // In NGUI's pivot order (TopLeft, Top, TopRight, Left, Center, Right, ...),
                    // the remainder by 3 gives the column: 0 is left, 1 is centre, 2 is right.
                    // Each case turns the local x into the widget's horizontal centre. For
                    // example, x=100 and width=60 give 130 for a left pivot, 100 for centre and 70
                    // for right.
                    if ((int) wid.pivot % 3 == 0)
                    {
                        m_offsets = (int) localPosition.x + wid.width / 2;
                    }
                    else if ((int) wid.pivot % 3 == 1)
                    {
                        m_offsets = (int) localPosition.x;
                    }
                    else
                    {
                        m_offsets = (int) localPosition.x - wid.width / 2;
                    }
                }
            }
        }

        LogUtil.Debug("UIwidgetTryGet m_offsets {0}", m_offsets);
       
        // For skip-listed steps the control stays in its own hierarchy and is clicked through the
        // main UI camera. The collider is enlarged unless the click type is 7, GuideRoot is hidden
        // and the city mask is shown. CompleteGuide reverses each of these for the same IDs.
        if (GuideConstants.Skips.Contains(ack))
        {
            GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;
            SetHighBox(HighBoxWidth, HighBoxHeight, GetOffset());
            GuideMgr.Instance.CurrentUIwidget.collider.enabled = true;
            if (clickType != 7)
            {
                GuideMgr.Instance.LargerCollider(GuideMgr.Instance.CurrentUIwidget);
            }
            GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;

            // set eventsystem to main UI
            GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);

            // 隐藏高亮框
            IsShowSprite_mask(false);

            // Hide GuideRoot GameObject
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);

            // Show GuideCityMask
            GuideMgr.Instance.GuideCityMask.SetActive(true);
        }
        else
        {
            // The parent is recorded before reparenting so CompleteGuide can put the control back.
            // The collider is enabled only when the node has one.
            GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;
            SetHighBox(HighBoxWidth, HighBoxHeight, GetOffset());
            if (GuideMgr.Instance.CurrentUIwidget.transform.collider)
            {
                GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
            }
            GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
            GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;
            GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer((int)GuideMgr.GuideLayer.UIMostFront);

            Log.DTag("guide", "UIwidgetTryGet 设置摄像机为:MostFrontUICamera");
            // set eventsystem to main UI
            GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

            // 显示高亮框
            IsShowSprite_mask(true);
        }

        // For this guide ID the click handler goes on the child main_bg rather than the node
        // itself; CompleteGuide makes the same choice when removing it.
        if (GuideMgr.Instance.CurrentGuideID == 620)
        {
            AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.FindChild("main_bg"));
        }
        else
        {
            AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget);
        }

        // Resets the offset and then refreshes the control so it redraws under its new parent and
        // layer.
        m_offsets = 0;
        UpdateCurrentUIwidgetShow();
        yield break;
    }

    /// <summary>
    /// 添加当前控件事件
    /// </summary>
    protected virtual void AddCurrentUIEvent(Transform CurrentClic)
    {
        // Scales the BoxCollider's x and y by 100 and sets z to 0 (the two-argument Vector3), e.g.
        // 2×1 becomes 200×100. DisposeCurrentUIEvent divides by 100, so the two calls must stay
        // paired one-to-one. Removing the handler before adding it keeps it subscribed at most
        // once.
        BoxCollider collider = CurrentClic.GetComponent<BoxCollider>();
        if (collider)
        {
            Vector3 scale = collider.size;
            Vector3 temp3 = new Vector3(scale.x * 100f, collider.size.y * 100f);
            collider.size = temp3;
        }
        Log.W("#########注册引导按钮事件");
        UIEventListener.Get(CurrentClic).onClick -= GuideMgr.Instance.CurrentEventUIFunc;
        UIEventListener.Get(CurrentClic).onClick += GuideMgr.Instance.CurrentEventUIFunc;
    }

    /// <summary>
    /// Resolves a path relative to GuideMgr.Root. For guide 637 it instead searches each child of
    /// the card grid under item0 to item2 and returns the first match. Otherwise each leading "../"
    /// climbs one parent, and each "{n}" after a name picks that name's nth child, e.g. "Grid{3}"
    /// finds Grid, then child 3.
    /// </summary>
    protected virtual Transform GetWidget(string path, bool useBase = true)
    {
        // 临时借用魔法
        if (ack == 637)
        {
            var grid = GuideMgr.Instance.Root.FindChild("UIMagicCards/CardGrid/CardPanel/Grid_All");
            if (grid)
            {
                var item_num = grid.childCount;
                for (var i = 0; i < item_num; i++)
                {
                    var child1 = grid.GetChild(i);
                    for (int j = 0; j < 3; j++)
                    {
                        var temp = child1.FindChild(string.Format("item{0}/{1}", j, path));
                        if (temp)
                        {
                            return temp;
                        }
                    }
                }
            }

            return null;
        }
        Transform node = GuideMgr.Instance.Root;
        while (path.StartsWith("../"))
        {
            node = node.parent;
            path = path.Substring(3);
        }

        int eo = path.IndexOf('{');
        int index = 0;
        string p2;
        while (eo > -1)
        {
            p2 = path.Substring(0, eo);
            // Only the single character after '{' is read, so the index is one digit (0–9). The
            // Substring below drops the three characters of "{n}".
            index = int.Parse(path[eo + 1].ToString());
            path = path.Substring(eo + 3);
            node = node.FindChild(p2);
            if (!node) return null;
            node = node.GetChild(index);
            if (!node) return null;
            eo = path.IndexOf('{');
        }
        // A path used up entirely by the steps above returns the node it reached, but null if that
        // is still Root itself.
        if (string.IsNullOrEmpty(path))
        {
            return node == GuideMgr.Instance.Root ? null : node;
        }

        // BuildIcon_[109]
        if (path.Contains("BuildIcon_["))
        {
            LogUtil.Debug("input path {0}", path);
            // Replaces each "BuildIcon_[t]" with "BuildIcon_" plus the LandID of the highest-level
            // building of type t. If no such building exists, the text is left unchanged, so the
            // lookup below normally fails.
            Regex regex = new Regex(@"BuildIcon_\[(\d+)\]");
            if (regex.IsMatch(path))
            {
                path = regex.Replace(path, me => {
                    string origin = me.Groups[0].Value;
                    var bType = (BuildingType)int.Parse(me.Groups[1].Value);
                    CityBuildInfo buildInfo = DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(bType);
                    if (buildInfo == null)
                    {
                        return origin;
                    }

                    return "BuildIcon_" + buildInfo.LandID;
                });
            }

            LogUtil.Debug("output path {0}", path);
        }

        // try get node
        Transform temp2 = node.FindChild(path);
        // A node whose direct parent is inactive counts as not found, which keeps the polling loop
        // waiting. activeSelf checks only that parent, not ancestors further up.
        if (temp2 == null || temp2.parent == null || !temp2.parent.gameObject.activeSelf)
        {
            return null;
        }

        return node.FindChild(path);
    }

    /// <summary>
    /// 设置方向
    /// </summary>
    protected virtual void SetArrowDirect()
    {
        // Reads arrow_direction, shows the arrow sprite one depth above the highlight, and turns
        // on the highlight's own sprite. Direction 0 mirrors the arrow by negating its x scale and
        // its tween's from and to x. The flip is relative, so each call with direction 0 reverses
        // the previous state; SetHighBox and HideHighbox each call this once.
        int dircetion = int.Parse(ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["arrow_direction"]);
        Transform Sprite = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite");
        UISprite sprite = Sprite.GetComponent<UISprite>();
        if (sprite)
        {
            sprite.MakePixelPerfect();
        }
        Sprite.gameObject.SetActive(true);
        Sprite.parent.GetComponent<UISprite>().enabled = true;
        Sprite.GetComponent<UIWidget>().depth = GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().depth + 1;
        if (dircetion == 0)
        {
            Vector3 _scale = Sprite.transform.localScale;
            _scale.x = _scale.x * -1;
            Sprite.transform.localScale = _scale;

            Vector3 v31 = Sprite.GetComponent<TweenPosition>().from;
            v31.x = v31.x * -1;
            Sprite.GetComponent<TweenPosition>().from = v31;

            Vector3 v32 = Sprite.GetComponent<TweenPosition>().to;
            v32.x = v32.x * -1;
            Sprite.GetComponent<TweenPosition>().to = v32;
        }
    }

    /// <summary>
    /// 隐藏高亮框
    /// </summary>
    protected void HideHighbox()
    {
        // Returns the shared highlight copy to GuideRoot at the origin and deactivates it. The
        // scale is reset to 1, or 1.5 for magic-card paths.
        if (GuideMgr.Instance.HighBoxCopy != null)
        {
            GuideMgr.Instance.HighBoxCopy.transform.parent = GuideMgr.Instance.GuideRoot.transform;
            GuideMgr.Instance.HighBoxCopy.transform.localPosition = Vector3.zero;
            // 魔法卡局特殊处理scale
            var scale = 1f;
            if (m_click_region.StartsWith("UIMagicPlay/myCard"))
            {
                scale = 1.5f;
            }

            GuideMgr.Instance.HighBoxCopy.transform.localScale = Vector3.one * scale;
            GuideMgr.Instance.HighBoxCopy.SetActive(false);
        }

        // Both child sprites are hidden here, but SetArrowDirect at the end turns "Sprite" back on
        // inside the now-inactive copy.
        Transform s6 = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite");
        Transform s7 = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
        if (s6)
        {
            s6.gameObject.SetActive(false);
        }

        if (s7)
        {
            s7.gameObject.SetActive(false);
        }
        SetArrowDirect();
        m_offsets = 0;
    }

    /// <summary>
    /// 设置高亮框
    /// </summary>
    protected void SetHighBox(int width, int height, Vector3 offset)
    {
        // The highlight prefab is instantiated once and reused across steps. Parenting it to the
        // current control makes it follow that control.
        if (GuideMgr.Instance.HighBoxCopy == null)
        {
            GuideMgr.Instance.HighBoxCopy = GuideMgr.Instance.HighBox.InstantiateObj();
        }

        UIWidget uw = GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>();
        if (uw == null)
        {
            Log.ETag("guide", "SetHighBox the widget is null");
            return;
        }

        if (GuideMgr.Instance.CurrentUIwidget == null)
        {
            Log.ETag("guide", "SetHighBox GuideMgr.Instance.CurrentUIwidget is null");
            return;
        }
        // Magic-card paths scale the box to 1.5 and building icons in the scene tag to 0.5. The
        // size gets fillupValue added, so a config of 120|80 gives a 160×120 box.
        GuideMgr.Instance.HighBoxCopy.name = "HighBox";
        GuideMgr.Instance.HighBoxCopy.parent = GuideMgr.Instance.CurrentUIwidget;
        GuideMgr.Instance.HighBoxCopy.localPosition = offset;
        // 魔法卡局特殊处理scale
        var scale = 1f;
        if (m_click_region.StartsWith("UIMagicPlay/myCard"))
        {
            scale = 1.5f;
        }
        else if (m_click_region.StartsWith("../SceneTag/CityLvTag/BuildIcon_"))
        {
            scale = 0.5f;
        }

        GuideMgr.Instance.HighBoxCopy.localScale = Vector3.one * scale;
        GuideMgr.Instance.HighBoxCopy.localRotation = Quaternion.identity;
        GuideMgr.Instance.HighBoxCopy.SetActive(true);
        GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().width = width + fillupValue;
        GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().height = height + fillupValue;
        Transform s6 = GuideMgr.Instance.HighBoxCopy.FindChild("Sprite");
        Transform s7 = GuideMgr.Instance.HighBoxCopy.FindChild("Sprite2");
        if (s6)
        {
            s6.SetActive(false);
        }

        if (s7)
        {
            s7.SetActive(false);
        }

        // 设置文本
        string strTips = ConfigMgr.Instance.getValue(ack, "tips", "player_guide");
        if (!string.IsNullOrEmpty(strTips))
        {
            // The tips value is split on ':' or '|' into type, text and an optional x and y. Types
            // 1–6 pick one of the Kuang labels with a default position, and any other type shows
            // nothing. With four parts the position is overridden, e.g. "5:key:10:-80" puts the
            // bottom label at (10,-80) instead of (0,-100).
            char[] separator = { ':', '|' };
            string[] strTipsArray = strTips.Split(separator);
            int type = int.Parse(strTipsArray[0]);
            string text = strTipsArray[1];
            UILabel tipsAny = null;
            switch (type)
            {
                case 1:
                    // 右上角
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/topRight").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, 50);
                    break;
                case 2:
                    // 右下角
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/bottomRight").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, -54);
                    break;
                case 3:
                    // 左上角
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/topLeft").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, 50);
                    break;
                case 4:
                    // 左下角
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/bottomLeft").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, -54);
                    break;
                case 5:
                    // 下方
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/bottom").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, -100);
                    break;
                case 6:
                    // 上方
                    tipsAny = GuideMgr.Instance.HighBoxCopy.FindChild("Kuang/top").GetComponent<UILabel>();
                    tipsAny.transform.localPosition = new Vector3(0, 100);
                    break;
            }

            if (tipsAny)
            {
                tipsAny.text = I18N.T(text);
                tipsAny.gameObject.SetActive(true);
                if (strTipsArray.Length == 4)
                {
                    tipsAny.transform.localPosition = new Vector3(int.Parse(strTipsArray[2]), int.Parse(strTipsArray[3]));
                }
            }
        }

        SetArrowDirect();
        m_offsets = 0;
    }

    /// <summary>
    /// 刷新当前的UIWidget显示
    /// </summary>
    protected void UpdateCurrentUIwidgetShow()
    {
        // Toggling off and then on forces OnDisable and OnEnable, so components redraw after a
        // parent or layer change. The original active state is then restored, so an inactive
        // control ends inactive.
        bool s = GuideMgr.Instance.CurrentUIwidget.gameObject.activeSelf;
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(false);
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(true);
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(s);
    }

    /// <summary>
    /// 是否显示Sprite_mask
    /// </summary>
    protected void IsShowSprite_mask(bool bo)
    {
        LogUtil.Debug("IsShowSprite_mask bo {0}", bo);
        // Showing the mask also destroys any extra main-UI mask. Alpha is 1 for most steps; the
        // training button uses 100/255, about 0.39, so the screen behind stays partly visible.
        Sprite_mask.SetActive(bo);
        if (bo)
        {
            // 销毁主界面的蒙版
            DestroyMainUiMask();

            string alpha = null;
            if (m_click_region == "UITraining/Mid/Training/ResInfo/Btn_Train")
            {
                alpha = "100";
            }

            UISprite mask = Sprite_mask.GetComponent<UISprite>();
            if (string.IsNullOrEmpty(alpha))
            {
                mask.color = mask.color.SetAlpha(1f);
            }
            else
            {
                mask.color = mask.color.SetAlpha(int.Parse(alpha) / 255f);
            }

            Sprite_mask.transform.localPosition = Vector3.zero;
        }
    }

    private void DestroyMainUiMask()
    {
        if (_mask)
        {
            _mask.DestroyImmediateObj();
        }
    }

    /// <summary>
    /// Mask object built by ShowMainUiMask; DestroyMainUiMask only acts while it exists.
    /// </summary>
    private Transform _mask;

    /// <summary>
    /// Adds a 1000×2000 widget with a matching BoxCollider at depth 3000 under the main menu page.
    /// It returns early, and logs, if the page or its GameObject is missing.
    /// </summary>
    private void ShowMainUiMask()
    {
        UIData page = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
        if (page == null)
        {
            Log.ETag("ui", "the UI_MainMenu not exists");
            return;
        }

        if (page.UIGo == null)
        {
            Log.ETag("ui", "UI_MainMenu Go is null");
            return;
        }

        GameObject go = new GameObject("_Mask");
        _mask = go.transform;
        UIUsefulTool.SetGridChild(go.transform, page.UIGo.transform, true);

        UIWidget widget = go.AddComponent<UIWidget>();
        widget.width = 1000;
        widget.height = 2000;
        widget.depth = 3000;
        BoxCollider boxcollider = go.AddComponent<BoxCollider>();
        boxcollider.size = new Vector3(1000, 2000);
    }

    /// <summary>
    /// 销毁当前UI控件点击事件
    /// </summary>
    protected virtual void DisposeCurrentUIEvent(Transform CurrentClic)
    {
        // Reverses AddCurrentUIEvent by dividing the collider's x and y by 100 and removing the
        // handler. A null target does nothing.
        if (CurrentClic == null)
        {
            return;
        }

        BoxCollider collider = CurrentClic.GetComponent<BoxCollider>();
        if (collider)
        {
            Vector3 scale = collider.size;
            Vector3 temp = new Vector3(scale.x / 100f, collider.size.y / 100f);
            collider.size = temp;
        }
        UIEventListener.Get(CurrentClic).onClick -= GuideMgr.Instance.CurrentEventUIFunc;
    }

    #endregion

    #region 引导类的公共接口

    /// <summary>
    /// Exits without starting if the step has no config row. UpdateBtnPositionY is unsubscribed and
    /// then subscribed, so it stays registered once. highlight_size is expected as "width|height",
    /// and the offset starts at 0.
    /// </summary>
    public override void StartGuide()
    {
        Log.I("guide", "OpenGuide 引导类型为：UI控件：{0}", ack);
       

        var dic_temp = ConfigMgr.Instance.getLine(ack, "player_guide");
        if (dic_temp == null)
        {
            Log.ETag("cfg", "cant found the data id {0}", ack);
            return;
        }
        EventSysteam.OnUpdateBtnPositionY -= UpdateBtnPositionY;
        EventSysteam.OnUpdateBtnPositionY += UpdateBtnPositionY;
        string highlight_size = dic_temp["highlight_size"];
        string[] size = SplitStr(highlight_size, '|');
        int offsets = 0;

        StartUIwidgetGuide(dic_temp["click_region"],
            int.Parse(size[0]),
            int.Parse(size[1]),
            offsets);
       
    }

    public override void CompleteGuide()
    {
        // Hides the six tip labels. Any exception from a missing copy or label is swallowed so
        // that completion continues.
        try
        {
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/topRight").gameObject.SetActive(false);
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/bottomRight").gameObject.SetActive(false);
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/topLeft").gameObject.SetActive(false);
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/bottomLeft").gameObject.SetActive(false);
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/bottom").gameObject.SetActive(false);
            GuideMgr.Instance.HighBoxCopy.transform.FindChild("Kuang/top").gameObject.SetActive(false);
        }
        catch
        {
        }
        EventSysteam.OnUpdateBtnPositionY -= UpdateBtnPositionY;

        // Skip-listed steps hide GuideRoot and the city mask, and shrink the collider back unless
        // the click type is 7, matching what UIwidgetTryGet did for them.
        if (GuideConstants.Skips.Contains(ack))
        {
            // Hide GuideRoot GameObject
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);

            // Hide GuideCityMask
            GuideMgr.Instance.GuideCityMask.SetActive(false);
            int tp = int.Parse(ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["click_type"]);
            if (tp != 7)
            {
                GuideMgr.Instance.SmallerCollider(GuideMgr.Instance.CurrentUIwidget);
            }
        }
        
        Log.I("guide", "CompleteRechange 点击类型为:UI控件");
        // With no saved parent there is nowhere to restore the control to, so it is destroyed and
        // the reference cleared.
        if (GuideMgr.Instance.CurrentUIwidgetParent == null && GuideMgr.Instance.CurrentUIwidget != null)
        {
            Log.I("guide", "CompleteRechange 父节点为空，直接销毁当前控件");
            if (GuideMgr.Instance.CurrentUIwidget != null)
            {
                GuideMgr.Instance.CurrentUIwidget.DestroyObj();
            }

            GuideMgr.Instance.CurrentUIwidget = null;
        }

        if (GuideMgr.Instance.CurrentUIwidget != null)
        {
            Log.DTag("guide", "将当前控件还原到之前的父节点上");
            // The world position is captured before reparenting and reapplied after, so the
            // control does not jump when it returns to its old parent.
            Vector3 temp_P = GuideMgr.Instance.CurrentUIwidget.position;
            GuideMgr.Instance.CurrentUIwidget.parent = GuideMgr.Instance.CurrentUIwidgetParent;
            GuideMgr.Instance.CurrentUIwidget.position = temp_P;
            GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer((int)GuideMgr.GuideLayer.UI);
            UpdateCurrentUIwidgetShow();
            DestroyMainUiMask();

            // 隐藏蒙板
            IsShowSprite_mask(false);
            // 隐藏高亮框
            HideHighbox();

            if (ack == 480)
            {
                UIMgr.Instance.Close(EUIPage.UI_Use_Item_Response);
            }

            if (ack == 540)
            {
                UIMgr.Instance.Close(EUIPage.UI_Empty);
            }

            // The handler is removed from main_bg for this guide ID, matching where UIwidgetTryGet
            // added it.
            if (GuideMgr.Instance.CurrentGuideID == 620)
            {
                DisposeCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.FindChild("main_bg"));
            }
            else
            {
                DisposeCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget);
            }
            // Clearing Temp_CurrentUIwidget lets the next step's coroutine pass its early-exit
            // check and search again.
            GuideMgr.Instance.Temp_CurrentUIwidget = null;
            GuideMgr.Instance.CurrentUIwidget = null;
        }
        else
        {
            Log.W("_guiderId:{0}", ack);
            Log.I("guide", "CompleteRechange 当前控件竟然为空？");
        }

        // For these two guide IDs, if guiding is still active, dispatches AutoBruit with false.
        // For 640 it also raises the wait-complete event with Resp and 5.
        if (GuideMgr.Instance.CurrentGuideID == 160 || GuideMgr.Instance.CurrentGuideID == 640)
        {
            if (GuideMgr.Instance.IsGuideing)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventTypeEnum.AutoBruit, false));

                if (GuideMgr.Instance.CurrentGuideID == 640)
                {
                    EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 5);
                }
            }
        }
    }

    /// <summary>
    /// Moves the control to its original parent's world y while keeping its own x and z. It runs
    /// while a step is active and is unsubscribed in CompleteGuide.
    /// </summary>
    void UpdateBtnPositionY()
    {
        if (GuideMgr.Instance.CurrentUIwidget && GuideMgr.Instance.CurrentUIwidgetParent)
        {
            Vector3 temp_P = GuideMgr.Instance.CurrentUIwidget.transform.position;
            GuideMgr.Instance.CurrentUIwidget.transform.position = new Vector3(temp_P.x, GuideMgr.Instance.CurrentUIwidgetParent.position.y, temp_P.z);
        }
    }
    #endregion
}
