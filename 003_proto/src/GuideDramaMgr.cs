/*
 * Runs the scripted tutorial drama as a chain of numbered steps. ExecuteStepProgress switches on
 * the step it receives, does that step's scene work (button highlights, spawned marching armies,
 * the magic-card UI, NPC talk, the map-button hand) and then adds one to GuideDramaStep. Steps
 * chain through EventSysteam.Raise_GuideDramaStep, which is fired from timers, a coroutine, the
 * black-screen fade and event callbacks, each passing the current counter back in. The counter is
 * the state all these paths share. OnCityLoadDone ends the drama, reports the story progress to
 * the game server and hands control to the regular guide.
 */
using System.Collections;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 类描述：引导剧情脚本
/// </summary>
public class GuideDramaMgr : MonoBehaviour
{
    /// <summary>
    /// 引导剧情特有保存剧情引导进度
    /// 对应服务器 save_story 中的story_progress字段
    /// </summary>
    public const string GuideDramaState = "GuideDramaState";

    /// <summary>
    /// 引导剧情是否正在进行中
    /// </summary>
    private static bool _isGuideDramaing = false;
    /// <summary>
    /// Read-only view of the static flag. Within this class, only ChangeIsGuideDramaing writes it,
    /// and NetMsgChangeGuideDramaing and OnCityLoadDone call that method.
    /// </summary>
    public static bool IsGuideDramaing
    {
        get
        {
            return _isGuideDramaing;
        }
    }

    /// <summary>
    /// 网络请求状态，改变当前是否为剧情引导状态
    /// </summary>
    public static void NetMsgChangeGuideDramaing(bool isGuideDramaing)
    {
        // When the guide system is switched off, the server's value is overridden. Both
        // amend-manager flags and the local flag then all receive false, and the data-init branch
        // below runs.
        if (!GuideMgr.ISOpenGuide)
        {
            isGuideDramaing = false;
        }
        // The amend manager's two flags are copied before the local flag, so all three agree once
        // this method returns.
        GuideDramaAmendMgr.FirstEntry = isGuideDramaing;
        GuideDramaAmendMgr.IsGuideDAing = isGuideDramaing;
        ChangeIsGuideDramaing(isGuideDramaing);
        // The drama's view, which its start (KindomSceneMgr.RealStartGuide) finds under the UI root;
        // a done story has no drama, so its data is requested here.
        if (isGuideDramaing)
        {
            // A running drama needs its view created; InitNetDataInfo in the else branch runs only
            // when the drama is not running.
            GuideMgr.Instance.GuideDramaInstantiate(null);
        }
        else
        {
            DataMgr.Instance.InitNetDataInfo();
        }
    }

	/// <summary>
	/// 改变当前是否为剧情引导状态
	/// </summary>
	public static void ChangeIsGuideDramaing(bool isGuideDramaing)
	{
		// The only place in this class that writes _isGuideDramaing.
		_isGuideDramaing = isGuideDramaing;
	}

    /// <summary>
    /// Starts at 4 and is reset to 4 in Awake. RefreshKindMapDoneBack treats values up to 4 as the
    /// opening phase (wild enemies) and 16 or more as the closing phase (wild map info plus the
    /// next step).
    /// </summary>
    private static int _guideDramaStep=4;
	public static int GuideDramaStep
	{
		get
		{
			return _guideDramaStep;
		}
		set
		{
			_guideDramaStep = value;
		}
	}

   
    /// <summary>
    /// Holds the root transform of every spawned army model. ClearModle destroys each entry and
    /// empties the list.
    /// </summary>
    public List<Transform> ArmyGroup = new List<Transform>();
    /// <summary>
    /// Keyed by exact Vector3 equality, so floor effects saved at the same position share one list.
    /// ClearModle destroys every effect in every list and then clears the dictionary.
    /// </summary>
    public Dictionary<Vector3, List<Transform>> FoolrEffGroup = new Dictionary<Vector3, List<Transform>>();
    /// <summary>
    /// One fire effect per position. ClearModle destroys the effects and empties the dictionary.
    /// </summary>
    public Dictionary<Vector3, Transform> FireEffGroup = new Dictionary<Vector3, Transform>();

    /// <summary>
    /// Prefab paths are built as ResPath plus one of the two names below, for example
    /// march/ModelGroupIsGo, and loaded with Resources.Load.
    /// </summary>
    private string ResPath = "march/";
    private string ModelGroupIsGo = "ModelGroupIsGo";
    private string TemplargeModelGroup = "TemplargeModelGroup";
	/// <summary>
	/// The same march info object is handed to every spawned model group and to
	/// RaiseMarchStartAttack. marchMgrAlist is refilled by CreatInfo or CreatMUInfo and is read by
	/// ModelGroup.Init in CreatArmy.
	/// </summary>
	public marchinfo minfo = new marchinfo();
	public List<Army_Info> marchMgrAlist = new List<Army_Info>();
    private List<Transform> RoadGroup = new List<Transform>();

