/*
 * One row of the reserve-service list, with its labels and sprite wired in the inspector. Start
 * sets the consume title and hooks the fire button under Line2 to open the firing popup with this
 * item. A fire-army event whose config_id matches this row's ArmId refreshes the count label.
 */
using UnityEngine;
using proto.new_message;
//属性：征召条目（kuang)
public class reserveService_Item : MonoBehaviour
{
    public UISprite Icon;
    public UILabel ForceTypeName;
    public UILabel DefTypeTitle;
    public UILabel consumeTitle;
    public UILabel CountLable;
    public UILabel consumeShow;
    public UILabel reserveServiceShow;
    public GameObject Line1;
    public GameObject Line2;
    internal army_num_info Info;
    public int cityID;
    private Transform btnFire;
	public int ArmId;
    public int Type;
    // Use this for initialization
    protected void Start()
    {
        consumeTitle.text = I18N.T("resources_info_3");
        btnFire = this.Line2.transform.FindChild("Btn_fire");
        // Btn_fire is looked up under Line2; if it is missing, the lookup yields null before the
        // click handler is attached.
        UIEventListener.Get(btnFire).onClick = ClickFire;
    }

    private void ClickFire() {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Firing_Troops_POP,this);
    }

    protected void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the static event stops calling
        // destroyed rows.
        EventSysteam.OnFireArmy += OnFireArmy;
    }

    private void OnFireArmy(proto.new_message.s2c_create_fire_army_trap_response resp)
    {
        // Only responses for this row's army config are handled, and the count is reread from the
        // castle's stored army info rather than taken from the response.
        if (ArmId == resp.config_id)
        {
            UserCastleInfo mCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(this.cityID);
            if (mCastleInfo != null)
            {
                army_num_info tmpArmy_Info = mCastleInfo.ReserveServiceData.CastleArmyInfoDic.army_InfoGroup.Find(item => item.config_id == ArmId);
                if (tmpArmy_Info != null)
                {
                    // The N0 format adds group separators and no decimals, so 12345 shows as
                    // 12,345 in a culture that groups with commas.
                    CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_28"), tmpArmy_Info.normal_count);
                }
            }
        }
    }

    protected void OnDestroy()
    {
        EventSysteam.OnFireArmy -= OnFireArmy;
    }
}
