/*
 * Shows an alliance hero event in the scene. Init takes the event data, turns a JSON-wrapped
 * alliance name into plain text, and rebuilds a face icon and a name label anchored to child
 * points of the object. OnLateUpdate rescales both tips each frame. A click on the object or on
 * the face opens the reward page with the stored data, and ShowUi does nothing until Init has
 * stored data.
 */
using proto.new_message;
using UnityEngine;

public class AllianceHeroObj : SceneObj
{
    public AllianceHeroObj(Transform trans, int id) : base(trans, id)
    {
        if (trans)
        {
            // Either child may be missing; InitFace and InitName then fall back to the object's
            // own transform.
            _tip = trans.FindChild("tipPoint");
            _tip2 = trans.FindChild("tipLabelPoint");
        }
        Hide();
    }
    private HeroPlayerFaceTip _groupFace;
    private LabelTip _groupName;
    private readonly Transform _tip;
    private readonly Transform _tip2;
    private AllyEventData _data;
    public void Init(AllyEventData data)
    {
        if (data == null)
        {
            Log.ETag("ui", "data is null");
            return;
        }
        _data = data;
        // _data is already stored at this point, so an empty name still lets a click open the
        // reward page, but no face or name tip is created.
        if (string.IsNullOrEmpty(data.ally_name))
        {
            Log.ETag("ui", "data.allyname is empty");
            return;
        }
        var js = new JsonTool(data.ally_name);
        if (js.GetIsNew())
        {
            //  新增：为了兼容老版本军团名称
            var allyName = js.GetJsonValue("name");
            if (allyName != null)
                _data.ally_name = allyName.ToString();
            else
            {
                // data and _data are the same object here, so the cleared name is also what the
                // reward page receives.
                data.ally_name = string.Empty;
                Log.E("AllyEventData.ally_name is null");
            }
        }
        if (_groupFace != null)
            _groupFace.Dispose();
        // For example hero_pos 3 gives the icon name Hero_Icon_G_03; any earlier face and label
        // are disposed first so a repeated Init leaves no old tips behind.
        _groupFace = new HeroPlayerFaceTip("Hero_Icon_G_0" + _data.hero_pos);
        if (_groupName != null)
            _groupName.Dispose();
        _groupName = new LabelTip(string.Format("【{0}】", _data.ally_name), string.Format(I18N.T("random_event_hero_03"), string.Empty));
        Init();
    }



    public override void Dispose()
    {
        base.Dispose();
        if (_groupFace != null)
            _groupFace.Dispose();
        if (_groupName != null)
            _groupName.Dispose();
        _groupFace = null;
        _groupName = null;
    }

    private void Init()
    {
        InitFace();
        InitName();
    }

    private void InitFace()
    {
        // this is passed as the click argument so that clicking the face calls back into ShowUi.
        if (_groupFace != null)
            _groupFace.ShowTips(_tip == null ? Trans : _tip, null, true, this);
        else
            Log.ETag("alliancehero", "_groupFace is null");
    }

    private void InitName()
    {
        if (_groupName != null)
            _groupName.ShowTips(_tip2 == null ? Trans : _tip2, new Vector3(-2, 4, -5), false);
        else
            Log.ETag("alliancehero", "_groupName is null");
    }

    protected override bool ObjClicked()
    {
        ShowUi();
        return true;
    }

    public void ShowUi()
    {
        if (_data != null)
            UIMgr.Instance.OpenWithObj(EUIPage.Ui_AllianceHero_Reward, _data);
    }

    protected override void OnLateUpdate()
    {
        if (_groupFace != null)
            _groupFace.Update();
        if (_groupName != null)
            _groupName.Update();

    }

}