    /// <summary>
    /// 城堡位置
    /// </summary>
    public static Vctor2 CityPos;
    /// <summary>
    /// Set by SetPos. AStart below is computed from it.
    /// </summary>
    public Vctor2 ArmyBirthPoint;
    /// <summary>
    /// Looked up under RoadRoot_GuideDrama in Awake. Each outer transform is moved to an army's
    /// start point. Its moveRoot child is reset to zero, parents the spawned model and carries the
    /// DramaArmyMove component.
    /// </summary>
    public Transform Left;
    public Transform right;
    public Transform button;
    public Transform Left_moveRoot;
    public Transform right_moveRoot;
    public Transform Button_moveRoot;
    //剧情引导根物体
    private GameObject GuideIntro;
    /// <summary>
    /// World positions of the army start point and the city, filled by SetPos. SetPos must run
    /// before Step2 or Step14 spawns armies.
    /// </summary>
    public Vector3 AStart;
    public Vector3 ATarget;
    /// <summary>
    /// RoadRoot_GuideDrama
    /// </summary>
    Transform RoadRoot_GuideDrama;

    /// <summary>
    /// Registers Instance and all event handlers, then resolves the intro panel and the road
    /// transforms. OnDestroy removes the same handlers.
    /// </summary>
    protected void Awake()
    {
        Instance = this;
        EventSysteam.GuideDramaStep += ExecuteStepProgress;
        EventSysteam.RaiseCard += RaiseCardFunc;
        EventSysteam.RecoverUI += RecoverUIFunc;
        // This listener is removed again by the first RefreshKindMapDoneBack call; Step15 adds it
        // back before requesting a fresh map.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_CityLoadDone, OnCityLoadDone);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_OpenBlackBlock, OpenBlackBlock);
        // FindChild returns null for a missing child, so .gameObject throws and the catch logs it.
        // GuideIntro then stays null, and OpenBlackBlock returns early.
        try
        {
            GuideIntro = transform.FindChild("GuideDramaIntro").gameObject;
        }
        catch
        {
            Log.ETag("guide", "can not found GuideDramaIntro");
        }
        // Each new instance restarts the drama counter at 4, even though the field is static.
        _guideDramaStep = 4;
        if (GuideMgr.Instance == null)
        {
            Log.ETag("guide","GuideMgr.instance is null");
        }
        else
        {
            // Without a GuideMgr instance, RoadRoot_GuideDrama stays null and the check below logs
            // an error instead of looking up the road transforms.
            RoadRoot_GuideDrama = GuideMgr.Instance.RoadRoot_GuideDrama;
        }
        if (RoadRoot_GuideDrama)
        {
            Left = RoadRoot_GuideDrama.Find("left");
            right = RoadRoot_GuideDrama.Find("right");
            button = RoadRoot_GuideDrama.Find("button");
            Left_moveRoot = RoadRoot_GuideDrama.Find("left/Left_moveRoot");
            right_moveRoot = RoadRoot_GuideDrama.Find("right/right_moveRoot");
            Button_moveRoot = RoadRoot_GuideDrama.Find("button/Button_moveRoot");
        }
        else
        {
            Log.ETag("guide", "RoadRoot_GuideDrama is null");
        }
    }

    /// <summary>
    /// Runs when the panel fade-in ends and starts a second alpha tween on the panel's Label child.
    /// </summary>
    private void OnTweenInFinished()
    {
        ITween tween = new AlphaTween(0, 1, 3, 0);
        tween.Tween(GuideIntro.transform.FindChild("Label"));
    }

    /// <summary>
    /// Ends the fade-out: hides the intro panel and releases the screen touch lock.
    /// </summary>
    private void OnTweenOutFinished()
    {
        GuideIntro.SetActive(false);
        UIMgr.Instance.FreeScreenTouch();
    }

    /// <summary>
    /// Toggles the black intro panel. Non-empty event text shows the panel with that text and fades
    /// it in. Empty text fades the panel out, and a 2-second timer resumes the drama by raising the
    /// current GuideDramaStep and hiding the label.
    /// </summary>
    private void OpenBlackBlock(CoreEvent<string> arg)
    {
        Log.I("login", "recv event OpenBlackBlock begin");
        if (!GuideIntro)
        {
            Log.ETag("guide","GuideIntro is null");
            return;
        }
        if (!string.IsNullOrEmpty(arg.Data))
        {
            GuideIntro.transform.FindChild("Label").GetComponent<UILabel>().text = arg.Data;
            GuideIntro.SetActive(true);
            // OnTweenInFinished chains the label's own fade after this panel tween completes.
            ITween tween = new AlphaTween(0, 1, 1, 0);
            tween.Finished += OnTweenInFinished;
            tween.Tween(GuideIntro.transform);
        }
        else
        {
            ITween tween = new AlphaTween(1, 0, 2, 2);
            // The timer raises whatever GuideDramaStep holds when it fires, not the value it held
            // when the timer was added.
            TimerMgr.Instance.AddTimer(() =>
            {
                EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
                GuideIntro.transform.FindChild("Label").gameObject.SetActive(false);
                return false;
            }, 2, 0, 0);
            tween.Finished += OnTweenOutFinished;
            tween.Tween(GuideIntro.transform);
        }
        Log.I("login", "recv event OpenBlackBlock end");
    }

