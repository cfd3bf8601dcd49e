/*
 * A static event hub for the whole game: code anywhere raises a notification through a Raise…, Up…
 * or similarly named method, and every object that has added a handler with += is called back
 * synchronously, in the order the handlers were added, on the raiser's thread. Most entries are a
 * trio of delegate type, event and raising method; the method checks the event for null and then
 * invokes it, so raising with no subscribers does nothing. Since the events are static, each
 * subscribed handler keeps its target object referenced until it is removed with -=. Escape
 * handling differs: when nobody handles it, it falls back to behaviour that depends on the current
 * scene. The build-wait event also differs, because it returns a bool to its caller.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Being static, the class holds a single subscriber list per event for as long as the type is
/// loaded. Nothing in it clears those lists, so handlers stay registered across screens until they
/// unsubscribe.
/// </summary>
public static class EventSysteam
{
    public delegate void UnIntegerHandler(int unInteger);
    /// <summary>
    /// Each subscriber receives the task id given to RaiseOnGetTaskReward, unchanged.
    /// </summary>
    public static event UIntegerHandler OnGetTaskReward;
    public static void RaiseOnGetTaskReward(int taskid)
    {
        // This null check is what turns raising with no listeners into a no-op, because invoking a
        // null delegate throws NullReferenceException. Each raising method in this class uses the
        // same guard before it invokes.
        if (OnGetTaskReward != null)
        {
            // Invocation is synchronous and multicast. All handlers run before this method
            // returns. If one handler throws, the handlers after it are skipped and the exception
            // reaches whoever called the Raise method.
            OnGetTaskReward(taskid);
        }
    }

    /// <summary>
    /// Nothing is passed with this event, so handlers must read the current task counts themselves.
    /// </summary>
    public static event VoidHandler OnFinishedTaskCountChanged;
    public static void RaiseFinishedTaskCountChanged()
    {
        if (OnFinishedTaskCountChanged != null)
        {
            OnFinishedTaskCountChanged();
        }
    }

    public static event VoidHandler OnBriefDataChanged;
    public static void RaiseBriefDataChanged()
    {
        if (OnBriefDataChanged != null)
        {
            OnBriefDataChanged();
        }
    }

    public static event VoidHandler OnVipTimeChanged;
    public static void RaiseVipTimeChanged()
    {
        if (OnVipTimeChanged != null)
        {
            OnVipTimeChanged();
        }
    }

    /// <summary>
    /// A single event covers both leaving and joining an alliance, so a handler cannot tell from
    /// the call which one happened and has to look at alliance state.
    /// </summary>
    public static event VoidHandler OnLeaveOrJoinAlliance;
    public static void RaiseLeaveOrJoinAlliance()
    {
        if (OnLeaveOrJoinAlliance != null)
        {
            OnLeaveOrJoinAlliance();
        }
    }

    /// <summary>
    /// Parameterless, like the other VoidHandler events here, so subscribers re-read mail data
    /// after they are notified.
    /// </summary>
    public static event VoidHandler OnMailPropertyChanged;
    public static void RaiseMailPropertyChanged()
    {
        if (OnMailPropertyChanged != null)
        {
            OnMailPropertyChanged();
        }
    }

    public static event VoidHandler OnAfterMySctical;
    public static void RaiseAfterMySctical()
    {
        if (OnAfterMySctical != null)
        {
            OnAfterMySctical();
        }
    }

    public delegate void MarchStartAttackHandle(marchinfo minfo);
    public static event MarchStartAttackHandle MarchStartAttack;
    /// <summary>
    /// Handlers receive the same marchinfo argument that was passed to this method, with nothing
    /// copied or checked here. A null minfo is forwarded as null.
    /// </summary>
    public static void RaiseMarchStartAttack(marchinfo minfo)
    {
        if (MarchStartAttack != null)
        {
            MarchStartAttack(minfo);
        }
    }

    public delegate void DestroyEffOnTargetHandle(Vector3 AttackTarget);
    /// <summary>
    /// The only key sent to handlers is the world position of the attack target. Subscribers have
    /// to pick the effect from that Vector3 alone.
    /// </summary>
    public static event DestroyEffOnTargetHandle DestroyEffOnTarget;
    public static void RaiseDestroyEffOnTarget(Vector3 AttackTarget)
    {
        if (DestroyEffOnTarget != null)
        {
            DestroyEffOnTarget(AttackTarget);
        }
    }

    public delegate void HeroHeadIconOnClickHandle(int heroID);
    public static event HeroHeadIconOnClickHandle HeroHeadIconOnClick;
    public static void RaiseHeroHeadIconOnClick(int heroID)
    {
        if (HeroHeadIconOnClick != null)
        {
            HeroHeadIconOnClick(heroID);
        }
    }

    public delegate void CloseHeroReNameUIHandle();
    public static event CloseHeroReNameUIHandle CloseHeroReNameUI;

    /// <summary>
    /// Parameterless close request. Every subscriber runs, so more than one rename panel can react
    /// to the same call.
    /// </summary>
    public static void RaiseCloseHeroReNameUI()
    {
        if (CloseHeroReNameUI != null)
        {
            CloseHeroReNameUI();
        }
    }

    //英雄装备显示
    public delegate void NotifyHeroEquipShowHandle(int heroId);
    /// <summary>
    /// The names cross over. GetHeroEquipList is the int-taking event, and RaiseNotifyHeroEquipList
    /// raises it. OnGetHeroEquipList is the parameterless event, and RaiseGetHeroEquipList raises
    /// it.
    /// </summary>
    public static event NotifyHeroEquipShowHandle GetHeroEquipList;
    public delegate void GetHeroEquipListHandle();
    public static event GetHeroEquipListHandle OnGetHeroEquipList;

    /// <summary>
    /// Forwards heroId to the GetHeroEquipList subscribers only. The OnGetHeroEquipList list is not
    /// touched by this method.
    /// </summary>
    public static void RaiseNotifyHeroEquipList(int heroId)
    {
        if (GetHeroEquipList != null)
        {
            GetHeroEquipList(heroId);
        }
    }

    public static void RaiseGetHeroEquipList()
    {
        if (OnGetHeroEquipList != null)
        {
            OnGetHeroEquipList();
        }
    }

    public delegate void HeroEquipPartHandle(EquipItem equipitme);
    /// <summary>
    /// Subscribers receive the EquipItem passed to RaiseHeroEquipPart as it stands, so a null
    /// equipitme reaches them as null.
    /// </summary>
    public static event HeroEquipPartHandle OnHeroEquipPartClick;

    public static void RaiseHeroEquipPart(EquipItem equipitme)
    {
        if (OnHeroEquipPartClick != null)
        {
            OnHeroEquipPartClick(equipitme);
        }
    }

    /// <summary>
    /// 通知普通UI隐藏
    /// </summary>
    public delegate void NotifySecondUIPosHandle(GameObject SecondUI,bool IsShow);
    /// <summary>
    /// Carries both the panel object and a visibility flag, so one event serves both the show and
    /// the hide direction. Handlers branch on IsShow.
    /// </summary>
    public static event NotifySecondUIPosHandle NotifySecondUI;

    public static void RaiseNotifySecondUI(GameObject SecondUI,bool IsShow)
    {
        if (NotifySecondUI != null)
        {
            NotifySecondUI(SecondUI, IsShow);
        }
    }

    //道具改变
    public delegate void NotifyItemUpdataHandle(int ItemID, int CurCount);
    /// <summary>
    /// NotifyItemUpdata, NotifyItemUpdata2 and NotifyItem are three independent subscriber lists.
    /// Raising one does not reach the others, so a change that every listener should see has to be
    /// raised on each of them.
    /// </summary>
    public static event NotifyItemUpdataHandle NotifyItemUpdata;

    public static void RaiseNotifyItemUpdata(int ItemID, int CurCount)
    {
        if (NotifyItemUpdata != null)
        {
            // Item id and count are forwarded in that order, without being validated.
            NotifyItemUpdata(ItemID, CurCount);
        }
    }

    //神器
    public delegate void NotifyMycticalItemUpdataHandle(int ItemID, int Curexp, int lv);
    public static event NotifyMycticalItemUpdataHandle ChangeButton;

    /// <summary>
    /// Despite its name, this method raises the ChangeButton event. It passes item id, current
    /// experience and level, in that order.
    /// </summary>
    public static void RaiseNotifyMycticalItemUpdata(int ItemID, int Curexp, int lv)
    {
        if (ChangeButton != null)
        {
            ChangeButton(ItemID, Curexp, lv);
        }
    }

    public delegate void NotifyItemUpdataHandle2(int ItemID, int CurCount);
    public static event NotifyItemUpdataHandle2 NotifyItemUpdata2;

    /// <summary>
    /// Same signature as NotifyItemUpdata, but it has its own list, so only handlers added to
    /// NotifyItemUpdata2 are called.
    /// </summary>
    public static void RaiseNotifyItemUpdata2(int ItemID, int CurCount)
    {
        if (NotifyItemUpdata2 != null)
        {
            NotifyItemUpdata2(ItemID, CurCount);
        }
    }

    public delegate void NotifyUpdataItem();
    public static event NotifyUpdataItem NotifyItem;

    /// <summary>
    /// This parameterless overload raises NotifyItem, not NotifyItemUpdata. The compiler chooses it
    /// only for a call with no arguments.
    /// </summary>
    public static void RaiseNotifyItemUpdata()
    {
        if (NotifyItem != null)
        {
            NotifyItem();
        }
    }

    public delegate void UpdateUserGoldHandle(int gold);
    public static event UpdateUserGoldHandle UpdateUserGold;

    /// <summary>
    /// The gold value is passed straight through. Subscribers get whatever number the raiser
    /// supplies.
    /// </summary>
    public static void RaiseUpdateUserGold(int gold)
    {
        if (UpdateUserGold != null)
        {
            UpdateUserGold(gold);
        }
    }

    public delegate void CancelHeroSelectHandle();
    public static event CancelHeroSelectHandle CancelHeroSelect;

    /// <summary>
    /// Despite the Handle suffix, this is the raiser for the CancelHeroSelect event.
    /// </summary>
    public static void RaiseCancelHeroSelectHandle()
    {
        if (CancelHeroSelect != null)
        {
            CancelHeroSelect();
        }
    }

    public delegate void SetJobSuccessHandle(int heroID);
    public static event SetJobSuccessHandle SetJobSuccess;

    public static void RaiseSetJobSuccess(int heroID)
    {
        if (SetJobSuccess != null)
        {
            SetJobSuccess(heroID);
        }
    }

    public delegate void LastTriggerLeaveHandle(int mark);
    public static event LastTriggerLeaveHandle LastTriggerLeave;

    public static void RaiseLastTriggerLeave(int mark)
    {
        if (LastTriggerLeave != null)
        {
            LastTriggerLeave(mark);
        }
    }

    /// <summary>
    /// The server operation type is forwarded so that each subscriber can decide which army-info
    /// responses it reacts to.
    /// </summary>
    public delegate void ArmyInfo_ResponseHandle(proto.new_message.internal_operate_type currentType);
    public static event ArmyInfo_ResponseHandle ArmyInfo_Response;

    /// <summary>
    /// No filtering happens here; every subscriber is called for every currentType.
    /// </summary>
    public static void RaiseArmyInfo_Response(proto.new_message.internal_operate_type currentType)
    {
        if (ArmyInfo_Response != null)
        {
            ArmyInfo_Response(currentType);
        }
    }

    /// <summary>
    /// The HeroInfo that handlers receive is the same reference the raiser passed in.
    /// </summary>
    public delegate void HeroChangeCommon_HeroSelectHandle(proto.new_message.HeroInfo my_HeroInfo);
    public static event HeroChangeCommon_HeroSelectHandle HeroChangeCommon_HeroSelect;

    public static void Raise_HeroChangeCommon_HeroSelect(proto.new_message.HeroInfo my_HeroInfo)
    {
        if (HeroChangeCommon_HeroSelect != null)
        {
            HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
    }

    //要召唤的UI
    public delegate void callupUIButtonOnclick_Handle();
    public static event callupUIButtonOnclick_Handle callupUIButtonOnclick;

    /// <summary>
    /// Each step of the summon flow has its own parameterless event, so a listener subscribes only
    /// to the stages it cares about.
    /// </summary>
    public static void Raise_callupUIButtonOnclick()
    {
        if (callupUIButtonOnclick != null)
        {
            callupUIButtonOnclick();
        }
    }

    //开始召唤按钮被按下
    public delegate void Start_callupButtonOnclick_Handle();
    public static event Start_callupButtonOnclick_Handle Start_callupButtonOnclick;

    public static void Raise_Start_callupButtonOnclick()
    {
        if (Start_callupButtonOnclick != null)
        {
            Start_callupButtonOnclick();
        }
    }

    //请求召唤返回事件
    public delegate void callup_response_Handle();
    public static event callup_response_Handle callup_response;

    public static void Raise_callup_response()
    {
        if (callup_response != null)
        {
            callup_response();
        }
    }

    //请求召唤完成时间事件
    public delegate void callup_complete_Handle();
    public static event callup_complete_Handle callup_complete;

    public static void Raise_callup_complete()
    {
        if (callup_complete != null)
        {
            callup_complete();
        }
    }

    //更新资源UI事件
    public delegate void UpdataRsUI_Handle();
    public static event UpdataRsUI_Handle UpdataRsUI;

    public static void Raise_UpdataRsUI()
    {
        if (UpdataRsUI != null)
        {
            UpdataRsUI();
        }
    }

    //关闭镜头跟随
    public delegate void CloseCameraFollow_Handle();
    public static event CloseCameraFollow_Handle CloseCameraFollow;
    public static void Raise_CloseCameraFollow()
    {
        if (CloseCameraFollow != null)
        {
            CloseCameraFollow();
        }
    }

    //士兵训练完成
    public delegate void TrainingComplete_Handle(int configID);
    public static event TrainingComplete_Handle TrainingComplete;
    /// <summary>
    /// configID is forwarded as is, so subscribers match it against their own training entries.
    /// </summary>
    public static void Raise_TrainingComplete(int configID)
    {
        if (TrainingComplete != null)
        {
            TrainingComplete(configID);
        }
    }

    //设施关闭
    public delegate void Touchfloor_Handle(int LandID);
    public static event Touchfloor_Handle Touchfloor;
    /// <summary>
    /// The land id is the only information handlers receive about which facility is involved.
    /// </summary>
    public static void Raise_Touchfloor(int LandID)
    {
        if (Touchfloor != null)
        {
            Touchfloor(LandID);
        }
    }

    /// <summary>
    /// Both the previous and the new value go to handlers, so they can work out the change without
    /// keeping a copy of their own. For example, old 100 and newValue 160 give a difference of 60.
    /// </summary>
    public delegate void AdvanceTimeChangedHandler(long old, long newValue);
    public static event AdvanceTimeChangedHandler OnAdvanceTimeChanged;
    public static void RaiseAdvanceTimeChanged(long old, long newValue)
    {
        if (OnAdvanceTimeChanged != null)
        {
            OnAdvanceTimeChanged(old, newValue);
        }
    }

    //开始引导
    public delegate void StartGuide_Handle();
    public static event StartGuide_Handle StartGuide;
    /// <summary>
    /// A bare start signal. The guide step itself goes through GuideDramaStep, and stopping goes
    /// through OnStopGuide, which has its own list.
    /// </summary>
    public static void Raise_StartGuide()
    {
        if (StartGuide != null)
        {
            StartGuide();
        }
    }

    //改名
    public delegate void Open_ReName_Handle();
    public static event Open_ReName_Handle Open_ReName;
    public static void Raise_Open_ReName()
    {
        if (Open_ReName != null)
        {
            Open_ReName();
        }
    }

    //开始城市UI改名
    public delegate void Open_CityReName_Handle(string cityName, int cityID);
    /// <summary>
    /// Raise_CityOpen_CityReName is the method that raises this event. It passes the current city
    /// name first and then the city id.
    /// </summary>
    public static event Open_CityReName_Handle Open_CityReName;
    public static void Raise_CityOpen_CityReName(string cityName, int cityID)
    {
        if (Open_CityReName != null)
        {
            Open_CityReName(cityName, cityID);
        }
    }

    //修改头像
    public delegate void Open_ChangeFace_Handle(int faceID);
    public static event Open_ChangeFace_Handle ChangeFace;
    /// <summary>
    /// Raise_Change_Face raises the ChangeFace event with the chosen face id.
    /// </summary>
    public static void Raise_Change_Face(int faceID)
    {
        if (ChangeFace != null)
        {
            ChangeFace(faceID);
        }
    }

    //属性修改返回
    public delegate void AttributeNotify_Rename_Handle(int type, int CityID, string NewName);
    /// <summary>
    /// This class attaches no meaning to type. It is forwarded together with the city id and the
    /// new name, in that order.
    /// </summary>
    public static event AttributeNotify_Rename_Handle AttributeNotify_Rename;

    public static void Raise_AttributeNotify_Rename(int type, int CityID, string NewName)
    {
        if (AttributeNotify_Rename != null)
        {
            AttributeNotify_Rename(type, CityID, NewName);
        }
    }

    public delegate void Hero_Rename_Handle();
    /// <summary>
    /// Parameterless, so handlers have to fetch the hero's new name from wherever it is stored.
    /// </summary>
    public static event Hero_Rename_Handle Hero_Rename;

    public static void Raise_Hero_Rename()
    {
        if (Hero_Rename != null)
        {
            Hero_Rename();
        }
    }

    public delegate void OpenMultiUI_Handle();
    public static event OpenMultiUI_Handle OpenMultiUI;

    public static void Raise_OpenMultiUI()
    {
        if (OpenMultiUI != null)
        {
            OpenMultiUI();
        }
    }

    /// <summary>
    /// The squad id and its armyType are passed together, so a handler can ignore arrivals of kinds
    /// it does not manage.
    /// </summary>
    public delegate void ArmywalkComplate_Handle(int SQID, armyType type);
    public static event ArmywalkComplate_Handle ArmywalkComplate;

    public static void Raise_ArmywalkComplate(int SQID, armyType type)
    {
        if (ArmywalkComplate != null)
        {
            ArmywalkComplate(SQID, type);
        }
    }

    //自己被施法 且施法成功的时候发送
    //本来是自己所在的联盟城发生
    //现在调整为发送给自己的协议
    public delegate void SelfMagic_Handle();
    /// <summary>
    /// A bare signal with no caster or spell details; handlers look the details up themselves.
    /// </summary>
    public static event SelfMagic_Handle SelfMagic;
    public static void Raise_SelfMagic()
    {
        if (SelfMagic != null)
        {
            SelfMagic();
        }
    }

    public delegate void CityInner_Fire_Handle();
    public static event CityInner_Fire_Handle CityInner_Fire;

    public static void Raise_CityInner_Fire()
    {
        if (CityInner_Fire != null)
        {
            CityInner_Fire();
        }
    }

    //设施信息更新完毕 现在是武将工坊
    public delegate void RechangeInfo_Complet_Handle();
    /// <summary>
    /// Signals only that the update finished. The updated data is not passed.
    /// </summary>
    public static event RechangeInfo_Complet_Handle RechangeInfo_Complet;
    public static void Raise_RechangeInfo_Complet()
    {
        if (RechangeInfo_Complet != null)
        {
            RechangeInfo_Complet();
        }
    }

    public delegate void Rechange_ChangeTimeNotifyHandle(int marchID);
    public static event Rechange_ChangeTimeNotifyHandle Rechange_ChangeTimeNotify;

    /// <summary>
    /// The int is forwarded unchanged to every subscriber of Rechange_ChangeTimeNotify.
    /// </summary>
    public static void Raise_Rechange_ChangeTimeNotify(int marchId)
    {
        if (Rechange_ChangeTimeNotify != null)
        {
            Rechange_ChangeTimeNotify(marchId);
        }
    }

    public delegate void Rechange_EmploySelectValueHandle(int CurSelectNum);
    public static event Rechange_EmploySelectValueHandle Rechange_EmploySelectValue;

    /// <summary>
    /// Forwards the currently selected number as given. No range is enforced here.
    /// </summary>
    public static void Raise_Rechange_EmploySelectValue(int CurSelectNum)
    {
        if (Rechange_EmploySelectValue != null)
        {
            Rechange_EmploySelectValue(CurSelectNum);
        }
    }

    public delegate void EmployRequestCollBackHandle(int ec);
    public static event EmployRequestCollBackHandle EmployRequestCollBack;

    /// <summary>
    /// ec is passed on without being interpreted; each subscriber decides what its values mean.
    /// </summary>
    public static void Raise_EmployRequestCollBack(int ec)
    {
        if (EmployRequestCollBack != null)
        {
            EmployRequestCollBack(ec);
        }
    }

    public delegate void UpdateHeroEXPHandle(int heroID);
    public static event UpdateHeroEXPHandle UpdateHeroEXP;

    /// <summary>
    /// Only the hero id is sent, so handlers re-read that hero's experience.
    /// </summary>
    public static void Raise_UpdateHeroEXP(int heroID)
    {
        if (UpdateHeroEXP != null)
        {
            UpdateHeroEXP(heroID);
        }
    }

    //引导执行

    public delegate void GuideDramaStepHandle(int step_Complate);
    public static event GuideDramaStepHandle GuideDramaStep;

    /// <summary>
    /// The completed step value is forwarded untouched. Ordering of guide steps is left entirely to
    /// subscribers.
    /// </summary>
    public static void Raise_GuideDramaStep(int step_Complate)
    {
        if (GuideDramaStep != null)
        {
            GuideDramaStep(step_Complate);
        }
    }

    //卡牌.
    public delegate void RePosCardHandle(int cardID);
    public static event RePosCardHandle RePosCard;

    /// <summary>
    /// The card id is passed through so that subscribers can reposition that one card.
    /// </summary>
    public static void Raise_RePosCard(int cardID)
    {
        if (RePosCard != null)
        {
            RePosCard(cardID);
        }
    }

    public delegate void PressCardHandle(bool press);
    public static event PressCardHandle PressCard;

    /// <summary>
    /// Despite its name, this is the raiser for PressCard. The bool PressCardHandle signature is
    /// also reused by OnEnableMainBtn further down.
    /// </summary>
    public static void Press_CardHandle(bool press)
    {
        if (PressCard != null)
        {
            PressCard(press);
        }
    }

    public delegate void RaiseCardHandle(int cardID);
    /// <summary>
    /// The event is named RaiseCard, and its raiser is Raise_RaiseCard. The call shape is the same
    /// as RePosCard, but the two lists are separate.
    /// </summary>
    public static event RaiseCardHandle RaiseCard;

    public static void Raise_RaiseCard(int cardID)
    {
        if (RaiseCard != null)
        {
            RaiseCard(cardID);
        }
    }

    public delegate void RaiseRecoverUIHandle();
    public static event RaiseRecoverUIHandle RecoverUI;

    public static void RaiseRecoverUI()
    {
        if (RecoverUI != null)
        {
            RecoverUI();
        }
    }

    public delegate void RemoveALLHandle();
    public static event RemoveALLHandle RemoveALL;

    /// <summary>
    /// Parameterless. Each subscriber decides for itself what removing everything means.
    /// </summary>
    public static void RaiseRemoveALL()
    {
        if (RemoveALL != null)
        {
            RemoveALL();
        }
    }

    public delegate void HeroSkillAddPointHandle(int SkillPos);
    public static event HeroSkillAddPointHandle HeroSkillAddPoint;

    /// <summary>
    /// The skill slot position is the only argument handlers receive.
    /// </summary>
    public static void RaiseHeroSkillAddPoint(int SkillPos)
    {
        if (HeroSkillAddPoint != null)
        {
            HeroSkillAddPoint(SkillPos);
        }
    }

    public delegate void HeroSkillChangeHandle(int SkillID, int Pos);
    public static event HeroSkillChangeHandle HeroSkillChange;

    /// <summary>
    /// Skill id comes first and slot position second. Swapping the order at a call site would not
    /// be caught, because both are int.
    /// </summary>
    public static void RaiseHeroSkillChange(int SkillID, int Pos)
    {
        if (HeroSkillChange != null)
        {
            HeroSkillChange(SkillID, Pos);
        }
    }

    public delegate void HeroSkillChangeSureHandle(bool isOpen);
    public static event HeroSkillChangeSureHandle HeroSkillChangeSure;

    /// <summary>
    /// isOpen tells subscribers whether the confirm step is being opened or closed.
    /// </summary>
    public static void RaiseHeroSkillChangeSure(bool isOpen)
    {
        if (HeroSkillChangeSure != null)
        {
            HeroSkillChangeSure(isOpen);
        }
    }

    public delegate void skillChange_ItemSele_Handle(int SkillID);
    public static event skillChange_ItemSele_Handle skillChange_ItemSele;

    public static void RaiseskillChange_ItemSele(int SkillID)
    {
        if (skillChange_ItemSele != null)
        {
            skillChange_ItemSele(SkillID);
        }
    }

    public delegate void UptateSkill_Handle();
    public static event UptateSkill_Handle UptateSkill;

    public static void RaisesUptateSkill()
    {
        if (UptateSkill != null)
        {
            UptateSkill();
        }
    }

    public delegate void Res_skillPointButton_Handle();
    public static event Res_skillPointButton_Handle Res_skillPointButton;

    public static void Raises_Res_skillPointButton()
    {
        if (Res_skillPointButton != null)
        {
            Res_skillPointButton();
        }
    }

    public delegate void AllicSearchInfoReturn_Handle(int type);
    public static event AllicSearchInfoReturn_Handle AllicSearchInfoReturn;

    /// <summary>
    /// The int type is forwarded unchanged, so a subscriber can tell which alliance search
    /// returned.
    /// </summary>
    public static void Raises_AllicSearchInfoReturn(int type)
    {
        if (AllicSearchInfoReturn != null)
        {
            AllicSearchInfoReturn(type);
        }
    }

    public delegate void ShieldListReturn_Handle();
    public static event ShieldListReturn_Handle ShieldListReturn;

    public static void Raises_ShieldListReturn()
    {
        if (ShieldListReturn != null)
        {
            ShieldListReturn();
        }

    }

    public delegate void TouchItem_Handle(int id, int count);
    public static event TouchItem_Handle TouchItem;

    /// <summary>
    /// Item id and count are passed in that order, and both are int, so the compiler does not check
    /// their order.
    /// </summary>
    public static void Raises_TouchItem(int id, int count)
    {
        if (TouchItem != null)
        {
            TouchItem(id, count);
        }
    }

    public delegate void UptateAShopUI_Handle();
    public static event UptateAShopUI_Handle UptateAShopUI;

    /// <summary>
    /// The alliance shop and the normal shop each have their own refresh event, so a UI refresh
    /// request reaches only one of them.
    /// </summary>
    public static void Raises_UptateAShopUI()
    {
        if (UptateAShopUI != null)
        {
            UptateAShopUI();
        }
    }

    public delegate void UptateShopUI_Handle();
    public static event UptateShopUI_Handle UptateShopUI;

    public static void Raises_UptateShopUI()
    {
        if (UptateShopUI != null)
        {
            UptateShopUI();
        }
    }

    public delegate void ABuyReturn_Handle();
    public static event ABuyReturn_Handle ABuyReturn;

    public static void Raises_ABuyReturn()
    {
        if (ABuyReturn != null)
        {
            ABuyReturn();
        }
    }

    public delegate void configLoadingOK_Handle();
    public static event configLoadingOK_Handle configLoadingOK;

    /// <summary>
    /// Only handlers already subscribed when this is raised hear about it. Nothing records that
    /// loading finished, so a subscriber added later gets no replay.
    /// </summary>
    public static void Raises_configLoadingOK()
    {
        if (configLoadingOK != null)
        {
            configLoadingOK();
        }
    }

    public delegate void Hero_Model_Change_Handle();
    public static event Hero_Model_Change_Handle Hero_Model_Change;

    /// <summary>
    /// A bare signal that the hero model changed; subscribers rebuild their display themselves.
    /// </summary>
    public static void Raise_Hero_Model_Change()
    {
        if (Hero_Model_Change != null)
        {
            Hero_Model_Change();
        }
    }

    public delegate void Up_Res_Add(Res_Type type);
    public static event Up_Res_Add UpResAdd;

    /// <summary>
    /// Raise_Up_Res_Add raises the UpResAdd event with the resource type.
    /// </summary>
    public static void Raise_Up_Res_Add(Res_Type type)
    {
        if (UpResAdd != null)
        {
            UpResAdd(type);
        }
    }

    public delegate void SearchInfo_Handle();
    public static event SearchInfo_Handle SearchInfo;

    public static void Raise_SearchInfo()
    {
        if (SearchInfo != null)
        {
            SearchInfo();
        }
    }

    public delegate void AllianceHelp();
    public static event AllianceHelp AllianceHelpMsg;

    /// <summary>
    /// UpAllianceHelp raises AllianceHelpMsg. The Up… methods follow the same
    /// null-check-then-invoke pattern as the Raise… ones.
    /// </summary>
    public static void UpAllianceHelp()
    {
        if (AllianceHelpMsg != null)
        {
            AllianceHelpMsg();
        }
    }

    public delegate void MoveCamer();
    public static event MoveCamer MoveCamerMsg;

    /// <summary>
    /// Raises MoveCamerMsg without a target, so the handlers choose where the camera goes.
    /// </summary>
    public static void UpMoveCamerMsg()
    {
        if (MoveCamerMsg != null)
        {
            MoveCamerMsg();
        }
    }

    public delegate void UptatePlayerHeadIco();
    public static event UptatePlayerHeadIco PlayerHeadIcoMsg;
    /// <summary>
    /// UpPlayerHeadIco raises PlayerHeadIcoMsg; the new icon is not passed.
    /// </summary>
    public static void UpPlayerHeadIco()
    {
        if (PlayerHeadIcoMsg != null)
        {
            PlayerHeadIcoMsg();
        }
    }

    /// <summary>
    /// A generic single-argument delegate. Several events below reuse it with different T, such as
    /// AllianceGift, MessagePacket, HeroInfo, int, long and Transform, so a new typed event needs
    /// no delegate type of its own.
    /// </summary>
    public delegate void TypeHandler<T>(T val);
    public static event TypeHandler<proto.new_message.AllianceGift> OnUpdateAllianceGift;
    public static event TypeHandler<MessagePacket> OnServerResp;
    public static void Raise_ServerResp(MessagePacket mp)
    {
        if (OnServerResp != null)
        {
            // A null packet is dropped here before any handler sees it. With no handlers
            // subscribed, the method returns before this check and nothing happens either way.
            if (mp == null)
                return;
            OnServerResp(mp);
        }
    }
    /// <summary>
    /// A shared parameterless delegate, used by many of the later events that carry no data.
    /// </summary>
    public delegate void UpdateHander();
    public static event UpdateHander OnShowWorldBossModel;
    public static void Raise_OnShowWorldBossModel()
    {
        if (OnShowWorldBossModel != null)
        {
            OnShowWorldBossModel();
        }
    }
    public static event TypeHandler<proto.new_message.s2c_create_fire_army_trap_response> OnFireArmy;
    public static void RaiseOnFireArmy(proto.new_message.s2c_create_fire_army_trap_response resp)
    {
        if (OnFireArmy != null)
        {
            OnFireArmy(resp);
        }
    }
    public static event UpdateHander OnUpdateBuffList;
    public static void RaiseUpdateBuffList()
    {
        if (OnUpdateBuffList != null)
        {
            OnUpdateBuffList();
        }
    }
    /// <summary>
    /// Unlike the other events, this one returns bool and takes a params array. A call such as
    /// Raise_WaitEventComplete_Handle(type, 3, 7) reaches handlers as a two-element object[]
    /// holding boxed ints.
    /// </summary>
    public delegate bool BuildCompleteTypeHandler(BuildCompleteType type, params object[] idlist);
    public static event BuildCompleteTypeHandler WaitEventComplete;

    public static bool Raise_WaitEventComplete_Handle(BuildCompleteType type, params object[] idlist)
    {
        // With several subscribers, the multicast invoke runs all of them but returns only the
        // last handler's result, so earlier answers are discarded.
        if (WaitEventComplete != null)
            return WaitEventComplete(type, idlist);
        // With no subscriber, the answer is false, the same as a handler that declined.
        return false;
    }

    public static event TypeHandler<proto.new_message.HeroInfo> OnHeroInfoChanged;
    /// <summary>
    /// The HeroInfo reference is handed to each subscriber as passed, including null.
    /// </summary>
    public static void RaiseHeroInfoChanged(proto.new_message.HeroInfo info)
    {
        if (OnHeroInfoChanged != null)
        {
            OnHeroInfoChanged(info);
        }
    }

    public static event UpdateHander OnHeroListChanged;
    public static void RaiseHeroListChanged()
    {
        if (OnHeroListChanged != null)
        {
            OnHeroListChanged();
        }
    }

    public static event UpdateHander OnFlagTick;
    /// <summary>
    /// Pure tick notification; the event carries no elapsed time.
    /// </summary>
    public static void RaiseFlagTick()
    {
        if (OnFlagTick != null)
        {
            OnFlagTick();
        }
    }

    public static event UpdateHander OnUpdateBtnPositionY;
    public static void RaiseUpdateBtnPositionY()
    {
        if (OnUpdateBtnPositionY != null)
        {
            OnUpdateBtnPositionY();
        }
    }

    public static event TypeHandler<int> OnStopGuide;
    /// <summary>
    /// The guide id travels through the generic TypeHandler&lt;int&gt;.
    /// </summary>
    public static void RaiseStopGuide(int id)
    {
        if (OnStopGuide != null)
        {
            OnStopGuide(id);
        }
    }

    public static event UpdateHander OnUpdatePrivilege;
    public static void RaiseUpdatePrivilege()
    {
        if (OnUpdatePrivilege != null)
        {
            OnUpdatePrivilege();
        }
    }

    public static event UpdateHander OnUpdateGiftList;
    public static void RaiseUpdateGiftList()
    {
        if (OnUpdateGiftList != null)
        {
            OnUpdateGiftList();
        }
    }

    public static event UpdateHander OnShowGuideRewardComplete;
    /// <summary>
    /// RaiseCompleteGuideReward raises OnShowGuideRewardComplete.
    /// </summary>
    public static void RaiseCompleteGuideReward()
    {
        if (OnShowGuideRewardComplete != null)
        {
            OnShowGuideRewardComplete();
        }
    }

    public static event TypeHandler<Transform> OnGetCastleBtn;
    /// <summary>
    /// Despite its generic name, this method raises OnGetCastleBtn and hands the Transform to its
    /// subscribers.
    /// </summary>
    public static void RaiseTransformHandler(Transform trans)
    {
        if (OnGetCastleBtn != null)
        {
            OnGetCastleBtn(trans);
        }
    }

    public static event PressCardHandle OnEnableMainBtn;
    /// <summary>
    /// Reuses the bool PressCardHandle signature for a different purpose. The flag is forwarded as
    /// enable.
    /// </summary>
    public static void RaiseEnableMainBtn(bool enable)
    {
        if (OnEnableMainBtn != null)
        {
            OnEnableMainBtn(enable);
        }
    }

    public static event UpdateHander OnCloseMemberPop;
    public static void RaiseCloseMemberPop()
    {
        if (OnCloseMemberPop != null)
        {
            OnCloseMemberPop();
        }
    }

    /// <summary>
    /// Lets callers ask whether Escape would reach a subscriber or fall through to the scene-based
    /// default in RaiseClickEscape.
    /// </summary>
    public static bool HasEscapeEvent
    {
        get { return OnClickEscape != null; }
    }

    public static void RaiseClickEscape()
    {
        // Any subscriber takes Escape over completely. In that case the scene default below does
        // not run at all, even in the city.
        if (OnClickEscape != null)
        {
            OnClickEscape();
        }
        else
        {
            // The default acts only when the previous and current scenes differ and no scene
            // change is in progress. During a transition, for example, Escape does nothing.
            if (SceneMgr.Instance.Pre_Scene != SceneMgr.Instance.Cur_Scene && !SceneMgr.Instance.Scene_Changing)
            {
                if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
                {
                    // In the city scene with no Escape handler, Escape goes to the SDK Exit call,
                    // and the method returns straight away.
                    GalveniaSDK.Exit();
                    return;
                }
                else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
                {
                    //联盟城  回到主城
                    if (OnClickAlliance != null)
                    {
                        // Within this class, OnClickAlliance is raised only here. Its handlers
                        // therefore run only when no OnClickEscape handler is registered and the
                        // alliance scene is current.
                        OnClickAlliance();
                    }
                    return;
                }
                else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                {
                    //大地图
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Declared after RaiseClickEscape, which uses it. C# member order inside a class does not
    /// affect visibility.
    /// </summary>
    public static event UpdateHander OnClickEscape;

    public static event UpdateHander OnClickMap;
    /// <summary>
    /// Raises OnClickMap under the same settled-scene guard as the Escape default, but for any
    /// current scene and without checking OnClickEscape.
    /// </summary>
    public static void KingDomdRaiseClickEscape()
    {
        if (SceneMgr.Instance.Pre_Scene != SceneMgr.Instance.Cur_Scene && !SceneMgr.Instance.Scene_Changing)
        {
            if (OnClickMap != null)
            {
                OnClickMap();
            }

        }
    }

    public static event UpdateHander OnClickAlliance;
    public static event UpdateHander OnUpdateAllianceGiftUI;
    /// <summary>
    /// Vector3Handler2 is declared on the next line. The two positions reach handlers in the order
    /// given to RaiseAllianceGiftAnimation.
    /// </summary>
    public static event Vector3Handler2 OnAllianceGiftAnimation;
    public delegate void Vector3Handler2(Vector3 pos, Vector3 pos2);
    public static event TypeHandler<long> OnDeleteAllianceGift;
    /// <summary>
    /// List&lt;T&gt; is a reference type, so every handler receives the same list instance. Changes
    /// one handler makes are seen by later handlers and by the raiser.
    /// </summary>
    public delegate void ListHandlerWithLong<T>(List<T> list, long l);
    public static event ListHandlerWithLong<proto.new_message.AllianceGift> OnUpdateAllianceGiftList;

    public static void RaiseUpdateAllianceGift(proto.new_message.AllianceGift gift)
    {
        if (OnUpdateAllianceGift != null)
        {
            OnUpdateAllianceGift(gift);
        }
    }

    /// <summary>
    /// A removal is identified by a long key rather than by the gift object.
    /// </summary>
    public static void RaiseDeleteAllianceGift(long gift)
    {
        if (OnDeleteAllianceGift != null)
        {
            OnDeleteAllianceGift(gift);
        }
    }

    /// <summary>
    /// Forwards the gift list and the now value passed by the raiser, unchanged.
    /// </summary>
    public static void RaiseUpdateAllianceGiftList(List<proto.new_message.AllianceGift> list, long now)
    {
        if (OnUpdateAllianceGiftList != null)
        {
            OnUpdateAllianceGiftList(list, now);
        }
    }

    public static void RaiseUpdateAllianceGiftUI()
    {
        if (OnUpdateAllianceGiftUI != null)
        {
            OnUpdateAllianceGiftUI();
        }
    }

    public static void RaiseAllianceGiftAnimation(Vector3 pos1, Vector3 pos2)
    {
        if (OnAllianceGiftAnimation != null)
        {
            OnAllianceGiftAnimation(pos1, pos2);
        }
    }

    public delegate void FingerGesturesEvent();
    public static event FingerGesturesEvent FingerGesturesMsg;

    public static void UpFingerGesturesEventMsg()
    {
        if (FingerGesturesMsg != null)
        {
            FingerGesturesMsg();
        }
    }

    public delegate void Reconprice_Handle(int value);
    public static event Reconprice_Handle Reconprice;
    /// <summary>
    /// Unlike most raisers here, the if has no braces; it behaves the same way.
    /// </summary>
    public static void Raise_Reconprice(int value)
    {
        if (Reconprice != null)
            Reconprice(value);
    }

    public delegate void CancelSelectHeroEvent();
    public static event CancelSelectHeroEvent CancelSelectHeroMsg;

    /// <summary>
    /// UpCancelSelectHeroMsg raises CancelSelectHeroMsg, which is a separate list from
    /// CancelHeroSelect.
    /// </summary>
    public static void UpCancelSelectHeroMsg()
    {
        if (CancelSelectHeroMsg != null)
        {
            CancelSelectHeroMsg();
        }
    }

    public delegate void HeroState(int newHave);
    public static event HeroState upHeroState;

    /// <summary>
    /// UpHeroStateMsg raises upHeroState and passes newHave unchanged.
    /// </summary>
    public static void UpHeroStateMsg(int newHave)
    {
        if (upHeroState != null)
        {
            upHeroState(newHave);
        }
    }

    public delegate void AdvanceSpeedExpression(int ItemID, int useType);
    public static event AdvanceSpeedExpression NotifySpeed;

    /// <summary>
    /// Raises NotifySpeed with item id first and use type second.
    /// </summary>
    public static void RaiseAdvanceSpeedExpression(int ItemID, int useType)
    {
        if (NotifySpeed != null)
        {
            NotifySpeed(ItemID, useType);
        }
    }

    public delegate void UseItemFailure();
    public static event UseItemFailure UsemFailure;

    /// <summary>
    /// Raises UsemFailure without any details of the failure, so handlers can only react
    /// generically.
    /// </summary>
    public static void RaiseUseItemFailure()
    {
        if (UsemFailure != null)
        {
            UsemFailure();
        }
    }
}