    /// <summary>
    /// Removes every subscription added in Awake, so a destroyed instance no longer receives steps
    /// or events.
    /// </summary>
    public void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_CityLoadDone, OnCityLoadDone);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_OpenBlackBlock, OpenBlackBlock);
        Instance = null;
        EventSysteam.GuideDramaStep -= ExecuteStepProgress;
        EventSysteam.RaiseCard -= RaiseCardFunc;
        EventSysteam.RecoverUI -= RecoverUIFunc;
        Instance = null;
    }

    /// <summary>
    /// Step2 and Step14 start this coroutine before they spawn their armies. The armies still exist
    /// in time because the first yield returns at once and the wait covers delayTime seconds.
    /// </summary>
    IEnumerator DelayRemoveArmy(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
		// Starts the attack for the shared minfo, the same object the spawned model groups were
		// given.
		EventSysteam.RaiseMarchStartAttack(Instance.minfo);

        DesRoad();
        // After six more seconds, destroys the drama models and effects and raises the current
        // step to move the drama on.
        yield return new WaitForSeconds(6.0f);
        ClearModle();
        EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
    }

    /// <summary>
    /// Destroys every spawned army model and effect tracked here and empties the collections. The
    /// amend manager's fire effects are cleared too, but only when its DaDesEff flag is set.
    /// </summary>
    private void ClearModle()
    {
        if (GuideDramaAmendMgr.Instance.DaDesEff)
        {
            foreach (var item in GuideDramaAmendMgr.Instance.FireEffGroup)
            {
                item.Value.DestroyObj();
            }
            GuideDramaAmendMgr.Instance.FireEffGroup.Clear();
        }

        foreach (var item in FireEffGroup)
        {
            item.Value.DestroyObj();
        }
        FireEffGroup.Clear();

        foreach (var item in FoolrEffGroup)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                item.Value[i].DestroyObj();
            }
        }
        FoolrEffGroup.Clear();

        // ArmyGroup holds the model roots parented under the move roots, so the Step16 child-count
        // check sees them disappear once they are destroyed.
        for (int i = 0; i < ArmyGroup.Count; i++)
        {
            ArmyGroup[i].DestroyObj();
        }
        ArmyGroup.Clear();
    }

    /// <summary>
    /// Appends to the list for an existing position, or creates a one-element list for a new
    /// position.
    /// </summary>
    public void SaveFoolEff(Vector3 pos, Transform eff)
    {
        if (FoolrEffGroup.ContainsKey(pos))
        {
            FoolrEffGroup[pos].Add(eff);
        }
        else
        {
            var effG = new List<Transform>();
            effG.Add(eff);
            FoolrEffGroup.Add(pos, effG);
        }
    }

    /// <summary>
    /// Converts the tile coordinates of the birth point and of the static CityPos into world
    /// positions, using the kingdom scene.
    /// </summary>
    public void SetPos(Vctor2 pos)
    {
        ArmyBirthPoint = pos;
        AStart = KindomSceneMgr.Instance.GetLandPositionByXY(ArmyBirthPoint);
        ATarget = KindomSceneMgr.Instance.GetLandPositionByXY(CityPos);
    }

    /// <summary>
    /// 完成剧情引导步骤
    /// </summary>
    public void ExecuteStepProgress(int step_Complate)
    {
        // The received int is cast to eDramaStep. A value with no matching case does nothing
        // except the increment at the end.
        Log.I("guide", string.Format("剧情引导开始第 == {0} 步", step_Complate));
        switch ((eDramaStep)step_Complate)
        {
            // Step1 enables only the attack button, highlights its box and opens the popup for the
            // next counter value.
            case eDramaStep.Step1:
                //限制魔法切换按钮的可点击性
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = false;
                //打开攻击按钮的可点击性
                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = true;
                GuideMgr.Instance.right_HighBox.SetActive(false);
                GuideMgr.Instance.left_HighBox.SetActive(true);
                // The popup is opened for one past the current counter, the same step the
                // increment below moves to.
                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_attack_left);
                break;
            case eDramaStep.Step2:
                // Switches UI input to the front camera, fills a one-unit army list and spawns a
                // single army from AStart along the button road.
                StartCoroutine(DelayRemoveArmy(2.0f));
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                // Must run before CreatArmy, because ModelGroup.Init reads marchMgrAlist.
                CreatInfo();

                CreatArmy(AStart, ATarget, button, Button_moveRoot, 3);
                CreatPath(AStart);
                break;

            case eDramaStep.Step3:
                // Steps 3, 4, 16 and 17 each start NPC talk for the next counter value.
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);//引导步骤之后的文本信息
                break;
            case eDramaStep.Step4:
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);//引导步骤之后的文本信息
                break;
            // Step5 mirrors Step1 for the magic button: it renames the two sides, swaps which
            // button is clickable and which highlight is shown, and sets the bubble text.
            case eDramaStep.Step5:
                GuideMgr.Instance.Left_lbl_Name.text = I18N.T("barbarian_6");
                GuideMgr.Instance.Right_lbl_Name.text = I18N.T("city_interior_16");

                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = false;
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = true;

                GuideMgr.Instance.left_HighBox.SetActive(false);
                GuideMgr.Instance.right_HighBox.SetActive(true);

                UILabel pop_lab = GuideMgr.Instance.right_HighBox.transform.FindChild("bottomLeft").GetComponent<UILabel>();
                pop_lab.text = I18N.T("player_guide_qipao_12");

                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_magic_right);
                break;
            case eDramaStep.Step6:
                //魔法装备卡
                OpeMagicCard();
                break;
            case eDramaStep.Step7:
                // The resume delay comes from the chosen card's time column in player_guide_plot.
                // With no card chosen (id 0), the delay stays 0.
                float delayTime = 0;
                if (CurrentRaiseCardID > 0)
                {
                    delayTime = float.Parse(ConfigMgr.Instance.getValue(CurrentRaiseCardID, "time", "player_guide_plot"));
                }
                CreatCityEFF(CityPos, CurrentRaiseCardID);
				// Input stays blocked until the timer frees it and raises the next step.
				UIMgr.Instance.BlockingScreenTouch(0.0f);
                TimerMgr.Instance.AddTimer(() =>
                {
					UIMgr.Instance.FreeScreenTouch();
                    EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
                    return false;
                }, delayTime, 0, 0);
                // Skips ahead. For example, if the counter is 7 here, it becomes 11, then 12 after
                // the increment below, and the timer raises 12.
                GuideDramaStep = GuideDramaStep + 4;
                break;
            case eDramaStep.Step12:
                CloseMagicUI();
                // If the counter is 12 here, it becomes 15 and 15 is raised. The increment after
                // the switch still runs when this method returns.
                GuideDramaStep = GuideDramaStep + 3;
                EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
                break;
            case eDramaStep.Step13:
                // Step13 repeats Step1's setup: attack button enabled, left highlight shown, popup
                // for the next step.
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = false;
                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = true;
                GuideMgr.Instance.left_HighBox.SetActive(true);
                GuideMgr.Instance.right_HighBox.SetActive(false);
                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_attack_left);
                break;
            case eDramaStep.Step14:
                Log.W("xiaoming 创建攻击军团");
                StartCoroutine(DelayRemoveArmy(2.0f));
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                // Two extra start tiles four tiles to either side and four above the city. For
                // example, city (100, 200) gives A (96, 204) and B (104, 204).
                Vctor2 A_POS = new Vctor2(CityPos.x - 4, CityPos.y + 4);
                Vctor2 B_POS = new Vctor2(CityPos.x + 4, CityPos.y + 4);
                Vector3 A = KindomSceneMgr.Instance.GetLandPositionByXY(A_POS);
                Vector3 B = KindomSceneMgr.Instance.GetLandPositionByXY(B_POS);

                CreatMUInfo();
                // Three large armies on the left, right and button roads with directions 1, 2 and
                // 3. All use the same z offset of -7 under their move roots.
                CreatBag_Army(A, ATarget, Left, Left_moveRoot, 1, new Vector3(0, 0, -7));
                CreatBag_Army(B, ATarget, right, right_moveRoot, 2, new Vector3(0, 0, -7));
                CreatBag_Army(AStart, ATarget, button, Button_moveRoot, 3, new Vector3(0, 0, -7));
                CreatPath(A);
                CreatPath(B);
                CreatPath(AStart);
                break;
            case eDramaStep.Step15:
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                // Sends the server flag, requests map info one second later and re-registers the
                // refresh listener. By the time UpdataMapValue runs, the increment below has
                // already moved the counter, so 15 becomes 16 and the callback takes its closing
                // branch.
                SendCanLoadMap(1);
                Invoke("UpdataMapValue", 1.0f);
                EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
                break;
            case eDramaStep.Step16:
                Log.W("xiaoming 攻击军团攻击结束");
                // Clears the models only while the left move root still holds them.
                if (RoadRoot_GuideDrama.Find("left/Left_moveRoot").childCount!=0)
                {
                    ClearModle();
                }
				//-----------------------------------打野结束，进入对话的业务
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);//引导步骤之后的文本信息
                break;
            case eDramaStep.Step17:
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);//引导步骤之后的文本信息
                break;
            // Returns to the kingdom UI and shows the pointing hand on the map button.
            case eDramaStep.Step18://直接结束剧情引导
                UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
                UIMgr.Instance.Open(EUIPage.UI_Kingdom);
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                ShowHand_Button();

                break;
            case eDramaStep.Step19:
                Log.W("xiaoming HideHandUI 异常出现 切换主场景并隐藏掉btn_map按钮" + IsShowHandUI);
                // Switches to the castle scene only while the hand is still shown. ChangeMap also
                // hides the hand.
                if (IsShowHandUI)
                {
                    ChangeMap();
                }

                GuideMgr.Instance.GuideBlock.gameObject.SetActive(true);
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

                // Restores the guide block and marks the guide as running. OnCityLoadDone later
                // reverses both through StartLesson.
                GuideMgr.Instance.IsGuideing = true;
                break;
        }

        // Runs after every case, so each step leaves the counter one past whatever the case set it
        // to.
        GuideDramaStep++;
    }

    private void OnCityLoadDone(CoreEvent<int> e)
    {
        Log.I("login", "recv event OnCityLoadDone begin");
        // Only a running drama is ended; later city loads do nothing here.
        if (IsGuideDramaing)
        {
            // Must come before SendSeverGuiDramaState, which reads the flag. Because the flag is
            // now false, that method sends progress 2.
            ChangeIsGuideDramaing(false);
            if (GuideMgr.Instance.NpcMgr != null)
            {
                GuideMgr.Instance.NpcMgr.Dispose();
            }
            // The NPC manager is disposed and rebuilt on the GuideTalk node, then hidden.
            GuideMgr.Instance.NpcMgr = new NpcManager(GuideMgr.Instance.GuideRoot.FindChild("GuideTalk"));
            if (GuideMgr.Instance.NpcMgr != null)
            {
                GuideMgr.Instance.NpcMgr.HideNpc();
            }
            Log.W("xiaoming 剧情引导结束 向服务器发送切换剧情引导状态的消息");
            SendSeverGuiDramaState();
            StartLesson();
        }
        Log.I("login", "recv event OnCityLoadDone end");
    }

    /// <summary>
    /// One-shot handler: it unregisters itself first, then acts only while the drama runs. A
    /// counter of 4 or less seeds the wild-map enemies. A counter of 16 or more loads the wild-map
    /// info and raises the next step. Values from 5 to 15 do nothing.
    /// </summary>
    private void RefreshKindMapDoneBack(CoreEvent<bool> e)
    {
        Log.I("login", "recv event RefreshKindMapDoneBack begin");
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
        if (!IsGuideDramaing)
        {
            return;
        }
        if (GuideDramaStep <= 4)
        {
            KindomSceneMgr.Instance.InitWildMapEnemy();
        }
        else if (GuideDramaStep >= 16)
        {
            KindomSceneMgr.Instance.InitWildMapInfo();
            EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
        }
        Log.I("login", "recv event RefreshKindMapDoneBack end");
    }

    /// <summary>
    /// Jumps to the current castle position when castle data exists. HideHandUI runs in either
    /// case.
    /// </summary>
    public void ChangeMap()
    {
		var castleInfo = DataMgr.CurCastleInfo;
        if (castleInfo != null)
        {
			UIMainMenu.Instance.VecTiaozhuan = castleInfo.Pos;
			UIMainMenu.Instance.ChangeScence();
        }

        HideHandUI();
    }

    /// <summary>
    /// Hands over from the drama to the regular guide: it lifts the block, returns input to the
    /// main UI camera, raises StartGuide, destroys the GuideDrama object and unloads unused assets.
    /// </summary>
    private void StartLesson()
    {
        GuideMgr.Instance.GuideBlock.gameObject.SetActive(false);
        GuideMgr.Instance.IsGuideing = false;
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        EventSysteam.Raise_StartGuide();
        GameObject.Find("GuideDrama").transform.DestroyObj();
        UnityEngineExtends.ResourcesUnloadUnusedAssets();
    }

    /// <summary>
    /// Called through Invoke by its name string in Step15, so renaming this method would stop the
    /// call without any compile error.
    /// </summary>
    private void UpdataMapValue()
    {
		C2S.ProtoKingdomMgr.EnterMapInfoRequest(CityPos, DataMgr.CKingID, DataMgr.Instance.UserData.UserId);
    }

    /// <summary>
    /// Refills the army list with one entry, unit 1031 count 1.
    /// </summary>
    private void CreatInfo()
    {
		marchMgrAlist.Clear();
		{
			Army_Info _ArmyInfo = new Army_Info();
			_ArmyInfo.AID = 1031;
			_ArmyInfo.ACount = 1;
			marchMgrAlist.Add(_ArmyInfo);
		}
    }
    /// <summary>
    /// Refills the army list with two entries, units 1031 and 1041, each with count 1.
    /// </summary>
    private void CreatMUInfo()
    {
        marchMgrAlist.Clear();
        {
            Army_Info _ArmyInfo = new Army_Info();
            _ArmyInfo.AID = 1031;
            _ArmyInfo.ACount = 1;
            Army_Info _ArmyInfo2= new Army_Info();
            _ArmyInfo2.AID=1041;
            _ArmyInfo2.ACount=1;
            marchMgrAlist.Add(_ArmyInfo);
            marchMgrAlist.Add(_ArmyInfo2);

        }
    }

	/// <summary>
	/// Spawns a ModelGroupIsGo prefab under m_Parent and starts that road's move. endPos is not
	/// read; the model's attack target comes from the ATarget field.
	/// </summary>
	private void CreatArmy(Vector3 startPos, Vector3 endPos, Transform POS, Transform m_Parent, int direction)
    {
        GameObject tempModelGroup = null;
        tempModelGroup = Instantiate(Resources.Load(ResPath + ModelGroupIsGo)) as GameObject;

        // Only x and z come from the start position; the height is fixed at 151 in the road
        // transform's local space.
        POS.localPosition = new Vector3(startPos.x, 151, startPos.z);
        m_Parent.localPosition = Vector3.zero;
        tempModelGroup.transform.parent = m_Parent;
        tempModelGroup.transform.localPosition = new Vector3(0, 0, -7);
        tempModelGroup.transform.localScale = Vector3.one;
        tempModelGroup.transform.localRotation = new Quaternion();

        tempModelGroup.GetComponent<ModelGroup>().AttackTarget = ATarget;
        // Init reads minfo and marchMgrAlist, so CreatInfo or CreatMUInfo must run first.
        tempModelGroup.GetComponent<ModelGroup>().Init(minfo, marchMgrAlist);

        // Setting IsMove on the move root's DramaArmyMove starts the march along the chosen
        // direction.
        m_Parent.GetComponent<DramaArmyMove>().direction = direction;
        m_Parent.GetComponent<DramaArmyMove>().IsMove = true;
        ArmyGroup.Add(tempModelGroup.transform);
    }

    /// <summary>
    /// Like CreatArmy, but spawns the TemplargeModelGroup prefab, places it by the given offset and
    /// passes minfo through my_minfo instead of Init.
    /// </summary>
    private void CreatBag_Army(Vector3 startPos, Vector3 endPos, Transform POS, Transform m_Parent, int direction, Vector3 offset)
    {
        GameObject tempModelGroup = null;
        tempModelGroup = Instantiate(Resources.Load(ResPath + this.TemplargeModelGroup)) as GameObject;
        POS.localPosition = new Vector3(startPos.x, 151, startPos.z);
        m_Parent.localPosition = Vector3.zero;
        tempModelGroup.transform.parent = m_Parent;
        tempModelGroup.transform.localPosition = Vector3.zero + offset;
        tempModelGroup.transform.localScale = Vector3.one;
        tempModelGroup.transform.localRotation = new Quaternion();

        tempModelGroup.GetComponent<TemplargeModelGroup>().AttackTarget = ATarget;
        tempModelGroup.GetComponent<TemplargeModelGroup>().my_minfo = minfo;

        m_Parent.GetComponent<DramaArmyMove>().direction = direction;
        m_Parent.GetComponent<DramaArmyMove>().IsMove = true;
        ArmyGroup.Add(tempModelGroup.transform);
    }

    /// <summary>
    /// Step6: shows the casting-distance effect, opens the guide root and the magic UI, then starts
    /// that UI's own flow.
    /// </summary>
    private void OpeMagicCard()
    {
        Log.I("guide","OpeMagicCard");
        KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
        openMagicUI();
        GuideMgr.Instance.GuideUseMagicUI.GetComponent<GuideUseMagicUI>().StartInst();
    }

    private void openMagicUI()
    {
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuideUseMagicUI.SetActive(true);
    }

    /// <summary>
    /// Step12: the reverse of OpeMagicCard. It removes the distance effect and hides both UI
    /// objects.
    /// </summary>
    private void CloseMagicUI()
    {
        KindomSceneMgr.Instance.Remove_SkillCasting_distance_effect();
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
        GuideMgr.Instance.GuideUseMagicUI.SetActive(false);
    }

	/// <summary>
	/// Stores the card id from the RaiseCard event. Step7 and the NPC texts read it; 0 means no
	/// card has been chosen.
	/// </summary>
	private void RaiseCardFunc(int cardId)
    {
        CurrentRaiseCardID = cardId;
    }

    /// <summary>
    /// Get the number of the npc model.
    /// </summary>
    /// <returns></returns>
    public int GetNpcModel(int step)
    {
        // Maps a step to an NPC model number: 5 gives 2; 8, 10 and 12 give 3; every other step
        // gives 1.
        if (step == 5)
        {
            return 2;
        }
        else if (step == 8 || step == 10 || step == 12)
        {
            return 3;
        }
        return 1;
    }

   
    /// <summary>
    /// 装备魔法卡截图
    /// </summary>
    public void ShowMagicCard()
    {
        // Fills the magic-card panel from config and moves the flying ball effect to the anchor
        // card.
        Transform Magic_Effect_go = GuideMgr.Instance.GuideMagicCard.transform.Find("FX_UIMagicBall2");

        // The ball is first put back at its tween's from position before the panel is shown. Then
        // both from and position are set to the anchor, so the tween starts at the anchor.
        Magic_Effect_go.localPosition = Magic_Effect_go.GetComponent<TweenPosition>().from;
        GuideMgr.Instance.GuideMagicCard.SetActive(true);
        Magic_Effect_go.GetComponent<TweenPosition>().from = GuideMgr.Instance.GuideAnchorCard.transform.Find("anchor").localPosition;
        Magic_Effect_go.localPosition = GuideMgr.Instance.GuideAnchorCard.transform.Find("anchor").localPosition;
        Dictionary<string, UILabel> dic_des = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> dic_name = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> dic_mana = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> dic_type = new Dictionary<string, UILabel>();
        // The inactive sprites are included, because the panel was just activated and some
        // children may still be hidden.
        UISprite[] sweeps = GuideMgr.Instance.GuideMagicCard.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sweeps.Length; i++)
        {
            // Each sprite named 1 marks a card slot. Its spriteName is the icon key, and its
            // parent's des, name, Label and type children are the labels to fill.
            if (sweeps[i].name == "1")
            {
                dic_des[sweeps[i].spriteName] = sweeps[i].transform.parent.Find("des").GetComponent<UILabel>();
                dic_name[sweeps[i].spriteName] = sweeps[i].transform.parent.Find("name").GetComponent<UILabel>();
                dic_mana[sweeps[i].spriteName] = sweeps[i].transform.parent.Find("Label").GetComponent<UILabel>();
                dic_type[sweeps[i].spriteName] = sweeps[i].transform.parent.Find("type").GetComponent<UILabel>();
            }
        }

        // Every id in player_guide_plot is also used as a key into magic_skill and buff_effect
        // below.
        List<int> guidemagicIds = ConfigMgr.Instance.get_All_key("player_guide_plot");

        string icon_name = string.Empty;
        for (int i = 0; i < guidemagicIds.Count; i++)
        {
            icon_name = FGetTableValue.Get_magic_skill_Str(guidemagicIds[i], "icon");
            string str_name = ConfigMgr.Instance.getTable("magic_skill")[guidemagicIds[i].ToString()]["key_name"];
			str_name = I18N.T(str_name);
            // Ids whose icon has no slot in the panel are skipped.
            if (dic_des.ContainsKey(icon_name))
            {
                string str_des = ConfigMgr.Instance.getTable("player_guide_plot")[guidemagicIds[i].ToString()]["key_description"];
				str_des = I18N.T(str_des);
                // Wraps the description in an NGUI colour tag, black until [-].
                dic_des[icon_name].text = string.Format("[000000]{0}[-]", str_des);
                dic_name[icon_name].text = str_name;
                List<int> colortop = FGetTableValue.Get_magic_skill_Color(guidemagicIds[i], "colour_top");
                List<int> colorbottom = FGetTableValue.Get_magic_skill_Color(guidemagicIds[i], "colour_bottom");
                // Config colours are 0 to 255 channel lists scaled to 0 to 1. For example, 255,
                // 128, 0 gives (1, 0.502, 0). Each list needs at least three entries.
                dic_name[icon_name].gradientTop = new Color(colortop[0] / 255f, colortop[1] / 255f, colortop[2] / 255f);
                dic_name[icon_name].gradientBottom = new Color(colorbottom[0] / 255f, colorbottom[1] / 255f, colorbottom[2] / 255f);
                string str_mana = ConfigMgr.Instance.getTable("player_guide_plot")[guidemagicIds[i].ToString()]["mana"];
                dic_mana[icon_name].text = str_mana;
                // The type key is offset by 7 from the buff target. For example, target 2 reads
                // magic_name_guide_9.
                dic_type[icon_name].text = I18N.T("magic_name_guide_" + (7 + int.Parse(ConfigMgr.Instance.getTable("buff_effect")[guidemagicIds[i].ToString()]["target"])));
            }
        }
		// Locks touch for 5.5 seconds and raises the panel's render queue to 4500 so it draws
		// above the other UI.
		UIMgr.Instance.BlockingScreenTouch(5.5f);
        GuideMgr.Instance.GuideMagicCard.transform.SetMaterialRenderQueue(4500);
    }

    public bool GetShowTrigger(int step)
    {
        // Only steps 5 and 18 return true.
        bool flag = false;
        int mcase = step;
        switch (mcase)
        {
            case 5:
            case 18:
                flag = true;
                break;

            default:
                break;
        }
        

        return flag;
    }

    /// <summary>
    /// Returns the NPC line for a step. Steps 8, 10 and 12 use the chosen card's key from
    /// player_guide_plot and give an empty string when no card is set. Unlisted steps return an
    /// empty string.
    /// </summary>
    public string GetNpcText(int step)
    {
        string str = string.Empty;
        if (step == 1)
        {
            return I18N.T("newplayer_guide_1");
        }
        if (step == 4)
        {
            return I18N.T("newplayer_guide_4");
        }
        if (step == 5)
        {
            return I18N.T("newplayer_guide_5");
        }
        if (step == 8)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
                return I18N.T(str);
            }
            else
            {
                return string.Empty;
            }
        }
        if (step == 10)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
                return I18N.T(str);
            }
            else
            {
                return string.Empty;
            }
        }
        if (step == 12)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
                return I18N.T(str);
            }
            else
            {
                return string.Empty;
            }
        }
        if (step == 13)
        {
            return I18N.T("newplayer_guide_10");
        }
        if (step == 16)
        {
            return I18N.T("newplayer_guide_14");
        }
        if (step == 17)
        {
            return I18N.T("newplayer_guide_15");
        }
        if (step == 18)
        {
            return I18N.T("newplayer_guide_16");
        }
        return string.Empty;
    }

    /// <summary>
    /// Writes the same step-to-text mapping as GetNpcText straight into the drama talk label.
    /// Unlisted steps leave the label unchanged.
    /// </summary>
    public void ShowNpcTalkInfo(int step)
    {
        UILabel m_NpcDramaLable = GuideMgr.Instance.GuideDramaTalkLable.GetComponent<UILabel>();
        string str = string.Empty;
        if (step == 1)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_1");
        }
        if (step == 4)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_4");
        }
        if (step == 5)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_5");
        }
        if (step == 8)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            // With no card chosen, str is still empty here and that empty string is passed to
            // I18N.T.
            m_NpcDramaLable.text = I18N.T(str);
        }
        if (step == 10)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            m_NpcDramaLable.text = I18N.T(str);
        }
        if (step == 12)
        {
            if (CurrentRaiseCardID != 0)
            {
                str = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            m_NpcDramaLable.text = I18N.T(str);
        }
        if (step == 13)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_10");
        }
        if (step == 16)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_14");
        }
        if (step == 17)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_15");
        }
        if (step == 18)
        {
            m_NpcDramaLable.text = I18N.T("newplayer_guide_16");
        }
    }

    /// <summary>
    /// Lifts the main menu's btn_Map out of its parent into the guide root, attaches the hand to it
    /// and moves it to the front layer. This makes it the one reachable button under the mask.
    /// </summary>
    private void ShowHand_Button()
    {
        var maskSp = GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
        maskSp.SetActive(true);
		Temp_CurrentUIwidget = GuideMgr.Instance.Root.Find("UIMainMenu/Bottom/Btns/btn_Map");
		// The original parent is kept so HideHandUI can put the button back.
		widgetOldParent = Temp_CurrentUIwidget.parent;
		Temp_CurrentUIwidget.SetParent(GuideMgr.Instance.GuideRoot);
        GuideMgr.Instance.GuideDramaHand.transform.SetParent(Temp_CurrentUIwidget.transform);
        GuideMgr.Instance.GuideDramaHand.transform.localPosition = Vector3.zero;
		Temp_CurrentUIwidget.gameObject.SetLayer((int)GuideMgr.GuideLayer.UIMostFront);
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuideBlock.SetActive(false);
        GuideMgr.Instance.GuideDramaHand.SetActive(true);
        IsShowHandUI = true;
        Log.W("xiaoming ShowHand_Button 显示btn_map按钮 IsShowHandUI = " + IsShowHandUI);
        var tempCollider = Temp_CurrentUIwidget.GetComponent<BoxCollider>();
        if (tempCollider)
        {
            var tempBoxSize = tempCollider.size;
            // Enlarges the click box 100 times in x and y, for example 1.2 by 0.8 to 120 by 80.
            // HideHandUI divides by 100 to undo it, and z is set to 0 both ways.
            var tempVector3 = new Vector3(tempBoxSize.x * 100, tempBoxSize.y * 100, 0);
            tempCollider.size = tempVector3;
        }
    }

    /// <summary>
    /// Fired by the RecoverUI event. If the hand is shown, hides it and resumes the drama with the
    /// current step.
    /// </summary>
    private void RecoverUIFunc()
    {
        Log.I("login", "recv event RecoverUIFunc begin " + IsShowHandUI);
        if (IsShowHandUI)
        {
            HideHandUI();
            EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
        }
        Log.I("login", "recv event RecoverUIFunc end " + IsShowHandUI);
    }

    /// <summary>
    /// The IsShowHandUI guard means the collider is shrunk only once for each enlargement, and
    /// repeated calls do nothing.
    /// </summary>
    private void HideHandUI()
    {
        Log.W("xiaoming HideHandUI IsShowHandUI = " + IsShowHandUI);
        if (IsShowHandUI)
        {
            IsShowHandUI = false;
            var maskSp = GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
            maskSp.SetActive(false);
            // The hand goes back under the guide root before the button is returned, so it does
            // not travel back with the button.
            GuideMgr.Instance.GuideDramaHand.transform.parent = GuideMgr.Instance.GuideRoot;
            GuideMgr.Instance.GuideDramaHand.SetActive(false);
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
            GuideMgr.Instance.GuideBlock.SetActive(true);
			Temp_CurrentUIwidget.parent = widgetOldParent;
            Temp_CurrentUIwidget.gameObject.SetLayer((int)GuideMgr.GuideLayer.UI);
            var tempCollider = Temp_CurrentUIwidget.GetComponent<BoxCollider>();
            if (tempCollider)
            {
                var tempBoxSize = tempCollider.size;
                var tempVector3 = new Vector3(tempBoxSize.x / 100, tempBoxSize.y / 100, 0);
                tempCollider.size = tempVector3;
            }
        }

    }
    //生成路点
    private void CreatPath(Vector3 m_StartPOS)
    {

    }
    //删除路点
    private void DesRoad()
    {

    }

	/// <summary>
	/// Set by ShowHand_Button and used by HideHandUI to restore the button's parent.
	/// </summary>
	private Transform Temp_CurrentUIwidget;
	private Transform widgetOldParent;

    /// <summary>
    /// True between ShowHand_Button and HideHandUI. Step19 and RecoverUIFunc use it to decide
    /// whether the hand still needs undoing.
    /// </summary>
    public bool IsShowHandUI = false;
    /// <summary>
    /// 生成城抢的效果
    /// </summary>
    /// <param name="vec"></param>
    private void CreatCityEFF(Vctor2 vec, int id) {
        // Shows the chosen card's magic effect at the city tile.
        KindomSceneMgr.Instance.ShowMagicEffect(vec, id, true);
    }
    /// <summary>
    /// 点击raise card 时记录当前黑魔法卡的id
    /// </summary>
    public int CurrentRaiseCardID;
    /// <summary>
    /// 单例实例
    /// </summary>
    static public GuideDramaMgr Instance;

    /// <summary>
    /// Sends the current-guide flag with no reply handler. Step15 sends 1 before requesting the
    /// map.
    /// </summary>
    public static void SendCanLoadMap(int flag)
    {
        c2s_currentguide_flag_request request = new c2s_currentguide_flag_request();
        request.flag = (uint)flag;

        byte[] pb = Serialize.GetProtocolBuffer<c2s_currentguide_flag_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_currentguide_flag_request, pb, null);
    }

    public void SendSeverGuiDramaState()
    {
        // Progress is 1 while the drama runs and 2 once it has ended. OnCityLoadDone clears the
        // flag first, so it sends 2.
        int guideProgress = (IsGuideDramaing) == true ? 1 : 2;
        Log.I("guide", "SendSeverGuiDramaState storyProgress = " + guideProgress);
        c2s_save_story_request request = new c2s_save_story_request();
        request.story_id = (uint)guideProgress;
        byte[] pb = Serialize.GetProtocolBuffer<c2s_save_story_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_save_story_request, pb, (byte[] msgReceive) =>
        {
            var response = Serialize.Gamelogic_Deserialize<s2c_save_story_response>(msgReceive);
            // A non-success error id is only logged; nothing is retried or rolled back.
            if (response.error_id != (uint)proto.new_message.ERROR_CODE.ERR_CODE_SUCCESS)
            {
                Log.ETag("guide", "s2c_save_story_response error_id:{0}", response.error_id);
                return;
            }
        });
    }
}
