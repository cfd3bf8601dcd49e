/*
 * Keeps every UI page of the client in one scene-wide singleton, which Awake assigns before Init
 * runs. Init builds a registry of pages keyed by EUIPage. Open copies a registry entry into a new
 * UIData, adds the page component by reflection, files it in the main-root list or the front list
 * by container, and stamps it with a rising instance id. Close disposes the page and removes it,
 * through a coroutine when it is not yet initialised; both lists drive the full-screen flag, the
 * event camera and city camera movement. The scene tag, lock tag, effect and HUD helpers clone
 * templates found under the opened UI_SceneTag page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class UIMgr : MonoBehaviour {
   /// <summary>
   /// Set in Awake and cleared in OnDestroy, so Instance returns null before the first Awake and
   /// after this component is destroyed.
   /// </summary>
   private static UIMgr m_Instance;
   /// <summary>
   /// Backing field for RewardViewMgr; stays null until that property is first read.
   /// </summary>
   private RewardMgr mRewardMgr;

   /// <summary>
   /// OnDestroy pauses it by id when it is not null.
   /// </summary>
   private DG.Tweening.Tween barTween;
   public int TouchOffset = 20;
   /// <summary>
   /// Registry of page templates filled by RegisterUi. Open never shows a template itself: it
   /// copies the template's type name, IsFull, Container and Layer into a fresh UIData, so one
   /// template can back several open instances.
   /// </summary>
   private Dictionary<EUIPage, UIData> m_UIRegistered;
   /// <summary>
   /// Pages opened in the UI_Root container, in the order they were added. GetPrePage depends on
   /// that order, and GetFrontEuiPage, CheckPanel and ClearPanel all walk it.
   /// </summary>
   public List<UIData> m_queueUIOpened;
   /// <summary>
   /// Pages opened in any other container. While this list has entries, Close leaves the event
   /// system on the front camera.
   /// </summary>
   public List<UIData> m_queueUIFrontOpened;
   /// <summary>
   /// HUD entries waiting for ShowHUDText, which shows one per second. Readonly, so it is never
   /// replaced.
   /// </summary>
   private readonly Queue<UIFxInfo> _hudTextQueue = new Queue<UIFxInfo>();
   /// <summary>
   /// True between BlockingScreenTouch and FreeScreenTouch. While it is set, a second
   /// BlockingScreenTouch call returns at once and does nothing.
   /// </summary>
   public bool isBlocking;
   /// <summary>
   /// Read by CloseUITouchPanel and by the last step of GotoMyCastle to tell whether the touch
   /// panel is up.
   /// </summary>
   public bool isTouchPanelOpen;

   [HideInInspector]
   public Transform GuideRoot;

   [HideInInspector]
   public Transform BtnMostCameraSkip;

   /// <summary>
   /// Parent of the scene tag roots. Helpers look up CityLockTag, CityLvTag, CityUnlockLand and
   /// HUDText under it by name, so renaming those children breaks the lookups.
   /// </summary>
   public Transform SceneTagRoot;

   public Transform ThumbnailLabel_Root;
   public Transform ThumbnailArea_Root;

   public Transform AllianceLabel_Root;
   public Transform AllianceLevel_Root;

   public Transform CityName_Root;

   public Transform BulidChangeFx_Root;

   public Transform m_CityUnlockLand_Root;
   /// <summary>
   /// Holds the "Mid" child of each city label, plus the shop icon. Change_City_tag_Scale rescales
   /// every entry, and ClearCityLabel empties the list.
   /// </summary>
   public List<Transform> m_City_tag_List = new List<Transform>();

   /// <summary>
   /// Full-screen blocker. Init sizes its first child to the screen in UI units, and
   /// BlockingScreenTouch raises its panel depth above the current panels.
   /// </summary>
   public GameObject ScreenBlock;

   /// <summary>
   /// Maps a land id to the effect instances cloned for it. Entries are matched by GameObject name,
   /// so Add_Build_FX keeps at most one effect per name per land.
   /// </summary>
   public Dictionary<int, List<Transform>> Dic_Land_Effect = new Dictionary<int, List<Transform>>();

   /// <summary>
   /// Written by Add_Build_FX for effects whose name starts with FXFree and read by
   /// BuildingIsEffect. Remove_Build_FX and ClearAllLandTag leave it untouched.
   /// </summary>
   public Dictionary<int, TimeQueueType> TimeQueueEffect = new Dictionary<int, TimeQueueType>();
   /// <summary>
   /// True while the ShowHUDText coroutine is draining the queue. AddHUDText checks it so that it
   /// never starts a second drain.
   /// </summary>
   private bool _isShowHud;
   public Dictionary<string, UIAtlas> TempUIAtlas;

   public Transform UIHUDTextPrefab;
   public Transform UIHUDObjPrefab;

   /// <summary>
   /// Grid position stored by LockGuide and used later by GotoTask.
   /// </summary>
   internal Vctor2 KindgomGuidePos;

   internal int pType;
   internal bool hasPos;
   /// <summary>
   /// Depth lists per page. AppendDepth replaces the whole list for a page and ClearDepth drops it.
   /// </summary>
   private readonly Dictionary<EUIPage, List<int>> _pageDepths = new Dictionary<EUIPage, List<int>>();
   /// <summary>
   /// Counter behind getPageInstanceID. Init resets it, so the first page opened after Init gets id
   /// 1.
   /// </summary>
   private int current_page_ID = 0;
   private bool m_IsOpen = false;
   public Thumbnail_Magic_UI_Go m_Thumbnail_magicnet_go;
   /// <summary>
   /// Set to true by ClearPanel. Nothing in this class resets it.
   /// </summary>
   public bool HasClearPanel;
   /// <summary>
   /// Speech bubble of the mystery shop icon. MyScicalShopIcon reassigns it each time it builds the
   /// icon.
   /// </summary>
   public GameObject Talks;
   /// <summary>
   /// Builds that currently carry a change effect. SetBuildChangeTag adds to it;
   /// ClearCityBulidCahngeFx destroys the effects and empties it.
   /// </summary>
   public List<CityBuildInfo> m_City_bulidChange_List = new List<CityBuildInfo>();

   /// <summary>
   /// Created on first access and reused after that; the getter never returns null.
   /// </summary>
   public RewardMgr RewardViewMgr {
      get {
         if (mRewardMgr == null) {
            mRewardMgr = new RewardMgr();
         }

         return mRewardMgr;
      }
   }

   /// <summary>
   /// Sends an empty mystery shop info request to the game server. MyScialshpoStore handles the
   /// reply and opens the store page. The shop icon's click handler calls this.
   /// </summary>
   public void TestMyShop() {
      proto.new_message.c2s_mshop_info_request arg = new proto.new_message.c2s_mshop_info_request();
      byte[] data = Serialize.GetProtocolBuffer<proto.new_message.c2s_mshop_info_request>(arg);
      NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_mshop_info_request, data, MyScialshpoStore);
   }

   /// <summary>
   /// Sends the same request as TestMyShop, but the reply goes to RespMyScialshpoStore instead.
   /// </summary>
   public void ReqMyShop() {
      proto.new_message.c2s_mshop_info_request arg = new proto.new_message.c2s_mshop_info_request();
      byte[] data = Serialize.GetProtocolBuffer<proto.new_message.c2s_mshop_info_request>(arg);
      NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_mshop_info_request, data, RespMyScialshpoStore);
   }

   public void RespMyScialshpoStore(byte[] msg){
       proto.new_message.s2c_mshop_info_response msgbo = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_mshop_info_response>(msg);
   } 

   /// <summary>
   /// Deserialises the shop info reply and passes it to the store page as the Open parameter. It
   /// then hides the shop icon's bubble when one exists; the Unity truth test on Talks is also
   /// false for an object that was destroyed.
   /// </summary>
   public void MyScialshpoStore(byte[] msg) {
      proto.new_message.s2c_mshop_info_response msgbo =
         Serialize.Gamelogic_Deserialize<proto.new_message.s2c_mshop_info_response>(msg);
      Instance.Open(EUIPage.UI_Mystical_store, msgbo);
      if (Talks) {
         Talks.SetActive(false);
      }
   }

   /// <summary>
   /// Returns the live list, not a copy, so a caller that changes it skips the full-screen flag
   /// refresh done by AddUiData and RemoveUiData.
   /// </summary>
   public List<UIData> UIOpened {
      get { return m_queueUIOpened; }
   }

   public List<UIData> UIFrontOpened {
      get { return m_queueUIFrontOpened; }
   }

   public static UIMgr Instance {
      get { return m_Instance;}
   }

   /// <summary>
   /// BlockingScreenTouch reads this as the base depth of the screen blocker.
   /// </summary>
   public int CurPanelDepth { get; set; }

   /// <summary>
   /// Instance is assigned before Init because Init and the code it calls may already go through
   /// UIMgr.Instance.
   /// </summary>
   private void Awake() {
      m_Instance = this;
      Init();
   }
   

   /// <summary>
   /// Replaces any depth list stored for the page; it does not merge into it.
   /// </summary>
   public void AppendDepth(EUIPage page, List<int> depths) {
      _pageDepths[page] = depths;
   }

   /// <summary>
   /// Does nothing when the page has no stored depths.
   /// </summary>
   public void ClearDepth(EUIPage page) {
      if (_pageDepths.ContainsKey(page)) {
         _pageDepths.Remove(page);
      }
   }

   // Use this for initialization
   public void Init() {
      // Order matters here. The roots and ScreenBlock must be found before FreeScreenTouch uses
      // ScreenBlock. The lists and registry must exist before RegisterUi and before any Open.
      // Calling Init again replaces the lists, and the manager loses track of pages that are still
      // open without disposing them.
      current_page_ID = 0;
      GuideRoot = UnityEngineExtends.Find("MainUICamera/UIRoot/GuideRoot");
      BtnMostCameraSkip = UnityEngineExtends.Find("MainUICamera/UIRoot/GuideRoot/SkipPanel/BtnSkip");
      SceneTagRoot = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag");
      Director.Instance.InitCamOrginPos(CameraType.ExtendUiCamera);
      ThumbnailLabel_Root = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag/ThumbnailLabel");
      ThumbnailArea_Root = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag/ThumbnailArea");
      AllianceLabel_Root = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag/AllianceCityLabel/NAME");
      AllianceLevel_Root = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag/AllianceCityLabel/LV");
      CityName_Root = UnityEngineExtends.Find("MainUICamera/UIRoot/SceneTag/CityName/NAME");

      // Name labels and alliance labels start hidden.
      CityName_Root.gameObject.SetActive(false);
      AllianceLabel_Root.gameObject.SetActive(false);

      m_CityUnlockLand_Root = SceneTagRoot.Find("CityUnlockLand");

      ScreenBlock = UnityEngineExtends.Find("MainUICamera/UIRoot/ScreenBlock").gameObject;
      UIWidget blockWidget = ScreenBlock.transform.GetChild(0).GetComponent<UIWidget>();
      // Converts screen pixels to NGUI units. For example, with an activeHeight of 720 on a
      // 1920x1080 screen the scale is 0.667, so the blocker widget becomes 1280x720 and covers the
      // whole screen.
      var scale = (float) GameMgr.Instance.Uiroot.activeHeight / Screen.height;
      blockWidget.width = Mathf.CeilToInt(Screen.width * scale);
      blockWidget.height = Mathf.CeilToInt(Screen.height * scale);

      m_UIRegistered = new Dictionary<EUIPage, UIData>();
      m_queueUIOpened = new List<UIData>();
      m_queueUIFrontOpened = new List<UIData>();
      TempUIAtlas = new Dictionary<string, UIAtlas>();
      // The HUD text template lives under SceneTagRoot, while the anchor template is found
      // anywhere in the scene by the name HUDObj. ShowHUDTextMul clones both.
      UIHUDTextPrefab = SceneTagRoot.Find("HUDText");
      UIHUDObjPrefab = GameObject.Find("HUDObj").transform;

      // Must run before any Open, because Open treats a page missing from the registry as an error
      // and opens nothing.
      RegisterUi();

      EventMgr.Instance.AddEventListener<int>(EventEnum.Evt_OpenMianUI, OnDelayOpen);

      // The screen starts unblocked, and isBlocking starts false.
      FreeScreenTouch();
      SetLodingPlayStart(lodingState.UILoadDone); //  通知Loading界面UI加载完毕

      // Runs last, once the registry and lists are ready, so guide code can open pages.
      GuideMgr.Instance.InstGuide();
   }

   private void OnDelayOpen(CoreEvent<int> evt) {
      if (!m_IsOpen) {
         m_IsOpen = true;
      }
   }

   /// <summary>
   /// Shows a top notification instead of opening a page.
   /// </summary>
   public void Open_UI_Silver_pop() {
      AddMainUINotify(I18N.T("forge_75"), false);
   }

   /// <summary>
   /// In the verify build this shows an error notification in place of the first-charge page.
   /// </summary>
   public void Open_UI_first_chargepacks_pop() {
      if (VersionMgr.IsVerifyVersion) {
         AddMainUINotify(I18N.T("error_128"), false);
      }
      else {
         Open(EUIPage.UI_first_chargepacks_pop);
      }
   }

   public void Open_UI_Charge_Gift_List() {
      Open(EUIPage.UI_Charge_Gift_List);
   }

   /// <summary>
   /// Built as a new array on every read. GetFrontEuiPage treats these pages as the main menu.
   /// </summary>
   private EUIPage[] IngorEuiPages {
      get { return new[] {EUIPage.UI_SceneTag, EUIPage.UI_Over_View, EUIPage.UI_MainMenu}; }
   }

   /// <summary>
   /// Cached result of HasFullUiOpended. It is refreshed only by AddUiData, RemoveUiData and
   /// ClearUiData.
   /// </summary>
   private bool _hasFullUiOpend;
   
   public bool HasFullUiOpened {
      get {
         return _hasFullUiOpend;
      }
   }

   /// <summary>
   /// True as soon as any tracked page, in either list, was registered with IsFull. The front list
   /// is checked first so a hit there skips the main list. Pages waiting for a delayed close still
   /// count.
   /// </summary>
   private bool HasFullUiOpended() {
      bool hasFullUiOpend = false;
      
      int count = m_queueUIFrontOpened.Count;
      for (int i = 0; i < count; i++) {
         if (m_queueUIFrontOpened[i].IsFull) {
            hasFullUiOpend = true;
            break;
         }
      }
      
      if (hasFullUiOpend) {
         return true;
      }

      count = m_queueUIOpened.Count;
      for (int i = 0; i < count; i++) {
         if (m_queueUIOpened[i].IsFull) {
            hasFullUiOpend = true;
            break;
         }
      }
      return hasFullUiOpend;
   }

   
   /// <summary>
   /// Returns the newest page on top. In the front list the highest instance id wins. Only when the
   /// front list is empty is the main list used, where UI_Empty is skipped and each ignored page
   /// sets the result to UI_MainMenu. Example: main list [MainMenu id 3, BuildingList id 5, Empty
   /// id 7] gives BuildingList. A later ignored entry replaces any earlier pick with UI_MainMenu.
   /// Both lists empty gives UI_Null.
   /// </summary>
   public EUIPage GetFrontEuiPage() {
      EUIPage frontUi = EUIPage.UI_Null;
      int innerId;
      int countui = m_queueUIFrontOpened.Count;
      if (countui > 0) {
         frontUi = m_queueUIFrontOpened[0].PageID;
         innerId = m_queueUIFrontOpened[0].ID;
         for (int i = 1; i < countui; i++) {
            if (m_queueUIFrontOpened[i].ID > innerId) {
               innerId = m_queueUIFrontOpened[i].ID;
               frontUi = m_queueUIFrontOpened[i].PageID;
            }
         }
      }

      if (frontUi != EUIPage.UI_Null) {
         return frontUi;
      }

      int count = m_queueUIOpened.Count;
      innerId = 0;
      for (int i = 0; i < count; i++) {
         if (IngorEuiPages.Contains(m_queueUIOpened[i].PageID)) {
            frontUi =  EUIPage.UI_MainMenu;
         }
         else if (m_queueUIOpened[i].ID > innerId
                  && m_queueUIOpened[i].PageID != EUIPage.UI_Empty) {
            innerId = m_queueUIOpened[i].ID;
            frontUi = m_queueUIOpened[i].PageID;
         }
      }
      return frontUi;
   }

   /// <summary>
   /// These typed wrappers log the argument and forward it, boxed as object, to the private Open.
   /// </summary>
   public void OpenWithString(EUIPage page, string arg) {
      Log.I("ui", "open {0} arg:{1}", page, arg);
      Open(page, arg);
   }

   public void OpenWithBool(EUIPage page, bool arg) {
      Log.I("ui", "open {0} arg:{1}", page, arg);
      Open(page, arg);
   }

   public void OpenWithInt(EUIPage page, int arg) {
      Log.I("ui", "open {0} arg:{1}", page, arg);
      Open(page, arg);
   }

   public void OpenWithList<T>(EUIPage page, List<T> list) {
      Log.I("ui", "open {0} arg:{1}", page, list != null ? list.ToString() : "null");
      Open(page, list);
   }

   public void OpenWithObj(EUIPage page, object obj) {
      Log.I("ui", "open {0} arg:{1}", page, obj != null ? obj.ToString() : "null");
      Open(page, obj);
   }

   public void Open(EUIPage page) {
      Log.I("ui", "open {0}", page);
      Open(page, null);
   }

   /// <summary>
   /// Central open path. UI_ShowTips is closed first, so a new dialog replaces the one on screen
   /// instead of being sent to its Show. The steps before the registry check run for every request,
   /// even for a page already open.
   /// </summary>
   private void Open(EUIPage page, object param) {
      if (page == EUIPage.UI_ShowTips && GetPage(page) != null) {
         Close(page);
      }

      // When the moved touch panel is up, any request first clears the land highlight.
      if (GetPage(EUIPage.UI_TouchPanel_Moved) != null) {
         EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.Evt_KL_ClearLandLight, true));
      }

      if (KindomSceneMgr.Instance != null) {
         if (page != EUIPage.UI_Kingdom)
            KindomSceneMgr.Instance.Clear_KingdomLandArmy_Click();
      }

      // The touch panel is closed before any other page opens. The skip popup and an active guide
      // keep it open.
      if (page != EUIPage.UI_skip_POP && !GuideMgr.Instance.IsGuideing) {
         CloseUITouchPanel();
      }

      if (m_UIRegistered.ContainsKey(page)) {
         // A live instance of the page is reused: it gets Show(param), and the method returns
         // before CheckPanel runs. Instances waiting for a delayed close are passed over, so a
         // second instance of the same page can be created next to them.
         for (int i = 0; i < m_queueUIOpened.Count; i++) {
            if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
               Log.I("ui", "{0} has opened in MainUICamera and show it", page);
               m_queueUIOpened[i].UI.Show(param);
               return;
            }
         }

         for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
            if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
               Log.I("ui", "{0} has opened in FrontUiCamera and show it", page);
               m_queueUIFrontOpened[i].UI.Show(param);
               return;
            }
         }

         UIData uiData = new UIData(m_UIRegistered[page].UIName, m_UIRegistered[page].IsFull,
            m_UIRegistered[page].Container, m_UIRegistered[page].Layer);
         UIBase ui = null;
         try {
             // The registered name comes from typeof(X).Name and carries no namespace.
             // Type.GetType therefore finds only types in the global namespace of this assembly or
             // of the core library. When the lookup returns null, AddComponent throws, and the
             // exception is caught and reported. Every page component lands on this manager's
             // GameObject.
             ui = gameObject.AddComponent(System.Type.GetType(uiData.UIName)) as UIBase;
         } catch (Exception ex) {
            GalveniaSDK.ReportException(ex, "add component fail " + uiData.UIName);
         }

         if (ui)
         {            
            uiData.UI = ui;
            uiData.PageID = page;

            // Main-root pages go to m_queueUIOpened. Every other container goes to the front list
            // and moves UI events to the front camera, except for explain tips.
            if (uiData.Container == EUIContainer.UI_Root)
            {
               AddUiData(m_queueUIOpened, uiData);
            }
            else
            {
               AddUiData(m_queueUIFrontOpened, uiData);
               if (page != EUIPage.UI_Explain_Tips)
               {
                  // 设置UI前置摄影机
                  GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
               }
            }

            // The id is assigned after the entry is filed but before ui.Open, so the page already
            // knows its id while it opens. CloseOpenedUI uses the id to tell apart instances of
            // the same page.
            uiData.ID = getPageInstanceID(uiData);

            ui.Open(uiData, param);
         }
         else
         {
           Log.ETag("ui", "Convert UIBase fail");
         }
      }
      else
      {
         Log.ETag("ui", "ui [" + page + "] not register ,please add ui use registerUI first!");
      }

      // Runs after creating a page and after an unregistered request, but not after the reuse
      // path, which returns earlier.
      CheckPanel();
   }

   /// <summary>
   /// All list changes that should update HasFullUiOpened go through these three helpers. A null
   /// list is ignored.
   /// </summary>
   public void AddUiData(List<UIData> list, UIData data) {
      if (list != null) {
         list.Add(data);
         _hasFullUiOpend = HasFullUiOpended();
      }
   }

   public void RemoveUiData(List<UIData> list, int index) {
      // An index at or past Count is ignored. A negative index passes the guard and List.RemoveAt
      // throws.
      if (list != null && list.Count > index) {
         list.RemoveAt(index);
         _hasFullUiOpend = HasFullUiOpended();
      }
   }

   public void ClearUiData(List<UIData> list) {
      if (list != null) {
         list.Clear();
         _hasFullUiOpend = HasFullUiOpended();
      }
   }

   /// <summary>
   /// The request blocker is the UI_Popup page. ClearPanel never closes it.
   /// </summary>
   public void OpenReqBlock() {
      Log.DTag("net", "Open ReqBlock");
      Open(EUIPage.UI_Popup);
   }

   public void OpenReqBlockWithDuration(int duration) {
      Log.DTag("net", "Open ReqBlock WithDuration:{0}", duration);
      Open(EUIPage.UI_Popup);
      // Invoke takes seconds, so the int argument converts exactly; 3 closes after 3 s. Each call
      // queues its own invoke.
      Invoke("CloseReqBlockWithDuration", duration);
   }

   protected void CloseReqBlockWithDuration() {
      // The first delayed close cancels every pending one, so earlier timers cannot close a
      // blocker that was opened later.
      CancelInvoke("CloseReqBlockWithDuration");
      Log.DTag("net", "Close ReqBlock WithDuration");
      Close(EUIPage.UI_Popup);
   }

   public void CloseReqBlock() {
      Close(EUIPage.UI_Popup);
   }

   private IEnumerator delayTime(bool isDelay, UIBase ui, UIData uiData, object param = null) {
      if (isDelay) {
         yield return new WaitForSeconds(6f);
      }

      Debug.Log("加载");
      ui.Open(uiData, param);

      yield return null;
   }

   /// <summary>
   /// Deferred close for a page closed before IsInit. It polls every frame until the page is
   /// initialised, disposes it, then removes the entry that matches both PageID and ID. Matching
   /// the id leaves alone a newer instance of the same page opened meanwhile. It switches the event
   /// camera like Close does.
   /// </summary>
   private IEnumerator CloseOpenedUI(UIData uiData) {
      while (!uiData.IsInit) {
         yield return 0;
      }

      uiData.UI.Dispose();

      if (uiData.Container == EUIContainer.UI_Root) {
         for (int i = 0; i < m_queueUIOpened.Count; i++) {
            if (m_queueUIOpened[i].PageID == uiData.PageID && m_queueUIOpened[i].ID == uiData.ID) {
               RemoveUiData(m_queueUIOpened, i);
               CheckPanel();
            }
         }
      } else {
         for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
            if (m_queueUIFrontOpened[i].PageID == uiData.PageID && m_queueUIFrontOpened[i].ID == uiData.ID) {
               RemoveUiData(m_queueUIFrontOpened, i);
               if (m_queueUIFrontOpened.Count > 0) {
                  // 设置前端ui摄影机
                  GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
               } else if (!GuideMgr.Instance.IsGuideing) {
                  // 设置主UI摄影机
                  GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
               }
            }
         }
      }
   }

   /// <summary>
   /// Disposes every tracked page in both lists and then clears them. It does not run CheckPanel or
   /// change the event camera.
   /// </summary>
   public void ReleaseAllUI() {
      Log.E("UIMgr  ReleaseAllUI !!!");
      UIData uiData = null;
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         uiData = m_queueUIOpened[i];
         uiData.UI.Dispose();
      }

      uiData = null;
      ClearUiData(m_queueUIOpened);

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         uiData = m_queueUIFrontOpened[i];
         uiData.UI.Dispose();
      }

      uiData = null;
      ClearUiData(m_queueUIFrontOpened);
   }

   public void Close(EUIPage page) {
      // The close event and the wait-event completion are raised before any lookup, so listeners
      // hear about the close even when the page is not open.
      EventMgr.Instance.DispatchEvent(new CoreEvent<EUIPage>(EventEnum.Evt_CloseUIPage, page));

      EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 10, (int) page);

      Log.I("ui", "close {0}", page);
      // Closing the moved touch panel also clears the kingdom land selection and resets the move
      // model.
      if (page == EUIPage.UI_TouchPanel_Moved) {
         KindomSceneMgr.Instance.Clear_Land_From_Dic();
         KindomSceneMgr.Instance.Reset_Move_Model();
      }

      // ClearAllTipsDelyTimeId itself calls Close on UI_Explain_Tips. Skipping it for that page
      // keeps the two methods from calling each other forever.
      if (page != EUIPage.UI_Explain_Tips) {
         ClearAllTipsDelyTimeId();
      }

      // In the main list only the first live instance is closed, and a hit there returns before
      // the front list is searched. Instances already flagged for delayed close are skipped, so
      // closing twice does not start a second coroutine.
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            UIData uiData = m_queueUIOpened[i];
            
            // Disposing a page that has not finished initialising is deferred. The flag hides the
            // entry from GetPage, Show and Hide right away.
            if (!uiData.IsInit) {
               uiData.IsDelayClose = true;
               StartCoroutine(CloseOpenedUI(uiData));
               return;
            }

            uiData.UI.Dispose();
            RemoveUiData(m_queueUIOpened, i);
            i--;
            CheckPanel();
            return;
         }
      }

      // In the front list, every live instance of the page is closed, because i is stepped back
      // after each removal. CheckPanel is not run for front pages.
      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            UIData uiData = m_queueUIFrontOpened[i];

            if (!uiData.IsInit) {
               uiData.IsDelayClose = true;
               StartCoroutine(CloseOpenedUI(uiData));
               return;
            }

            uiData.UI.Dispose();
            RemoveUiData(m_queueUIFrontOpened, i);
            i--;
            // While other front pages remain, input stays on the front camera. When the list
            // empties, it returns to the main UI camera unless a guide is running.
            if (m_queueUIFrontOpened.Count > 0) {
               // 设置前端ui摄影机

               GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
            } else if (!GuideMgr.Instance.IsGuideing) {
               // 设置主UI摄影机
               GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
            }
         }
      }
   }

   //如果主界面相机被打开过，判断界面是需要继续移动还是停止移动
   //如果除主界面外的界面被打开，判断主界面是需要继续移动还是停止移动
   private void CheckPanel() {
      // Only acts in the city scene. Any main-list page outside the listed HUD-style pages stops
      // free camera movement; otherwise movement is turned back on. Example: [MainMenu, SceneTag,
      // BuildingList] stops it. Front pages are never considered.
      if (CitySceneMgr.Instance != null) {
         if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) {
            return;
         }

         for (int i = 0; i < m_queueUIOpened.Count; i++) {
            if (m_queueUIOpened[i].PageID == EUIPage.UI_MainMenu ||
                m_queueUIOpened[i].PageID == EUIPage.UI_Empty ||
                m_queueUIOpened[i].PageID == EUIPage.UI_Kingdom ||
                m_queueUIOpened[i].PageID == EUIPage.UI_SceneTag ||
                m_queueUIOpened[i].PageID == EUIPage.UI_TouchPanel ||
                m_queueUIOpened[i].PageID == EUIPage.UI_Notify ||
                m_queueUIOpened[i].PageID == EUIPage.UI_Over_View ||
                m_queueUIOpened[i].PageID == EUIPage.UI_TaskReWard ||
                m_queueUIOpened[i].PageID == EUIPage.UI_Alert_message ||
                m_queueUIOpened[i].PageID == EUIPage.Ui_ShowPower ||
                m_queueUIOpened[i].PageID == EUIPage.UI_System_Margin) {
               continue;
            }

            // 关闭主界面相机的自由移动
            CitySceneMgr.Instance.StopMainCameraMove();
            return;
         }

         // 打开主界面相机的自由移动
         CitySceneMgr.Instance.OpenMainCameraMove();
      }
   }

   /// <summary>
   /// Searches the main list first, then the front list, and returns the first instance not waiting
   /// for a delayed close. Callers therefore see a closing page as already closed. Returns null
   /// when nothing matches.
   /// </summary>
   public UIData GetPage(EUIPage page) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            return m_queueUIOpened[i];
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            return m_queueUIFrontOpened[i];
         }
      }

      return null;
   }

   /// <summary>
   /// Returns the entry just before the page in insertion order. A page at index 0 of the main list
   /// returns null at once, without looking at the front list. When the previous entry is waiting
   /// for a delayed close, the scan goes on to later matches.
   /// </summary>
   public UIData GetPrePage(EUIPage page) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page) {
            if (i == 0) {
               return null;
            } else if (!m_queueUIOpened[i - 1].IsDelayClose) {
               return m_queueUIOpened[i - 1];
            }
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page) {
            if (i == 0) {
               return null;
            } else if (!m_queueUIFrontOpened[i - 1].IsDelayClose) {
               return m_queueUIFrontOpened[i - 1];
            }
         }
      }

      return null;
   }

   /// <summary>
   /// Closes by page id, so Close acts on the first live instance with that id, which may not be
   /// the entry GetPrePage found.
   /// </summary>
   public void ClosePrePage(EUIPage page) {
      UIData uiData = GetPrePage(page);
      if (uiData != null) {
         Close(uiData.PageID);
      }
   }

   /// <summary>
   /// Forwards to the first live instance, main list first. Nothing happens when the page is not
   /// open. Hide and both Offset overloads use the same lookup.
   /// </summary>
   public void Show(EUIPage page, object data = null) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            m_queueUIOpened[i].UI.Show(data);
            return;
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            m_queueUIFrontOpened[i].UI.Show(data);
            return;
         }
      }
   }

   public void Hide(EUIPage page) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            m_queueUIOpened[i].UI.Hide();
            return;
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            m_queueUIFrontOpened[i].UI.Hide();
            return;
         }
      }
   }

   public void Offset(EUIPage page) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            m_queueUIOpened[i].UI.Offset();
            return;
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            m_queueUIFrontOpened[i].UI.Offset();
            return;
         }
      }
   }

   public void Offset(EUIPage page, bool _out) {
      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == page && !m_queueUIOpened[i].IsDelayClose) {
            m_queueUIOpened[i].UI.Offset(_out);
            return;
         }
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == page && !m_queueUIFrontOpened[i].IsDelayClose) {
            m_queueUIFrontOpened[i].UI.Offset(_out);
            return;
         }
      }
   }

   /// <summary>
   /// Pre-increments the counter, so ids start at 1. If the counter ever wraps to zero or below, it
   /// restarts at 1, which keeps every id positive.
   /// </summary>
   private int getPageInstanceID(UIData uiData) {
      current_page_ID++;
      if (current_page_ID <= 0) {
         current_page_ID = 1;
      }

      return current_page_ID;
   }

   //当UI加载进度完成时调用此函数
   public static void SetLodingPlayStart(lodingState state) {
      EventMgr.Instance.DispatchEvent(new CoreEvent<lodingState>(EventEnum.Evt_SetLoadingPlayStart, state));
   }

   public void ClearUIPanel(float delayTime = 0f) {
      // Any delay within float tolerance of zero clears the panels right away. Otherwise
      // ClearPanel runs later through Invoke by name.
      if (!Mathf.Approximately(delayTime, 0f)) {
         Invoke("ClearPanel", delayTime);
      } else {
         ClearPanel();
      }
   }

   /// <summary>
   /// Hides the opening view if one exists, then closes every front page except the request
   /// blocker. It closes every main page except the base pages listed below.
   /// </summary>
   private void ClearPanel() {
      GameObject OpeningView = GameObject.Find("MainUICamera/UIRoot/OpeningView");
      if (OpeningView != null) {
         OpeningView.SetActive(false);
      }

      for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
         if (m_queueUIFrontOpened[i].PageID == EUIPage.UI_Popup) {
            continue;
         }

         // The i-- step assumes UI.Close removed the entry, so the next page has shifted into
         // index i and must be checked. An entry left in place and flagged for delayed close is
         // stepped over instead.
         m_queueUIFrontOpened[i].UI.Close();

         if (i < m_queueUIFrontOpened.Count && !m_queueUIFrontOpened[i].IsDelayClose) {
            i--;
         }
      }

      for (int i = 0; i < m_queueUIOpened.Count; i++) {
         if (m_queueUIOpened[i].PageID == EUIPage.UI_MainMenu ||
             m_queueUIOpened[i].PageID == EUIPage.UI_Empty ||
             m_queueUIOpened[i].PageID == EUIPage.UI_Kingdom ||
             m_queueUIOpened[i].PageID == EUIPage.UI_SceneTag ||
             m_queueUIOpened[i].PageID == EUIPage.UI_Over_View ||
             m_queueUIOpened[i].PageID == EUIPage.UI_AllianceCity) {
            continue;
         }

         m_queueUIOpened[i].UI.Close();

         if (i < m_queueUIOpened.Count && !m_queueUIOpened[i].IsDelayClose) {
            i--;
         }
      }

      HasClearPanel = true;
   }

   /// <summary>
   /// Each entry gives the component's type name, whether the page counts as full screen, its
   /// container and its layer. Dictionary.Add throws on a duplicate key, so every page id may be
   /// registered once.
   /// </summary>
   private void RegisterUi() {
       m_UIRegistered.Add(EUIPage.UI_ChapterReward, new UIData(typeof(UIChapterReward).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_LeagueFailedHelpUI, new UIData(typeof(UILeagueFailedHelp).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Forging_EnchantingUI, new UIData(typeof(UIForging_EnchantingUI).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Forging_Refining, new UIData(typeof(UIEquipRefin).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_JoinAlliance_pop, new UIData(typeof(UIJoinAlliance).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MainMenu, new UIData(typeof(UIMainMenu).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_SpeedUp, new UIData(typeof(UISpeedUp).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ResourseList, new UIData(typeof(UIResourceList).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BuildingList, new UIData(typeof(UIBuildingList).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       // One of the eleven entries in the front container. The others are ShowTips, CardsUpGrade,
       // MagicHelpCount, KingdomSearchPop, Dragon_Gift_Pop, skip_POP, Guider_Mask, Explain_Tips,
       // Maintenance and PlayerGuideTribe.
       m_UIRegistered.Add(EUIPage.UI_Popup, new UIData(typeof(UIPopUp).Name, false, EUIContainer.UI_Front,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ShowTips, new UIData(typeof(UIShowTips).Name, false, EUIContainer.UI_Front,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Kingdom, new UIData(typeof(UIKingdom).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BuildingPop, new UIData(typeof(UIBuildingPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TouchPanel, new UIData(typeof(UITouchPanel).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_SceneTag, new UIData(typeof(SceneTagItem).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Chapter_Reward, new UIData(typeof(UiChapterReward).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceMain, new UIData(typeof(UIAllianceMain).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Training, new UIData(typeof(UITraining).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_marchPrepare, new UIData(typeof(UImarchPrepare).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_marchList, new UIData(typeof(UImarchList).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CardsUpGrade,
           new UIData(typeof(UICardsUpGrade).Name, true, EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Margin, new UIData(typeof(UISystemMargin).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicCards, new UIData(typeof(UIMagicCards).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicExp, new UIData(typeof(UIMagicExp).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicPlay, new UIData(typeof(UIMagicPlay).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CityView, new UIData(typeof(UICityOverview).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Game_Act, new UIData(typeof(UiGameAct).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_RaceSelect, new UIData(typeof(UIRaceSelect).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_KingdomPop, new UIData(typeof(UIKingdomPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_DetialReport, new UIData(typeof(UIDetialReport).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BattleReport, new UIData(typeof(UIBattleReport).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceHelp, new UIData(typeof(UIAllianceHelp).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_DetailList, new UIData(typeof(UIDetialList).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_UnlockLand, new UIData(typeof(UIUnlockLand).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_Total, new UIData(typeof(UIEmail_Total).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_Write, new UIData(typeof(UIEmail_Write).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_ReadEnter, new UIData(typeof(UIEmail_ReadEnter).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_ShowPower, new UIData(typeof(UiShowPower).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Technology, new UIData(typeof(UITechnology).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceManger, new UIData(typeof(UIAllianceManger).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceInvitMgr, new UIData(typeof(UIAllianceInvitMgr).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ItemMain, new UIData(typeof(UIItemBackpackAndShop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroList, new UIData(typeof(UIHeroList).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroParticularInfo, new UIData(typeof(UIHeroParticularInfo).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_UIHeroPostSet, new UIData(typeof(UIHeroJob).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroChangeCommon, new UIData(typeof(UIHeroChangeCommon).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ReserveService, new UIData(typeof(UIReserveService).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceNew, new UIData(typeof(UIAllianceNew).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Thumbnail, new UIData(typeof(UIThumbnail).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_private, new UIData(typeof(UIEmail_private).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroImageSelect, new UIData(typeof(UIHeroImageSelect).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_Collect, new UIData(typeof(UIEmail_Collect).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_Lea_Notify, new UIData(typeof(UIEmail_Lea_Notify).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TransportRes, new UIData(typeof(UITransportRes).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BuffList, new UIData(typeof(UIBuffList).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_March_Attack_Monster, new UIData(typeof(UIMarch_Attack_Monster).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TreatArmy, new UIData(typeof(UITreatArmy).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BuildCheck, new UIData(typeof(UIBuildingCheck).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_System,
          new UIData(typeof(UIEmail_System).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_TransRes, new UIData(typeof(UIEmail_TransRes).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Email_Battle_Hero, new UIData(typeof(UIEmail_Battle_Hero).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceColorSelect, new UIData(typeof(UIAllianceColorSelect).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MoveCastel, new UIData(typeof(UIMoveCastel).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MarchTouchPanel, new UIData(typeof(UIMarchTouchPanel).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceEditName, new UIData(typeof(UIAllianceEditName).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroProperty, new UIData(typeof(UIHeroProperty).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_PlayerInfo, new UIData(typeof(UIPlayerInfo).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicProperty, new UIData(typeof(UIMagicProperty).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CityAddition, new UIData(typeof(UICityAddition).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MoreMenu, new UIData(typeof(UIMoreMenu).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicBox, new UIData(typeof(UIMagicBox).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicRemove, new UIData(typeof(UIMagicRemove).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicHelpCount, new UIData(typeof(UIMagicHelpCount).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceEditDisc, new UIData(typeof(UIAllianceEidtDisc).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceRequMgr, new UIData(typeof(UIAllianceRequeMgr).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Reward, new UIData(typeof(UIReward).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Growth_Fund, new UIData(typeof(UiGrowthFund).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_KingdomSearchPop, new UIData(typeof(UIKingdomSearchPop).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TaskEnter, new UIData(typeof(UITaskEnter).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TaskEmpire, new UIData(typeof(UITaskEmpire).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TaskDetial, new UIData(typeof(UITaskDetial).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       // UI_Notify and UI_NotifyEx share one component type under different page ids.
       // AddMainUINotify picks between them, and one of each can be open at once.
       m_UIRegistered.Add(EUIPage.UI_Notify, new UIData(typeof(UINotify).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_NotifyEx, new UIData(typeof(UINotify).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TownHall, new UIData(typeof(UITownHall).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       // Registered as full screen, so an open UI_Empty makes HasFullUiOpened true even though
       // GetFrontEuiPage skips it.
       m_UIRegistered.Add(EUIPage.UI_Empty, new UIData(typeof(UIEmpty).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate_Res, new UIData(typeof(UIAlliance_Donate_Res).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate_ResPop, new UIData(typeof(UIAlliance_Donate_ResPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate_Statistic, new UIData(typeof(UIAlliance_Donate_Statistic).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_pop_Donate, new UIData(typeof(UIAlliance_pop_Donate).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Recon_Request, new UIData(typeof(UIRecon_Request).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Recon_Response_Email, new UIData(typeof(UIRecon_Response_Email).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Recon_Pasiva_Info, new UIData(typeof(UIRecon_Pasiva_Info).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_World_Boss, new UIData(typeof(UIWorldBoss).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Recon_Pasiva_ArmyInfo, new UIData(typeof(UIRecon_Pasiva_ArmyInfo).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ChatSystem, new UIData(typeof(UIChatSystem).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_PrivateFriendList, new UIData(typeof(UIPrivateFriends).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_PrivateChatSystem, new UIData(typeof(UIPrivateChatSystem).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate_Item, new UIData(typeof(UIAlliance_Donate_Item).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate_ItemPop, new UIData(typeof(UIAlliance_Donate_ItemPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceCity, new UIData(typeof(UIAllianceCity).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceBuildMgr, new UIData(typeof(UIAllianceBuildMgr).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_strengthPOP, new UIData(typeof(UIAlliance_strengthPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_ChatShare, new UIData(typeof(UIChatShare).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Employbarbarian, new UIData(typeof(UIEmploybarbarian).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_TechnologyCalendar, new UIData(typeof(UIAlliance_TechnologyCalendar).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_DonateTechnology, new UIData(typeof(UIAlliance_DonateTechnology).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Technology, new UIData(typeof(UIAlliance_Technology).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_UIAlliance_TechnologyUpgrade, new UIData(typeof(UIAlliance_TechnologyUpgrade).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroExpItem, new UIData(typeof(UIHeroExpItem).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_City_DressedUP, new UIData(typeof(UiCityDressedUp).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Barracks, new UIData(typeof(UIAllianceBarracks).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Barracks_Details, new UIData(typeof(UIAllianceBarrackDetails).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Donate, new UIData(typeof(UIAllianceDonates).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Hire, new UIData(typeof(UIAllianceHirePop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Resourcessituation, new UIData(typeof(UIAlliance_Resourcessituation).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_ranking, new UIData(typeof(UIAlliance_ranking).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Shop_Log, new UIData(typeof(UIAllianceShopLog).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Hostile, new UIData(typeof(UIAlliance_Hostile).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Battle_Mass_Select_Timer, new UIData(typeof(UISelectBattleMassTimer).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Battle_Mass_User_Item, new UIData(typeof(UIUserBattleMassItem).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Battle_Mass_Message, new UIData(typeof(UIBattleMass).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_war, new UIData(typeof(UIAlliance_war).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_WarRecord, new UIData(typeof(UIAlliance_WarRecord).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_HeroSkill, new UIData(typeof(UIHeroSkill).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Language, new UIData(typeof(UIAlliance_Language).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_ShieldUI, new UIData(typeof(UIAlliance_ShieldUI).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Daily_Task, new UIData(typeof(UIDailyTask).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_AllianceShop, new UIData(typeof(UIAllianceShop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_FlagManagement, new UIData(typeof(UIAlliance_FlagManagement).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Ranking_Main, new UIData(typeof(UIRankingMain).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Ranking_Details, new UIData(typeof(UIRankingDetails).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Word_Pop, new UIData(typeof(UIWordPop).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_monster_thatPOP, new UIData(typeof(UImonster_thatPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_FarmPOP, new UIData(typeof(UIFarmPOP).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Embassy, new UIData(typeof(UIEmbassy).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_ACC_Order, new UIData(typeof(UIAlliance_ACC_Order).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Search, new UIData(typeof(UISearch).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_SysteamSet, new UIData(typeof(UISysteamSet).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Push_Message, new UIData(typeof(UIPushMessage).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Account_Bind, new UIData(typeof(UIAccountBind).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Technology_Details, new UIData(typeof(UITechnologyDetails).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Population_Pop, new UIData(typeof(UIPopulationPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Resource_List_Pop, new UIData(typeof(UIResourceListPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Change_Hero_Model, new UIData(typeof(UIChangeHeroModel).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Change_Hero_Model_Pop, new UIData(typeof(UIChangeHeroModelPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Dragon_Gift, new UIData(typeof(UIDragonGift).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Magic_Guide_Pop, new UIData(typeof(UIMagicGuidePop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Dragon_Gift_Pop, new UIData(typeof(UIDragonGiftPop).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Join_Alliance_Pop, new UIData(typeof(UIJoinAlliancePop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_OnLine, new UIData(typeof(UISystemOnLine).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Charge_Gift_List, new UIData(typeof(UIChargeGiftList).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Privilege_Details, new UIData(typeof(UIPrivilegeDetails).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Buy_Gift_Reward, new UIData(typeof(UIBuyGiftReward).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Over_View, new UIData(typeof(UIOverview).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Get_LiveNessBox, new UIData(typeof(UiShowRewardListEx).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Get_LiveNessBox2, new UIData(typeof(UiShowRewardListEx2).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Show_Guide_Reward, new UIData(typeof(UIShowGuideReward).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_first_chargepacks_pop, new UIData(typeof(UIfirstchargepacks_pop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_skip_POP, new UIData(typeof(UIskip_POP).Name, false, EUIContainer.UI_Front,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Spell_record, new UIData(typeof(UISpell_record).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Impeachment_pop, new UIData(typeof(UIImpeachment_pop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Abdicate, new UIData(typeof(UIAlliance_Abdicate).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Rule_Pop, new UIData(typeof(UIRulePop).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Debug, new UIData(typeof(UIDebug).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_Gift, new UIData(typeof(UIAllianceGift).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alliance_TransferPOP, new UIData(typeof(UIAlliance_TransferPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Firing_Troops_POP, new UIData(typeof(UIFiringTroopsPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_FindResource, new UIData(typeof(UIFindResource).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicBuff, new UIData(typeof(UIMagicBuff).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Guider_Mask, new UIData(typeof(UIGuiderMask).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Decomposite, new UIData(typeof(UIEquipDecomposite).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Live_Ness, new UIData(typeof(UILiveNessView).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Expedition_Select, new UIData(typeof(UIExpeditionSelectView).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Expedition_Select_Detail,
          new UIData(typeof(UIExpeditionSelectDetailView).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Participant_Pop, new UIData(typeof(UiParticipantPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CDKey, new UIData(typeof(UiCdKey).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_School,
          new UIData(typeof(UISystemSchool).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Pop,
          new UIData(typeof(UISystemPop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Research,
          new UIData(typeof(UISystemResearch).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Tree,
          new UIData(typeof(UISystemTree).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Country,
          new UIData(typeof(UISystemCountry).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Reform, new UIData(typeof(UIReformSystemPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Explain_Tips, new UIData(typeof(UIExplainTips).Name, false,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_March_Army_Detail, new UIData(typeof(UIMarchArmyDetail).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_MagicCards_Treasure, new UIData(typeof(UIMagicCards_Treasure).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TaskReWard, new UIData(typeof(UITaskReWard).Name, false, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_TouchPanel_Moved, new UIData(typeof(UITouchPanel_Moved).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CommonReWard, new UIData(typeof(UICommonReWard).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Vip_Interface, new UIData(typeof(UIVipInterface).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Use_Item_Response, new UIData(typeof(UIUseItemResponse).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_ChangeHeroEquip, new UIData(typeof(UiChangeHeroEquip).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Use_Item_ReName, new UIData(typeof(UIUseItemReName).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Use_Item_Pop,
          new UIData(typeof(UIUseItemPop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Buy_Item_Pop,
          new UIData(typeof(UIShopItemPop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_BuyMysticalPoP,
          new UIData(typeof(UIMysticalStoreItemPop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_CityChangeBulid, new UIData(typeof(UIUseChangeBulidItemPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Alert_message,
          new UIData(typeof(UIAlert_message).Name, false, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_System_Explain,
          new UIData(typeof(UISystemExplain).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Office_Guide_Explain,
          new UIData(typeof(UIOfficeGuideExplain).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Forge,
          new UIData(typeof(UIEquipForge).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Forge_Warehouse,
          new UIData(typeof(UIForgeWarehouse).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Make,
          new UIData(typeof(UIEquipForgeMake).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Make_Condition, new UIData(typeof(UIEquipMakeCondition).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Details,
          new UIData(typeof(UIEquipDetails).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Equip_Upgrade,
          new UIData(typeof(UIEquipUpgrade).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Holy_handlingPOP, new UIData(typeof(UIHoly_handlingPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Item_Synthesis, new UIData(typeof(UISynthesisMapPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Use_Treasure_Map,
          new UIData(typeof(UIHolyPop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Relics_Details,
          new UIData(typeof(UIRelicsDetails).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Relics_Rumor,
          new UIData(typeof(UIRelicsRumor).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Relics_Worship,
          new UIData(typeof(UIRelicsWorship).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Change_Relics_Preview,
          new UIData(typeof(UIChangeRelicsPreview).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_See_holyPOP,
          new UIData(typeof(UISee_holyPOP).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Change_Relics_Use_Item, new UIData(typeof(UIUseChangeRelicsItem).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Show_Obtain_Award, new UIData(typeof(UIRewardShow).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Activity_Sign, new UIData(typeof(UIActivitySign).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Open_SevenDay, new UIData(typeof(UISevenDay).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_FirstRechargePOP, new UIData(typeof(UIFirstRechargePOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Open_Limit_Activites, new UIData(typeof(UILimitActivites).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Open_Alliance_Buff, new UIData(typeof(UIAllianceBuff).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_WorldMap, new UIData(typeof(UIWorldMap).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Player_Head_Pop, new UIData(typeof(UIPlayerHeadPop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Prison, new UIData(typeof(UIPrison).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_InlayGem, new UIData(typeof(UiInlayGem).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Chapter, new UIData(typeof(UiChapter).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Prison_Pop, new UIData(typeof(UIPrisonPop).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Garrison, new UIData(typeof(UIGarrison).Name, true, EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Maintenance, new UIData(typeof(UIMaintenance).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Magic_Point_Info, new UIData(typeof(UIAreaNodeInfo).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Magic_Point_Shop, new UIData(typeof(UIAreaNodeShop).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Activites_Center, new UIData(typeof(UIActiviteCenter).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Mystical_store, new UIData(typeof(UIMystical_store).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_JieSuanpop, new UIData(typeof(UIJieSuanPOP).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UIRefined_success,
          new UIData(typeof(UIRefined_successUI).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_Ship_Trade, new UIData(typeof(UiShipTrade).Name, true,
          EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_AllianceHero_Reward, new UIData(typeof(UiAllianceHeroReward).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_City_Report, new UIData(typeof(UiCityReport).Name, true,
          EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_System_Bulltin, new UIData(typeof(UiSystemBulltin).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Magic_WorkShop,
          new UIData(typeof(UiMagicWorkShop).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Magic_WorkShopMaterial, new UIData(typeof(UiMagicWorkShopMaterial).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Race_Detail, new UIData(typeof(UiRaceDetail).Name, true,
          EUIContainer.UI_Root,
          EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.UI_GetNewEquip, new UIData(typeof(UIEquipGetNewEquip).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_ChoiceLanguage, new UIData(typeof(UIChoice_language).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_PlayerGuideTribe, new UIData(typeof(UiPlayerGuideTribe).Name, true,
          EUIContainer.UI_Front, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_PlayerGuideArmy, new UIData(typeof(UiPlayerGuideArmy).Name, true,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_Casino,
          new UIData(typeof(UiCasino).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_SharePop,
          new UIData(typeof(UiSharePop).Name, false, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_TaskPop,
          new UIData(typeof(UiTaskPop).Name, false, EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_QuestionPop, new UIData(typeof(UiQuestionPop).Name, false,
          EUIContainer.UI_Root, EUILayer.UI_Bottom));
       m_UIRegistered.Add(EUIPage.Ui_SDK, new UIData(typeof(UiSDK).Name, true, EUIContainer.UI_Root, EUILayer.UI_Bottom));        
   }

   /// <summary>
   /// A null callback becomes a no-op. The confirm button reports 1 and the cancel button reports
   /// 0. The OK text is passed to PopDialogArg before the cancel text.
   /// </summary>
   public void PopupDialog(Action<int> onok, string title, string btnCancel, string btnOk, string msg) {
      if (onok == null) {
         onok = ret => { };
      }

      PopDialogArg arg = new PopDialogArg(title, btnOk, btnCancel, msg, () => { onok(1); }, () => { onok(0); });
      PopupDialog(arg);
   }

   /// <summary>
   /// Single-button form; onok runs when that button is pressed.
   /// </summary>
   public void PopupDialog(Action onok, string title, string btnText, string msg) {
      PopDialogArg arg = new PopDialogArg(title, msg, btnText, onok);
      PopupDialog(arg);
   }

   /// <summary>
   /// Two-button dialog whose buttons lead to research and to the hero pool request. It can also be
   /// dismissed without choosing.
   /// </summary>
   public void ShowNotHaveEnoughArmy() {
      PopDialogArg arg = new PopDialogArg(I18N.T("alliance_administration_11_1"), I18N.T("prompt_info_60_1"),
         I18N.T("prompt_info_60_2"), I18N.T("prompt_info_60"), GotoResearch, GotoMagic);
      arg.IsClosable = true;
      PopupDialog(arg);
   }

   private void GotoResearch() {
      UiOpener.OpenTechnology(0);
   }

   private void GotoMagic() {
      NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302); //英雄池
   }

   /// <summary>
   /// Dialogs are the UI_ShowTips page, so closing that page closes whatever dialog is up.
   /// </summary>
   public void ClosePopupDialog() {
      this.Close(EUIPage.UI_ShowTips);
   }

   /// <summary>
   /// Because Open closes any open UI_ShowTips first, a new dialog replaces the current one rather
   /// than stacking on it.
   /// </summary>
   public void PopupDialog(PopDialogArg arg) {
      Open(EUIPage.UI_ShowTips, arg);
   }

   /// <summary>
   /// The unchecked cast turns codes above int.MaxValue into negative numbers, which then look up
   /// keys such as error_-1.
   /// </summary>
   public void PopupServerErrorDialog(Action callback, uint errorCode) {
      PopupServerErrorDialog(callback, (int)errorCode);
   }

   /// <summary>
   /// Shows the localised error text as a top notification and takes no callback.
   /// </summary>
   public void PopupServerErrorTip(int errorCode, string reserve) {
      string msg = EchoErrorMsg(errorCode);
      AddMainUINotify(msg, false);
   }

   public void PopupServerErrorDialog(Action callback, int errorCode) {
      if (errorCode == 128 || errorCode == 300) { //   特殊错误码   128&&300     新手礼包弹出，码   128充值金额不足否
         // Outside the verify build the callback is dropped, and the first-charge page opens
         // instead of a dialog.
         if (!VersionMgr.IsVerifyVersion) {
            Open(EUIPage.UI_first_chargepacks_pop);
            return;
         }
      }

      string msg = EchoErrorMsg(errorCode);
      PopDialogArg arg = new PopDialogArg(I18N.T("alliance_administration_11_1"), msg, I18N.T("research_16"), callback);
      PopupDialog(arg);
   }

   public string EchoErrorMsg(int errorCode) {
      // The text key is built from the code; for example, 57 looks up error_57.
      string msg = I18N.T(string.Format("error_{0}", errorCode));
      Log.ETag("net", "resp errorCode:{0},msg:{1}", errorCode, msg);
      return msg;
   }

   //推荐任务的强制引导
   public void LockGuide(Vctor2 pos, int taskid) {
      Log.DTag("task", "推荐任务触发的强制引导,posX:{0},posY:{1}", pos.x, pos.y);
      KindgomGuidePos = pos;
      hasPos = true;
      EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.TaskClick, taskid); //                   这行 关键代码
   }

   #region 传送类入口

   //推荐任务入口
   public void GotoTask(string btn) {
      // Resets the kingdom target, hands input back to the main UI camera, ends the guide, then
      // runs the teleport on GuideMgr. Because of that, the coroutine's lifetime follows GuideMgr,
      // not this manager.
      TaskGuideMgr.Instance.KingdomTargertPos = new Vctor2(-100, -100);

      GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
      GuideMgr.Instance.IsGuideing = false;
      GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
      GuideMgr.Instance.StartCoroutine(GotoMyCastle(KindgomGuidePos, btn)); //                  这行 关键代码
   }

   //自由传送
   public void GotoKingdom(Vctor2 pos, string btn) {
      GuideMgr.Instance.StartCoroutine(GotoMyCastle(pos, btn));
   }

   /// <summary>
   /// Teleports to a grid point, opens the touch panel on that land, waits for the guide to release
   /// it, then simulates a press of the named button.
   /// </summary>
   private IEnumerator GotoMyCastle(Vctor2 pos, string btn) {
      UserCastleInfo castle = DataMgr.CurCastleInfo;

      float delayTime = 0.5f;
      // Other scenes get a longer wait, so the kingdom scene can load before the land is looked
      // up.
      if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom) {
         delayTime = 2.5f;
      }

      UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, pos); //  这行   去往目标点

      // 等待传送完成
      yield return new WaitForSeconds(delayTime);

      //生成城池面板,做用户位置检测
      string land_name = string.Format("land{0}_{1}", pos.x, pos.y);
      Transform _land = KindomSceneMgr.Instance.areaRoot.transform.FindChild(land_name);
      // Splits the grid position into a 32-cell block and a 1-based cell inside it. With integer
      // coordinates, (70, 5) gives block (2, 0), row 6 and column x7 of that block's map config.
      Vctor2 p = new Vctor2(pos.x / 32, pos.y / 32);
      PointInfo LandInfo = new PointInfo();
      int dd = KindomSceneMgr.Instance.m_contType[p];
      int type = int.Parse(ConfigMgr.Instance.getValue(pos.y % 32 + 1, String.Format("x{0}", pos.x % 32 + 1),
         String.Format("map_{0}", KindomSceneMgr.Instance.m_contType[p])));
      // A negative config value marks plain terrain, so the panel shows the localised terrain
      // name. The coroutine stops quietly when the land object is missing.
      if (type < 0) {
         LandInfo.userName = I18N.T(string.Format("MapLandType_{0}", type));
         LandInfo.Ptype = PointType.type_terrain;
         LandInfo.kingid = DataMgr.CKingID;
         LandInfo.GridPos = pos;
         if (_land == null) {
            yield break;
         }

         LandInfo.obj = _land.gameObject;
      } else {
         p = pos;
         // Building data arrives separately, so the loop polls once per frame until the entry for
         // this exact grid position exists.
         while (!DataMgr.Instance.LandBuildingInfo.ContainsKey(p)) {
            yield return 0;
         }

         if (_land == null) {
            yield break;
         }

         if (DataMgr.Instance.LandBuildingInfo.ContainsKey(p)) {
            if (KindomSceneMgr.Instance) {
               KindomSceneMgr.Instance.MoveLandLightToPos(_land.localPosition);
            }

            LandInfo.Copy_Info(DataMgr.Instance.LandBuildingInfo[p]);
            LandInfo.kingid = DataMgr.CKingID;
            LandInfo.GridPos = pos;
            LandInfo.obj = _land.gameObject;
         }
      }

      Instance.Open(EUIPage.UI_TouchPanel, LandInfo);

      //等待城池面板点击完成,模拟点击相应按钮
      while (!GuideMgr.Instance.IsCanToGet) {
         yield return 0;
      }

      GuideMgr.Instance.IsCanToGet = false;

      yield return new WaitForSeconds(0.2f);

      // The button press is simulated only if the touch panel is still open after the short pause.
      if (Instance.isTouchPanelOpen) {
         EventMgr.Instance.DispatchEvent(new CoreEvent<string>(EventEnum.Evt_ClickBarracksGuide, btn));
      }
   }

   #endregion

   #region 城池显示标签

   /// <summary>
   /// Removes every lock tag at once. The single-tag removers instead find tags by the name
   /// "landId_buildId".
   /// </summary>
   public void ClearLockTag() {
      Transform lockRoot = SceneTagRoot.Find("CityLockTag");
      lockRoot.RemoveAllChildImmediate();
   }

   public void RemoveBuildLockTag(int landid, int buildid) {
      Transform lockRoot = SceneTagRoot.Find("CityLockTag");
      // For example, land 12 with build 5 looks for the tag named 12_5. A missing tag is ignored.
      string tagName = string.Format("{0}_{1}", landid, buildid);
      Transform tag = lockRoot.FindChild(tagName);
      if (tag != null) {
         tag.DestroyImmediateObj();
      }
   }

   //传入模型比如房屋土壤就可以移除各自的层锁标签
   public void RemoveLandLockTag(int landid) {
      // The listed land ids keep their tag. Any other id removes "id_0"; for example, 12 removes
      // 12_0.
      switch (landid) {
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
         case 72:
         case 71:
         case 1:
            break;
         default:
            RemoveBuildLockTag(landid, 0);
            break;
      }
   }

   //连带大小获取相应偏移的位置
   public Vector3 GetOffset(BuildingType type) {
      // Building types not listed here get a zero offset.
      var position = Vector3.zero;
      switch (type) {
         case BuildingType.btype_cloister: //    修道院
            position = new Vector3(0, 18, -30);
            break;
         case BuildingType.btype_school: //  公会
            position = new Vector3(0, 0, -10);
            break;
         case BuildingType.btype_business: // 商会
            position = new Vector3(0, 0, -7);
            break;
         case BuildingType.btype_workshop: //  工坊
            position = new Vector3(3, 10, -10);
            break;
         case BuildingType.btype_hardware_store: // 军械库
         case BuildingType.btype_tavern: // 酒馆
            position = new Vector3(0, 0, -10);
            break;
         case BuildingType.btype_prison: //  地牢
            position = new Vector3(0, 10, -20);
            break;
         case BuildingType.btype_watchtower: //  塔楼
            position = new Vector3(0, 10, -10);
            break;
      }

      return position;
   }

   //连带大小获取相应偏移的位置
   public Vector3 GetLandLockOffset(CityLandInfo lInfo) {
      Vector3 position = new Vector3(0, 0, -5);
      return position;
   }

   /// <summary>
   /// Creates or updates the land-level lock tag named "landId_0". When a tag exists, an empty
   /// LockLv deletes it; otherwise its text is refreshed and true is returned. When no tag exists,
   /// an empty LockLv returns false without creating one. A new tag sits at the land object, or at
   /// the world origin when there is none, plus the optional offset.
   /// </summary>
   public bool SetLandLockTag(CityLandInfo lInfo, Vector3? offset = null) {
      bool ret = false;
      if (lInfo == null) {
         Log.ETag("land", "linfo is null");
      } else {
         Transform lockRoot = SceneTagRoot.Find("CityLockTag");
         string tagName = string.Format("{0}_{1}", lInfo.LandID, 0);
         Transform tag = lockRoot.Find(tagName);

         if (tag) {
            if (string.IsNullOrEmpty(lInfo.LockLv)) {
               tag.DestroyImmediateObj();
            } else {
               UILabel label = tag.FindChild("lbl_Lv").GetComponent<UILabel>();
               if (label != null) {
                  string lvStr = lInfo.LockLv;
                  Animator lockAnimator = tag.FindChild("lock").GetComponent<Animator>();
                  if (lockAnimator) {
                     // The lock animation plays only when the level text equals the localised
                     // tile_unlock_03 string.
                     lockAnimator.enabled = lvStr == I18N.T("tile_unlock_03");
                  }

                  label.text = lvStr;
               }
            }

            ret = true;
         } else {
            if (string.IsNullOrEmpty(lInfo.LockLv)) {
               return ret;
            }

            Transform prefab = GetTag("LockTagItem");
            if (prefab == null) {
               Log.E("===========未找到城池等级标签物件！===========");
            } else {
               Transform item = prefab.InstantiateObj();
               item.SetGridChild(lockRoot, 32, Vector3.zero, Quaternion.Euler(45, 0, 0));

               item.name = string.Format("{0}_{1}", lInfo.LandID, 0);
               UILabel label = item.FindChild("lbl_Lv").GetComponent<UILabel>();
               if (label != null) {
                  string lvStr = lInfo.LockLv;
                  Animator lockAnimator = item.FindChild("lock").GetComponent<Animator>();
                  if (lockAnimator) {
                     lockAnimator.enabled = lvStr == I18N.T("tile_unlock_03");
                  }

                  label.text = lvStr;
               }

               if (lInfo.LandObj) {
                  item.position = lInfo.LandObj.position;
               } else {
                  item.position = Vector3.zero;
               }

               if (offset != null) {
                  item.position += offset.Value;
               }

               ret = true;
            }
         }
      }

      return ret;
   }

   /// <summary>
   /// Same as SetLandLockTag, but keyed by "landId_buildId". An existing tag is always updated,
   /// even with an empty LockLv, and is never deleted here. Land 30 and builds without a scene
   /// object return false instead of creating a tag.
   /// </summary>
   public bool SetBuildLockTag(CityBuildInfo binfo, Vector3? offset = null) {
      if (binfo == null) {
         return false;
      }

      Transform lockRoot = SceneTagRoot.Find("CityLockTag");
      string tagName = string.Format("{0}_{1}", binfo.LandID, binfo.BuildID);
      Transform tag = lockRoot.Find(tagName);

      if (tag) {
         UILabel label = tag.FindChild("lbl_Lv").GetComponent<UILabel>();
         if (label != null) {
            string lvStr = binfo.LockLv;
            Animator lockAnimator = tag.FindChild("lock").GetComponent<Animator>();
            if (lockAnimator) {
               lockAnimator.enabled = lvStr == I18N.T("tile_unlock_03");
            }

            label.text = lvStr;
         }

         return true;
      }

      if (binfo.LandID == 30) {
         return false;
      }
      
      if (binfo.BuildObj == null) {
         return false;
      }

      Transform prefab = GetTag("LockTagItem");
      if (prefab != null) {
         Transform item = prefab.InstantiateObj();
         item.SetGridChild(lockRoot, 32, Vector3.zero, Quaternion.Euler(45, 0, 0));

         item.name = string.Format("{0}_{1}", binfo.LandID, binfo.BuildID);
         UILabel label = item.FindChild("lbl_Lv").GetComponent<UILabel>();
         if (label != null) {
            string lvStr = binfo.LockLv;
            Animator lockAnimator = item.FindChild("lock").GetComponent<Animator>();
            if (lockAnimator) {
               lockAnimator.enabled = lvStr == I18N.T("tile_unlock_03");
            }

            label.text = lvStr;
         }

         item.position = binfo.BuildObj.position;
         if (offset != null) {
            item.position += offset.Value;
         }

         return true;
      } else {
         Log.E("===========未找到城池等级标签物件！===========");
      }

      return false;
   }

   /// <summary>
   /// Clones a new level tag for each call and never reuses an earlier one. It is skipped for land
   /// 30, for a missing build and for locked builds. The tag is parented under CityLvTag and placed
   /// on the build object, then moved by a local offset chosen from the land size.
   /// </summary>
   public bool SetBuildLvTag(CityLandInfo lInfo) {
      Log.I("build", "begin SetBuildLvTag linfo {0}", lInfo);
      bool ret = false;

      if (lInfo == null) {
         Log.ETag("build", "CityLandInfo lInfo is null");
      } else if (lInfo.LandID == 30) {
         Log.I("build", "wall not show lvTag");
      } else {
         CityBuildInfo binfo = lInfo.Build;
         if (binfo == null) {
            Log.ETag("build", "CityLandInfo lInfo build info is null");
         } else if (binfo.State == buildState.locked) {
            Log.I("build", "the landbuild is locked dont show lvTag");
         } else {
            Transform tagItem = GetTag("LvTagItem");
            if (tagItem == null) {
               Log.ETag("build", "cant found LvTagItem in UI_SceneTag");
            } else {
               Transform tagItemObj = tagItem.InstantiateObj();
               if (tagItemObj == null) {
                  Log.ETag("build", "tagItem ins failed");
               } else {
                  Transform parent = SceneTagRoot.Find("CityLvTag");
                  if (parent == null) {
                     Log.ETag("build", "cant found CityLvTag in SceneTagRoot");
                  } else {
                     tagItemObj.SetGridChild(parent, 32, Vector3.zero, Quaternion.Euler(45, 0, 0));
                     tagItemObj.name = string.Format("{0}_{1}", lInfo.LandID, binfo.BuildID);

                     Transform lvTrans = tagItemObj.FindChild("lbl_Lv");
                     if (lvTrans == null) {
                        Log.ETag("build", "cant found the lbl_lv in tagObj");
                     } else {
                        UILabel label = lvTrans.GetComponent<UILabel>();
                        if (label != null) {
                           label.text = binfo.BuildLv.ToString();
                        }

                        if (binfo.BuildObj == null) {
                           Log.ETag("build", "CityLandInfo binfo BuildObj is null");
                        } else {
                           tagItemObj.position = binfo.BuildObj.position;
                           var x = 0f;
                           var y = 0f;
                           var z = 0f;
                           // For example, size 2 adds (282, 1600, -5032) in local space. Sizes
                           // other than 1 to 3 add nothing. Land 1 replaces whatever the size
                           // chose.
                           switch (lInfo.Size) {
                              case 1:
                                 x = 0;
                                 y = 1600;
                                 z = -4396;
                                 break;
                              case 2:
                                 x = 282;
                                 y = 1600;
                                 z = -5032;
                                 break;
                              case 3:
                                 x = 65;
                                 y = 1600;
                                 z = -7726;
                                 break;
                           }

                           if (lInfo.LandID == 1) {
                              x = 0;
                              y = 2441;
                              z = -13239;
                           }

                           tagItemObj.transform.localPosition = new Vector3(tagItemObj.transform.localPosition.x + x,
                              tagItemObj.transform.localPosition.y + y, tagItemObj.transform.localPosition.z + z);

                           // Kept on the build info so it can update the tag later. The "Up" child
                           // starts hidden, and RefreshUpSpriteState then decides whether to show
                           // it.
                           binfo.LvTagObj = tagItemObj;
                           binfo.UpTagObj = binfo.LvTagObj.Find("Up");
                           binfo.UpTagObj.SetActive(false);
                           binfo.RefreshUpSpriteState();

                           if (lInfo.LandID == 72) // 墙不显示级别
                           {
                              tagItemObj.gameObject.SetActive(false);
                           }

                           Log.I("CityBuildlv", "===========城池等级标签物ID-----{0}===========", binfo.BuildType);
                           ret = true;
                        }
                     }
                  }
               }
            }
         }
      }

      Log.I("build", "end SetBuildLvTag linfo ");
      return ret;
   }

   /// <summary>
   /// Despite the parameter name, this takes the build itself. The effect template named fx is
   /// cloned onto the build object and recorded in m_City_bulidChange_List, so
   /// ClearCityBulidCahngeFx can remove it.
   /// </summary>
   public bool SetBuildChangeTag(CityBuildInfo lInfo, string fx) {
      if (m_City_bulidChange_List == null) {
         m_City_bulidChange_List = new List<CityBuildInfo>();
      }

      Log.I("build", "begin SetBuildLvTag linfo {0}", lInfo);
      bool ret = false;

      if (lInfo == null) {
         Log.ETag("build", "CityLandInfo lInfo is null");
         return ret;
      }

      if (lInfo.LandID == 30) {
         Log.I("build", "wall not show lvTag");
         return ret;
      }

      CityBuildInfo binfo = lInfo;
      if (binfo == null) {
         Log.ETag("build", "CityLandInfo lInfo build info is null");
         return ret;
      }

      if (binfo.State == buildState.locked) {
         Log.I("build", "the landbuild is locked dont show lvTag");
         return ret;
      }

      Transform tagItem = GetTag(fx);
      if (tagItem == null) {
         Log.ETag("build", "cant found LvTagItem in UI_SceneTag");
         return ret;
      }

      Transform tagItemObj = tagItem.InstantiateObj();
      if (tagItemObj == null) {
         Log.ETag("build", "tagItem ins failed");
         return ret;
      }

      // The scale comes from the land's size in land_info; size 1 is raised to 1.5 and size 2
      // stays 2. int.Parse throws if the config value is not a whole number.
      float s = int.Parse(ConfigMgr.Instance.getValue(binfo.LandID, "size", "land_info"));
      if (s == 1) {
         s = 1.5f;
      }

      tagItemObj.SetGridChild(binfo.BuildObj, s, Vector3.zero);
      binfo.ChangeFx = tagItemObj;
      // Changes the render queue of the build model's first child while the effect is attached.
      // ClearCityBulidCahngeFx restores it through SetBuildRenderQueue.
      UnityEngineExtends.SetMaterialRenderQueue_Sort(binfo.BuildObj.GetChild(0), 1);
      tagItemObj.name = "Fx";

      m_City_bulidChange_List.Add(binfo);

      ret = true;

      return ret;
   }

   public void ClearCityBulidCahngeFx() {
      // Does nothing unless the city scene is in change-buildings mode. Each effect is destroyed
      // immediately and the list emptied before that mode ends.
      if (!CitySceneMgr.Instance.IsInChangeBulidings) return;
      if (m_City_bulidChange_List != null) {
         for (int i = 0; i < m_City_bulidChange_List.Count; i++) {
            GameObject.DestroyImmediate(m_City_bulidChange_List[i].ChangeFx.gameObject);
            m_City_bulidChange_List[i].ChangeFx = null;
         }

         m_City_bulidChange_List.Clear();
      }

      CitySceneMgr.Instance.SetBuildRenderQueue();
      CitySceneMgr.Instance.EndBulidChange();
   }

   /// <summary>
   /// Set by MyScicalShopIcon when it creates the icon.
   /// </summary>
   public Transform ShopHeadIcon;

   //为神秘商店打开闪光特效
   public void FlashMyScicalShop() {
      // Shows the icon and its bubble with the stical_store_13 text. Nothing happens until the
      // icon exists.
      if (ShopHeadIcon) {
         ShopHeadIcon.SetActive(true);
         var label = ShopHeadIcon.transform.FindChild("Mid/Talks/Words").GetComponent<UILabel>();
         label.text = I18N.T("stical_store_13");
         Talks.SetActive(true);
      }
   }

   //神秘商店的点击回调
   private void ClickScicalShopIcon(params object[] args) {
      //在这里跳转到神秘商店
      TestMyShop();
   }

   //自动创建神秘商店头像
   public void MyScicalShopIcon() {
      //只支持国战大城场景
      if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) {
         Log.W("CitySceneMgr  SetBuildingView()   SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !IsLoadCityRes");
         return;
      }

      var prefab = GetTag("MySticalIcon");
      if (prefab == null) return;
      var mt = GameObject.Find("SecretStoreHeadIcon");
      if (mt == null) {
         Log.I("shop", "没找到商人头像预设物或者安放位置点");
      } else {
         var lockRoot = SceneTagRoot.Find("CityLvTag");
         if (lockRoot.FindChild("MySticalIcon1")) {
            Log.D("已有神秘商店头像");
         } else {
            var item = prefab.InstantiateObj();
            if (item == null) return;
            Log.I("city", "UIMgr  Clone--MyScicalShopIcon  SceneTagItem ");
            ClickableObj bg1 = new ClickableObj(item.FindChild("Mid/Bg").GetComponent<BoxCollider>(), 119990,
               ClickScicalShopIcon);
            bg1.Init();

            item.transform.SetGridChild(SceneTagRoot.Find("CityLvTag"), 50, Vector3.zero,
               Quaternion.Euler(45, 0, 0));

            //加载对话框
            Talks = item.transform.FindChild("Mid/Talks").gameObject;

            item.transform.position = mt.transform.position;
            // Below the shop's unlock level the bubble starts hidden, although the UpStore check
            // further down can show it again.
            if (DataMgr.Instance.UserData.Level < DataMgr.Instance.MySticalShop) {
               if (Talks) {
                  Talks.SetActive(false);
               }
            }

            item.name = "MySticalIcon1";
            ShopHeadIcon = item;
            // Joining the city tag list makes the icon follow Change_City_tag_Scale.
            if (m_City_tag_List != null) {
               m_City_tag_List.Add(item.transform);
            }

            var label = item.transform.FindChild("Mid/Talks/Words").GetComponent<UILabel>();

            if (UpStore()) {
               label.text = I18N.T("stical_store_13");
               Talks.SetActive(true);
            } else {
               Talks.SetActive(false);
            }
         }
      }
   }

   /// <summary>
   /// The MYSTICALSTORE pref holds a timestamp as text. It returns true when the pref is missing,
   /// or when the stored time is earlier than now; for example, a stored 1000 against a current
   /// 1200 gives true. long.Parse throws on malformed text.
   /// </summary>
   private bool UpStore() {
      string key = "MYSTICALSTORE";
      bool flag = false;
      if (PlayerPrefs.HasKey(key)) {
         if (long.Parse(PlayerPrefs.GetString(key)) < DateTimeUtil.NowtoUTP()) {
            Log.I("city", "神秘商店刷新过");
            flag = true;
         } else {
            Log.I("city", "神秘商店刷新时间未到");
            flag = false;
         }
      } else {
         Log.I("city", "神秘商店从未进入过商店");
         flag = true;
      }

      return flag;
   }

   //替换商店界面图片
   public void ChangshopText() {
      // Switches the bubble to the stical_store_12 text when the icon exists, and logs otherwise.
      var myshopfa = SceneTagRoot.Find("CityLvTag/MySticalIcon1");

      if (myshopfa) {
         var label = myshopfa.FindChild("Mid/Talks/Words").GetComponent<UILabel>();
         label.text = I18N.T("stical_store_12");
         Talks.SetActive(true);
      } else {
         Log.DTag("神秘商店", "没有找到商人头像");
      }
   }

   /// <summary>
   /// Queues the entry, and starts the drain coroutine only when one is not already running.
   /// </summary>
   public void AddHUDText(UIFxInfo fxInfo) {
      if (_hudTextQueue == null) return;
      _hudTextQueue.Enqueue(fxInfo);
      if (_isShowHud) return;
      StartCoroutine(ShowHUDText());
   }

   /// <summary>
   /// Shows the entry at once, outside the queue and its one-second spacing.
   /// </summary>
   public void AddHUDTextMul(UIFxInfo fxInfo) {
      ShowHUDTextMul(fxInfo);
   }

   /// <summary>
   /// Shows one queued entry per second. The flag stays set through the wait after the last entry,
   /// so entries queued in that second join the same run. Queuing A and B shows A at 0 s and B at 1
   /// s, and the flag clears at 2 s.
   /// </summary>
   private IEnumerator ShowHUDText() {
      UIFxInfo fxInfo = null;
      while (_hudTextQueue.Count > 0) {
         _isShowHud = true;
         fxInfo = _hudTextQueue.Dequeue();

         ShowHUDTextMul(fxInfo);

         yield return new WaitForSeconds(1f);
      }

      _isShowHud = false;
   }


   /// <summary>
   /// Needs the HUD text template. Both the text and an anchor object are cloned, and if either
   /// clone fails the other is destroyed. The text copies the template's transform and follows the
   /// anchor, which is placed at posObj's world position. OnDeleted destroys both.
   /// </summary>
   private void ShowHUDTextMul(UIFxInfo fxInfo) {
      if (UIHUDTextPrefab) {
         Transform hudIns = UIHUDTextPrefab.InstantiateObj();
         Transform hudobjIns = UIHUDObjPrefab.InstantiateObj();
         if (hudobjIns == null) {
            if (hudIns) {
               hudIns.DestroyImmediateObj();
            }

            return;
         }

         if (hudIns == null) {
            if (hudobjIns) {
               hudobjIns.DestroyImmediateObj();
            }

            return;
         }

         hudIns.parent = UIHUDTextPrefab.parent;
         hudIns.localScale = UIHUDTextPrefab.localScale;
         hudIns.localPosition = UIHUDTextPrefab.localPosition;
         hudIns.localRotation = UIHUDTextPrefab.localRotation;
         hudobjIns.transform.position = fxInfo.posObj.transform.position;
         hudIns.GetComponent<UIFollowTarget>().Target = hudobjIns.transform;

         HUDText txt = hudIns.GetComponent<HUDText>();
         if (txt == null) {
            hudIns.DestroyImmediateObj();
            hudobjIns.DestroyImmediateObj();
            return;
         }
      
         txt.OnDeleted += () => {
            if (txt)
            {
               txt.transform.DestroyImmediateObj();
            }
            if (hudobjIns)
            {
               hudobjIns.DestroyImmediateObj();
            }
         };

         // Type 1 uses the gold colour and types 2 to 8 the blue one. Type 8 prints the value with
         // a plus sign, so 50 shows as +50. Types outside 1 to 8 add no text.
         switch (fxInfo.fxType) {
            case 1:
               txt.Add(string.Format(I18N.T("build_info_8"), fxInfo.Value), new Color(255 / 255f, 209 / 255f, 27 / 255f),
                  0.2f);
               break;
            case 2:
               txt.Add(string.Format(I18N.T("build_info_9"), fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 3:
               txt.Add(string.Format(I18N.T("resources_1") + ":{0}", fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 4:
               txt.Add(string.Format(I18N.T("resources_2") + ":{0}", fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 5:
               txt.Add(string.Format(I18N.T("resources_3") + ":{0}", fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 6:
               txt.Add(string.Format(I18N.T("resources_4") + ":{0}", fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 7:
               txt.Add(string.Format(I18N.T("resources_5") + ":{0}", fxInfo.Value),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
            case 8:
               txt.Add(string.Format("{0}", string.Format("+{0}", fxInfo.Value)),
                  new Color(80 / 255f, 213 / 255f, 246 / 255f), 0.2f);
               break;
         }
      }
   }

   //清除演示城池动画
   public void HideBuildIcon(int landid) {
      // Destroys the BuildIcon_landId tag and only hides the progress_landId tag.
      var parent = SceneTagRoot.Find("CityLvTag");
      if (parent == null) {
         Log.ETag("effect", "does not have parent for the effect");
         return;
      }

      var tag = parent.FindChild("BuildIcon_" + landid);
      if (tag) {
         tag.DestroyImmediateObj();
      }

      //进度条 
      tag = parent.FindChild("progress_" + landid);
      if (tag) {
         tag.SetActive(false); //进度条贴图
      }
   }

   /// <summary>
   /// Clones the named template under pat, or under CityLvTag when pat is null. The clone is placed
   /// at the world position plus the optional offset and named after the template so it can be
   /// found by name later. Returns null when the parent, template or clone is missing.
   /// </summary>
   public Transform AddObjectFx(string obj, Vector3 pos, int scale, Transform pat = null, Vector3? offset = null) {
      Transform parent = pat;
      if (parent == null) {
         parent = SceneTagRoot.Find("CityLvTag");
      }

      if (parent == null) {
         Log.ETag("effect", "does not have parent for the effect");
         return null;
      }

      Transform prefab = GetTag(obj);
      if (prefab == null) {
         GalveniaSDK.ReportException("effect", "can not found the effect in SceneTagItem effect:" + obj, "UIMgr.AddObjectFx");
         return null;
      }

      Transform sceneTagIns = prefab.InstantiateObj();
      if (sceneTagIns == null) {
         Log.ETag("effect", "UIMgr.AddObjectFx ins tagItem fail");
         return null;
      }

      sceneTagIns.SetGridChild(parent, scale, Vector3.zero, Quaternion.Euler(45, 0, 0));

      sceneTagIns.transform.position = pos;
      if (obj == "ResObjTip") {
         Log.I("effect", "<color=yellow>{0}UIMgr.AddObjectFx ins tagItem success</color>", 1);
      }

      if (offset != null) {
         sceneTagIns.transform.position += offset.Value;
      }

      sceneTagIns.name = obj;
      return sceneTagIns;
   }

   #endregion

   //为指定城池添加Effect对象
   public Transform Add_Build_FX(int _landid, string _Effect, TimeQueueType queueType = TimeQueueType.None) {
      Transform node = null;
      try {
         if (Dic_Land_Effect.ContainsKey(_landid)) {
            if (Dic_Land_Effect[_landid] != null) {
               for (int i = 0; i < Dic_Land_Effect[_landid].Count; i++) {
                  if (Dic_Land_Effect[_landid][i] == null) {
                     Log.ETag("assets", "UIMgr  Add_Build_FX Dic_Land_Effect[_landid][i]为空,landid:{0},i:{1}", _landid, i);
                     continue;
                  }

                  if (Dic_Land_Effect[_landid][i].name == _Effect) {
                     node = Dic_Land_Effect[_landid][i];
                     break;
                  }
               }
            }
         }

         if (node) {
            return node;
         }

         if (CitySceneMgr.Instance == null) {
            Log.ETag("assets", "UIMgr  Add_Build_FX CitySceneMgr.Instance == null");
            return node;
         }

         Transform cityrLandGameObject = CitySceneMgr.Instance.GetCityLandObj(_landid);
         if (cityrLandGameObject == null) {
            Log.DTag("assets", "UIMgr  Add_Build_FX  cityrLandGameObject == null  _landid:{0}", _landid);
            return node;
         }

         Transform tf = cityrLandGameObject;

         Transform tg = GetTag(_Effect);
         if (tg == null) {
            Log.ETag("assets", "UIMgr  Add_Build_FX  tagItem==null effect:{0}", _Effect);
            return node;
         }

         Transform parent = SceneTagRoot.Find("CityLvTag");
         if (parent == null) {
            Log.ETag("assets", "UIMgr  Add_Build_FX 查找不到CityLvTag");
            return node;
         }

         Transform newTg = tg.InstantiateObj();
         if (newTg == null) {
            Log.ETag("assets", "UIMgr  Add_Build_FX 预制克隆失败,tagItem,_effect:{0}", _Effect);
            return node;
         }

         newTg.SetGridChild(parent, 70, Vector3.zero, Quaternion.Euler(45, 0, 0));

         // On land 13 the effect's collider is stretched to a depth of 200, keeping x and y.
         if (_landid == 13) {
            BoxCollider bc = newTg.GetComponent<BoxCollider>();
            if (bc != null) {
               Vector3 v = bc.size;
               bc.size = new Vector3(v.x, v.y, 200);
            } else {
               Log.ETag("assets", "UIMgr  Add_Build_FX tg 不包含BoxCollider组件,_effect:{0}", _Effect);
            }
         }

         newTg.position = tf.position;
         newTg.name = _Effect;

         // Registration happens before the per-effect offsets, so an effect is tracked even when a
         // later step throws.
         if (Dic_Land_Effect.ContainsKey(_landid)) {
            if (Dic_Land_Effect[_landid] == null) {
               Dic_Land_Effect[_landid] = new List<Transform>();
            }

            Dic_Land_Effect[_landid].Add(newTg);
         } else {
            List<Transform> list = new List<Transform>();
            list.Add(newTg);
            Dic_Land_Effect.Add(_landid, list);
         }

         // Wall_Fx, Land_Fx and FXFree effects get fixed local offsets on top of the land
         // position. The first two also raise the render queue of one child to 4500.
         if (_Effect == "Wall_Fx") {
            newTg.localPosition += new Vector3(1029, 9120, -8053);

            Transform lit = newTg.FindChild("light");
            if (lit) {
               lit.SetMaterialRenderQueue(4500);
            } else {
               Log.ETag("assets", "UIMgr  Add_Build_FX tg lit为空,_effect:{0}", _Effect);
            }
         } else if (_Effect == "Land_Fx") {
            newTg.localPosition += new Vector3(0f, 2450, 2411);
            Transform tu = newTg.FindChild("tu");
            if (tu) {
               tu.SetMaterialRenderQueue(4500);
            } else {
               Log.ETag("assets", "UIMgr  Add_Build_FX tg tu为空,_effect:{0}", _Effect);
            }
         } else if (_Effect.StartsWith("FXFree")) {
            TimeQueueEffect[_landid] = queueType;
            newTg.localPosition += new Vector3(0f, 8450, -9053f);
         }

         node = newTg;
      }
      catch (Exception ex) {
         Log.ETag("assets", "Add_Build_FX ,landid:{0} 原因:{1}", _landid, ex.Message);
         GalveniaSDK.ReportException(ex, string.Format("Add_Build_FX ,landid:{0} 原因:{1}", _landid, ex.Message));
      }

      return node;
   }

   /// <summary>
   /// Destroys and unregisters only the first effect with this name on the land. Unknown lands are
   /// ignored.
   /// </summary>
   public void Remove_Build_FX(int _landid, string _Effect) {
      if (Dic_Land_Effect.ContainsKey(_landid)) {
         List<Transform> landEffects = Dic_Land_Effect[_landid];
         if (landEffects == null) {
            Log.WTag("city", "Remove_Build_FX landEffects==null");
            return;
         }

         for (int i = 0; i < landEffects.Count; i++) {
            Transform effectNode = landEffects[i];
            if (effectNode.name == _Effect) {
               effectNode.DestroyImmediateObj();
               landEffects.RemoveAt(i);
               break;
            }
         }
      }
   }

   /// <summary>
   /// True when the land has a registered effect with this name, matched by GameObject name.
   /// </summary>
   public bool Exist_Land_Effect(int _landid, string _Effect) {
      if (Dic_Land_Effect.ContainsKey(_landid)) {
         if (Dic_Land_Effect[_landid] != null) {
            for (int i = 0; i < Dic_Land_Effect[_landid].Count; i++) {
               if (Dic_Land_Effect[_landid][i].name == _Effect) {
                  return true;
               }
            }
         }
      }

      return false;
   }

   /// <summary>
   /// True only when an FXFree effect was added for the land with exactly this queue type.
   /// </summary>
   public bool BuildingIsEffect(int _landid, TimeQueueType queueType) {
      if (TimeQueueEffect.ContainsKey(_landid) && TimeQueueEffect[_landid] == queueType) {
         return true;
      } else {
         return false;
      }
   }

   public void Set_build_sprite(MapDataBase uicast) {
      if (uicast.BaseUi != null) {
         uicast.BaseUi.SetInfo(uicast);
      } else {
         Log.ETag("kingdom", "参数信息异常,BaseUi不能为空");
      }
   }

   /// <summary>
   /// Holds the "Mid" child of each alliance label for Change_Alliance_tag_Scale. Created on the
   /// first SetAllianceLabel call.
   /// </summary>
   public List<Transform> m_Alliance_tag_List;

   private void Add_Depth(UISprite _spr, int _Add) {
      _spr.depth = _spr.depth + _Add;
   }

   //创建显示解锁土地的标签
   public void SetLocklandTag(CityLandInfo lInfo) {
      if (lInfo == null) {
         Log.ETag("build", "CityLandInfo lInfo==null");
         DataMgr.CurCastleInfo.SetCityLandLocked(lInfo);
         return;
      }

      // The old unlock tag and creating effect are always removed first, so a land whose state
      // turned normal ends up with no tag.
      ClearUnlockTag(lInfo.LandID);
      CitySceneMgr.Instance.DeleteBuildCreatingEffect(lInfo.LandID);
      if (lInfo.State != landState.normal) {
         Transform tagIns = null;

         Transform tag = GetTag("UnlockLandItem");
         if (tag == null) {
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City) {
               Log.ETag("city", "UIMgr  SetLocklandTag 未找到UnlockLandItem");
            }

            return;
         }

         // Wait shows the tag's Wait node and refreshes the unlock time bar. Locked builds the
         // lock model. Unlocking adds the creating effect. Each state still gets a tag clone.
         switch (lInfo.State) {
            case landState.wait:
               tagIns = tag.InstantiateObj();
               if (tagIns == null) {
                  Log.ETag("city", "SceneTag克隆失败");
               } else {
                  Transform subState = tagIns.transform.FindChild("Wait");
                  if (subState) {
                     subState.gameObject.SetActive(true);
                  } else {
                     Log.ETag("city", "SceneTag中未找到Wait节点");
                  }

                  BaseBar barInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid,
                     TimeQueueType.UnlockLand, 1);
                  if (barInfo != null) {
                     barInfo.LandInfo.SetState(landState.wait);
                     EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventEnum.CityTimeBar_Change, barInfo));
                  }
               }

               break;
            case landState.locked:
               tagIns = tag.InstantiateObj();
               if (tagIns == null) {
                  Log.ETag("city", "SceneTag克隆失败");
               } else {
                  SetLockedTagView(tagIns, lInfo);
               }

               break;
            case landState.unlocking:
               tagIns = tag.InstantiateObj();
               if (tagIns == null) {
                  Log.ETag("city", "SceneTag克隆失败");
               } else {
                  CitySceneMgr.Instance.AddBuildCreatingEffect(lInfo.LandID);
               }

               break;
         }

         if (tagIns != null) {
            // Named by land id, so ClearUnlockTag can find it later.
            tagIns.name = lInfo.LandID.ToString();

            if (m_CityUnlockLand_Root == null) {
               Log.ETag("city", "m_CityUnlockLand_Root==null");
               tagIns.DestroyImmediateObj();
               return;
            }

            tagIns.SetGridChild(m_CityUnlockLand_Root, 15, true);
            tagIns.transform.localRotation = Quaternion.Euler(45, 0, 0);

            Transform parent = CitySceneMgr.Instance.GetCityLandObj(lInfo.LandID);
            if (parent == null) {
               return;
            }

            Transform p = parent;
            // Placed just off the land object in world space: 0.5 left, 2.5 up and 3 toward the
            // camera.
            tagIns.transform.position = new Vector3(p.position.x - 0.5f, p.position.y + 2.5f, p.position.z - 3f);
         }
      }

      // Reached after normal states and after successful placement. The early returns above skip
      // it.
      DataMgr.CurCastleInfo.SetCityLandLocked(lInfo);
   }

   private void SetLockedTagView(Transform tagItem, CityLandInfo lInfo) {
      CitySceneMgr.Instance.CreatLandLockModel(lInfo.LandID);
   }

   /// <summary>
   /// Places a minimap marker. Kind 1 updates the kingdom centre object instead of cloning a tag.
   /// Kinds 2 to 6 clone a marker, and kinds 4 to 6 also register it with ThumbnailMgr. Any other
   /// kind places nothing.
   /// </summary>
   public void SetThumbnailTag(int num, string Name, Vector3 vec, int pic_Height) {
      Transform tagObj = null;
      //移动高度
      Vector3 high = new Vector3(0, pic_Height * 0.7f / 2f / 1.414f, pic_Height * 0.7f / 2f / 1.414f);
      switch (num) {
         case 1:
            if (m_Thumbnail_magicnet_go == null)
               m_Thumbnail_magicnet_go = new Thumbnail_Magic_UI_Go();
            m_Thumbnail_magicnet_go.SetCenterKingdom(Name, vec);
            break;
         case 2:
            // 当前迷你地图
            tagObj = GetTag("Thumb_curent").InstantiateObj();
            break;
         case 3:
            tagObj = GetTag("Thumb_myCastle").InstantiateObj();
            break;
         case 4:
            tagObj = GetTag("Thumb_guildMenber").InstantiateObj();
            ThumbnailMgr.Instance.MMemberList.Add(tagObj);
            break;
         case 5:
            tagObj = GetTag("Thumb_myCastle").InstantiateObj();
            tagObj.GetComponent<UISprite>().spriteName = "SuoLueTu_MengZhu";
            ThumbnailMgr.Instance.MMemberList.Add(tagObj);
            break;
         case 6:
            // 要塞
            tagObj = GetTag("Thumb_guidCastle").InstantiateObj();
            ThumbnailMgr.Instance.MLeagueTag = tagObj;
            break;
      }

      if (tagObj != null && num != 1) {
         tagObj.name = Name;
         tagObj.SetGridChild(ThumbnailLabel_Root, 0.7f, true);
         tagObj.transform.position = vec;

         tagObj.transform.localPosition = new Vector3(tagObj.transform.localPosition.x + high.x,
            tagObj.transform.localPosition.y + high.y, tagObj.transform.localPosition.z - high.z);
         tagObj.transform.localRotation = Quaternion.Euler(45, 0, 0);

         // The current-position marker starts at half scale and pulses to 0.7 and back every 0.8 s
         // through iTween.
         if (num == 2) {
            tagObj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            Vector3 Big = new Vector3(0.7f, 0.7f, 0.7f);
            Hashtable arg = new Hashtable();
            arg.Add("scale", Big);
            arg.Add("loopType", "pingPong");
            arg.Add("time", 0.8f);
            iTween.ScaleTo(tagObj.gameObject, arg);
         }
      }
   }

   // 生成联盟建筑显示
   public void SetAllianceLabel(List<Vector3> _vec_List, List<Vector3> _LV_List) {
      Transform WorkShopTag = GetTag("AllianceBuildLabel");
      Transform WorkShopLVTag = GetTag("AllianceBuildLV");
      Dictionary<string, Dictionary<string, string>> dic = ConfigMgr.Instance.getTable("union_building_button");
      if (WorkShopTag != null) {
         if (m_Alliance_tag_List == null) {
            m_Alliance_tag_List = new List<Transform>();
         }

         for (int i = 0; i < _vec_List.Count; i++) {
            Transform tagIns = WorkShopTag.InstantiateObj();
            tagIns.SetGridChild(AllianceLabel_Root, 20f, true);
            tagIns.localRotation = Quaternion.Euler(45, 0, 0);
            tagIns.name = (i + 1).ToString();

            tagIns.FindChild("Mid/lbl_Name").GetComponent<UILabel>().text = I18N.T(dic[(i + 1).ToString()]["key_name"]);
            tagIns.position = _vec_List[i];
            // The first and ninth labels get fixed local nudges after their world position is set.
            if (i == 0) {
               tagIns.localPosition = new Vector3(tagIns.localPosition.x, tagIns.localPosition.y,
                  tagIns.localPosition.z - 6070);
            } else if (i == 8) {
               tagIns.localPosition = new Vector3(tagIns.localPosition.x - 3332, tagIns.localPosition.y - 1008.4f,
                  tagIns.localPosition.z + 306.6f);
            }

            m_Alliance_tag_List.Add(tagIns.FindChild("Mid"));
            Transform LVTagIns = WorkShopLVTag.InstantiateObj();
            LVTagIns.name = (i + 1).ToString();
            LVTagIns.FindChild("lbl_Lv").GetComponent<UILabel>().text =
               DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[i + 1].ToString();
            LVTagIns.SetGridChild(AllianceLevel_Root, 1, true);

            LVTagIns.position = _LV_List[i];
         }
      }
   }

   public void Change_Alliance_tag_Scale(float _s) {
      if (m_Alliance_tag_List != null) {
         // Lerp clamps the factor to 0..1. Scale 0 gives 0.8, 0.5 gives 1.2 and 1 gives 1.6 on x
         // and y.
         float size = Mathf.Lerp(0.5f, 1, _s);
         for (int i = 0; i < m_Alliance_tag_List.Count; i++) {
            m_Alliance_tag_List[i].localScale = new Vector3(size * 1.6f, size * 1.6f, 1);
         }
      }
   }

   //城池显示内容
   public void Change_City_tag_Scale(float _s) {
      if (m_City_tag_List != null) {
         float size = Mathf.Lerp(0.5f, 1, _s);
         for (int i = 0; i < m_City_tag_List.Count; i++) {
            m_City_tag_List[i].localScale = new Vector3(size * 1.6f, size * 1.6f, 1);
         }
      }
   }

   //根据UI界面反射查询预设件
   public Transform GetTag(string tagName, bool hideError = false) {
      // Returns the template child itself from the open UI_SceneTag page, not a copy; callers
      // clone it. Returns null when that page is not open, has no GameObject or lacks the child.
      // hideError silences the logs.
      Transform tagTrans = null;
      UIData data = GetPage(EUIPage.UI_SceneTag);
      if (data == null) {
         if (!hideError) {
            Log.ETag("ui", "has not open the UI_SceneTag");
         }
      } else if (data.UIGo == null) {
         if (!hideError) {
            Log.ETag("ui", "UI_SceneTag UIGo is null");
         }
      } else {
         tagTrans = data.UIGo.transform.FindChild(tagName);
         if (tagTrans == null) {
            if (!hideError) {
               Log.ETag("ui", "cant found {0} in UI_SceneTag", tagName);
            }
         }
      }

      return tagTrans;
   }

   /// <summary>
   /// Clones the name label for a build. The outside config value chooses the parent scale and the
   /// height above the land. A failed label lookup destroys the clone and returns false.
   /// </summary>
   public bool SetCityBuilidingLabel(CityLandInfo lInfo, bool isCreate) {
      bool ret = false;
      if (lInfo == null) {
         Log.ETag("build", "CityLandInfo lInfo is null");
      } else {
         Transform buildLabel = GetTag("CityBuildLabel");
         if (buildLabel == null) {
            return ret;
         }

         CityBuildInfo binfo = lInfo.Build;
         if (binfo == null) {
            Log.ETag("build", "CityLandInfo lInfo Build is null");
         } else {
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(binfo.BuildID, "city_building");
            if (dic == null) {
               return ret;
            }
   
            if (m_City_tag_List == null) {
               m_City_tag_List = new List<Transform>();
            }
   
            Transform tagIns = buildLabel.InstantiateObj();
            if (tagIns == null) {
               Log.ETag("build", "tagItem ins fail");
            } else  {
               int buildid = binfo.BuildID;
               string outside = ConfigMgr.Instance.getValue(buildid, "outside", "city_building");
               string name = ConfigMgr.Instance.getValue(buildid, "key_description", "city_building");
               tagIns.name = name;
               
               Transform nameTf = tagIns.FindChild("Mid/lbl_Name");
               if (nameTf == null) {
                  Log.ETag("build", "cant found Mid/lbl_Name in tagItemObj");
                  tagIns.DestroyImmediateObj();
               } else {
                  UILabel ulb = nameTf.GetComponent<UILabel>();
                  if (ulb == null) {
                     Log.ETag("build", "cant found UILabel component in Mid/lbl_Name");
                     tagIns.DestroyImmediateObj();   
                  } else {
                     // Normally shows the localised name and level, for example "X Lv.5".
                     // Workshops and signs below show the name alone.
                     ulb.text = string.Format("{0} Lv.{1}", I18N.T(dic["key_name"]), binfo.BuildLv);
                     
                     if (outside == "1") {
                        // The position is assigned three times and only the last counts: the land
                        // object's position moved 2 left and 15 up.
                        tagIns.SetGridChild(CityName_Root, 12f, true);
                        tagIns.position = binfo.BuildObj.position;
                        m_City_tag_List.Add(tagIns.FindChild("Mid"));
   
                        Transform lctf = CitySceneMgr.Instance.GetCityLandObj(lInfo.LandID);
                        tagIns.position = lctf.position;
                        tagIns.position = new Vector3(lctf.position.x - 2, lctf.position.y + 15, lctf.position.z);
                     } else if (outside == "0") {
                        tagIns.SetGridChild(CityName_Root, 15f, true);
                        Transform lctf = CitySceneMgr.Instance.GetCityLandObj(lInfo.LandID);
                        m_City_tag_List.Add(tagIns.FindChild("Mid"));
   
                        // Listed description values get their own heights above the land; all
                        // others sit 18 above it.
                        switch (name) {
                           case "sign_in_2":
                              tagIns.position = new Vector3(lctf.position.x - 2, lctf.position.y + 30, lctf.position.z);
                              break;
                           case "88":
                              tagIns.position = new Vector3(lctf.position.x - 2, lctf.position.y + 55, lctf.position.z);
                              break;
                           case "103":
                              tagIns.position = new Vector3(lctf.position.x - 4, lctf.position.y + 50, lctf.position.z);
                              break;
                           case "100":
                              tagIns.position = new Vector3(lctf.position.x - 4, lctf.position.y + 30, lctf.position.z);
                              break;
                           case "96":
                              tagIns.position = new Vector3(lctf.position.x - 4, lctf.position.y + 60, lctf.position.z);
                              break;
                           case "112": case "113": case "114":
                              tagIns.position = new Vector3(lctf.position.x - 2, lctf.position.y + 21, lctf.position.z);
                              break;
                           default:
                              tagIns.position = new Vector3(lctf.position.x - 2, lctf.position.y + 18, lctf.position.z);
                              break;
                        }
   
                        if (binfo.BuildType == BuildingType.btype_workshop || binfo.BuildType == BuildingType.btype_sign) {
                           Log.I("CityBuildName", "<color=yellow>###########{0}固定级别无法升级，特殊处理</color>", binfo.BuildType);
                           ulb.text = I18N.T(dic["key_name"]);
                        }
                     } else {
                        Log.ETag("build", "error config isOut {0} buildid {1} table city_building", outside, buildid);
                     }
                     
                     tagIns.localRotation = Quaternion.Euler(45, 0, 0);
                     binfo.NameObj = tagIns;
                     ret = true;
                  }
               }
            }
         }
      }

      return ret;
   }

   //清除组队的城区标签
   public void ClearAllianceLabel() {
      // Empties the scale list and destroys both alliance label roots' children.
      if (m_Alliance_tag_List != null) {
         m_Alliance_tag_List.Clear();
      }

      UnityCommon.RemoveAllChild(AllianceLabel_Root, true);
      UnityCommon.RemoveAllChild(AllianceLevel_Root, true);
   }

   public void ClearCityLabel() {
      // Also drops the shop icon from the scale list, although that icon lives under CityLvTag and
      // is not destroyed here.
      if (m_City_tag_List != null) {
         m_City_tag_List.Clear();
      }

      UnityCommon.RemoveAllChild(CityName_Root, true);
   }

   //移除解锁城池的消息标签
   public void ClearUnlockTag(int landId) {
      if (m_CityUnlockLand_Root == null) {
         Log.DTag("city", "m_CityUnlockLand_Root为空");
         return;
      }

      Transform flagDel = m_CityUnlockLand_Root.FindChild(landId.ToString());
      if (flagDel != null) {
         flagDel.DestroyImmediateObj();
      }
   }

   //清除场景城池的标签，一般是重新加载的时候使用减少，进入城池的速度
   public void ClearAllLandTag() {
      // Effects live under CityLvTag and are destroyed with it, so only the dictionary needs
      // clearing. TimeQueueEffect keeps its entries.
      Transform unlockRoot = SceneTagRoot.Find("CityUnlockLand");
      if (unlockRoot != null) {
         unlockRoot.RemoveAllChildImmediate();
      }

      Transform cityLvRoot = SceneTagRoot.Find("CityLvTag");
      if (cityLvRoot != null) {
         cityLvRoot.RemoveAllChildImmediate();
      }

      ClearCityLabel();
      Dic_Land_Effect.Clear();
   }

   //清除  迷你地图中预设物
   public void ClearThumbTag() {
      // Destroys every child of both minimap roots.
      Transform flag = null;
      //标签
      for (int i = 0; i < ThumbnailLabel_Root.childCount; i++) {
         flag = ThumbnailLabel_Root.GetChild(i);
         flag.DestroyObj();
      }

      //可点击标
      for (int i = 0; i < ThumbnailArea_Root.childCount; i++) {
         flag = ThumbnailArea_Root.GetChild(i);
         flag.DestroyObj();
      }
   }

   //锁定屏幕触控
   public void BlockingScreenTouch(float Delaytime = 0) {
      // A second call while blocked does nothing, including its delay.
      if (isBlocking) {
         return;
      }

      // If the cached reference is gone, the blocker is found again under the main UI camera.
      if (ScreenBlock == null) {
         var mainUiCamera = Director.Instance.GetCamera(CameraType.MainUiCamera);
         ScreenBlock = mainUiCamera.transform.Find("UIRoot/ScreenBlock").gameObject;
      }

      Log.DTag("block", "BlockingScreenTouch");
      ScreenBlock.SetActive(true);
      // Puts the blocker far above the current depth; a CurPanelDepth of 50 gives 18000050. A
      // non-zero delay frees the screen through Invoke.
      ScreenBlock.GetComponent<UIPanel>().depth = CurPanelDepth + 18000000;
      if (!Mathf.Approximately(Delaytime, 0f)) {
         Invoke("FreeScreenTouch", Delaytime);
      }

      isBlocking = true;
   }

   //释放屏幕触控
   public void FreeScreenTouch() {
      // Clears the flag even when the blocker is missing. It does not cancel a pending
      // FreeScreenTouch invoke.
      Log.DTag("block", "FreeScreenTouch");
      if (ScreenBlock) {
         ScreenBlock.SetActive(false);
      } else {
         Log.ETag("ui", "ScreenBlock is null");
      }

      isBlocking = false;
   }

   /// <summary>
   /// The content-only overloads differ in their defaults: with a picture it shows in the middle,
   /// with a title at the bottom, and plain text at the top.
   /// </summary>
   public void AddMainUINotify(string content, NotifyPicture pic) {
      Log.DTag("progressbar", "content:{0}", content);
      NotifyInfo notifyInfo = new NotifyInfo(pic, string.Empty, content, true, NotifyPos.Middle);
      AddMainUINotify(notifyInfo);
   }

   public void AddMainUINotify(NotifyPicture icon, string title, string content) {
      NotifyInfo notifyInfo = new NotifyInfo(icon, title, content, true, NotifyPos.Bottom);
      AddMainUINotify(notifyInfo);
   }

   public void AddMainUINotify(string content, bool useEx = false) {
      NotifyInfo notifyInfo = new NotifyInfo(NotifyPicture.Null, string.Empty, content, true, NotifyPos.Top);
      notifyInfo.UseEx = useEx;
      AddMainUINotify(notifyInfo);
   }

   public void AddMainUINotifyWithCamera(string content, bool useEx = false, Vctor2? tpVec = null) {
      NotifyInfo notifyInfo = new NotifyInfo(NotifyPicture.Null, string.Empty, content, true, NotifyPos.Top);
      notifyInfo.UseEx = useEx;
      // A missing position defaults to (0, 0).
      notifyInfo.TpVec = tpVec == null ? new Vctor2(0, 0) : tpVec.Value;
      notifyInfo.UseCamera = true;
      AddMainUINotify(notifyInfo);
   }

   public void AddMainUINotify(NotifyInfo nInfo) {
      Log.DTag("progressbar", "content:{0}", nInfo.Content);
      // When either notify page is already open, the info is sent by event and UseEx is ignored.
      // Otherwise the Ex or the normal page opens with the info.
      if (GetPage(EUIPage.UI_NotifyEx) != null || GetPage(EUIPage.UI_Notify) != null) {
         EventMgr.Instance.DispatchEvent(new CoreEvent<NotifyInfo>(EventEnum.Evt_AddMainUINotify, nInfo));
      } else {
         if (nInfo.UseEx) {
            Open(EUIPage.UI_NotifyEx, nInfo);
         } else {
            Open(EUIPage.UI_Notify, nInfo);
         }
      }
   }

   public void AddTipsUINotify(int _nInfo) {
      // When the alert page is open it receives the id by event; otherwise the page opens with it
      // as its parameter.
      if (Instance.GetPage(EUIPage.UI_Alert_message) != null) {
         EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.Evt_AddTipsUINotify, _nInfo));
      } else {
         Instance.Open(EUIPage.UI_Alert_message, _nInfo);
      }
   }
   

   #region // 获得道具
   public void ShowAward(List<ItemMgr.ItemStrByItemUse> itemData)
   {
      // Same pattern: an open award page receives new items by event, and a closed one opens with
      // them.
      if (Instance.GetPage(EUIPage.UI_Show_Obtain_Award) != null) {
         EventMgr.Instance.DispatchEvent(new CoreEvent<List<ItemMgr.ItemStrByItemUse>>(EventEnum.Evt_AddShowAward,
            itemData));
      } else {
         Instance.Open(EUIPage.UI_Show_Obtain_Award, itemData);
      }
   }

   #endregion

   #region 气泡

   /// <summary>
   /// Maps each tip text to its 0.5 s countdown timer. An entry exists only while that countdown
   /// runs.
   /// </summary>
   private readonly Dictionary<string, int> _tipsTimeidDic = new Dictionary<string, int>(); //气泡集合

   public void ExplainTips(string tips, bool state, Vector2 position, bool isColse = false) {
      // Only an empty string stops here. A state of true opens the tip page before the press
      // timing runs.
      if (tips == string.Empty) {
         Debug.Log("jdoe 气泡弹出内容为空");
         Log.W("jdoe 气泡弹出内容为空");
         return;
      }

      if (state) {
         ExplainTipsData data = new ExplainTipsData() {tips = tips, position = position};
         Open(EUIPage.UI_Explain_Tips, data);
      }

      // An explicit close drops the tip's timer and closes the page at once, skipping the press
      // timing.
      if (!isColse) {
         TipsCloseLogic(tips, state);
      } else {
         RemoveTipsDelyTime(tips);
         Close(EUIPage.UI_Explain_Tips);
      }
   }

   /// <summary>
   /// 气泡通知
   /// </summary>
   /// <param name="tips">提示文字</param>
   /// <param name="state">是否出现</param>
   /// <param name="position">中心位置</param>
   /// <param name="direction">显示位置</param>
   /// <param name="isLocal">是否localposition显示</param>
   /// <param name="offset">偏移值</param>
   /// <param name="isColse">关闭</param>
   public void ExplainTips(string tips, bool state, Vector2 position, TipDirection direction, bool isLocal = false,
      Vector2 offset = default(Vector2), bool isColse = false) {
      if (tips == string.Empty) {
         Debug.Log("jdoe 气泡弹出内容为空 return");
         Log.W("jdoe 气泡弹出内容为空 return");
         return;
      }

      if (state) {
         ExplainTipsData data = new ExplainTipsData() {
            tips = tips,
            position = position,
            TipDirection = direction,
            IsLocal = isLocal,
            Offset = offset
         };
         Open(EUIPage.UI_Explain_Tips, data);
      }

      if (!isColse) {
         TipsCloseLogic(tips, state);
      } else {
         Log.W("处于滑动列表中的气泡" + tips);
         RemoveTipsDelyTime(tips);
         Close(EUIPage.UI_Explain_Tips);
      }
   }

   /// <summary>
   /// Tells short presses from long ones. Pressing with no timer starts a 0.5 s countdown that
   /// removes the key; pressing again while it runs does nothing. Releasing before the countdown
   /// ends restarts a 0.4 s delayed close. Releasing after it ends closes the tip at once.
   /// </summary>
   private void TipsCloseLogic(string tips, bool show) {
      if (show && _tipsTimeidDic.ContainsKey(tips)) {
         Debug.Log("不满足气泡弹出条件state: " + show + " tips:" + tips + " ContainsKey" + _tipsTimeidDic.ContainsKey(tips));
         Log.W("不满足气泡弹出条件state: " + show + " tips:" + tips + " ContainsKey" + _tipsTimeidDic.ContainsKey(tips));
         return;
      }

      Log.W("jdoe 气泡传递的状态state: " + show + " tips:");
      if (!_tipsTimeidDic.ContainsKey(tips) && show != false) {
         var timeID = -1;
         timeID = TimerUtil.SetCountdown(0.5f, () => { RemoveTipsDelyTime(tips); });
         _tipsTimeidDic[tips] = timeID;
      } else {
         var hasShow = _tipsTimeidDic.ContainsKey(tips);
         if (hasShow) {
            Debug.Log("jdoe 短按");
            Log.W("jdoe 短按");
            // StopCoroutine by name only stops coroutines started by name, which is why the string
            // form of StartCoroutine is used.
            StopCoroutine("dealyTime");
            StartCoroutine("dealyTime", 0.4f);
         } else {
            Debug.Log("jdoe 长按关闭");
            Log.W("jdoe 长按关闭");
            RemoveTipsDelyTime(tips);
            Close(EUIPage.UI_Explain_Tips);
         }
      }
   }

   private IEnumerator dealyTime(float time) {
      yield return new WaitForSeconds(time);
      Debug.Log("jdoe 短按关闭");
      Log.W("jdoe 短按关闭");
      Close(EUIPage.UI_Explain_Tips);
   }

   //移除delyId依赖的tips
   private void RemoveTipsDelyTime(string key) {
      // Cancels the tip's countdown and forgets it. Unknown keys are ignored.
      var hasShow = _tipsTimeidDic.ContainsKey(key);
      if (hasShow) {
         TimerUtil.ClearTimer(_tipsTimeidDic[key]);
         _tipsTimeidDic.Remove(key);
      }
   }

   //清除所有的delyId依赖的tips
   public void ClearAllTipsDelyTimeId() {
      // Stops the pending delayed close, cancels every countdown, and closes the tip page once for
      // each tip entry in the front list.
      StopCoroutine("dealyTime");
      foreach (var kv in _tipsTimeidDic) {
         TimerUtil.ClearTimer(kv.Value);
      }

      _tipsTimeidDic.Clear();
      if (m_queueUIFrontOpened != null) {
         for (int i = 0; i < m_queueUIFrontOpened.Count; i++) {
            if (m_queueUIFrontOpened[i].PageID == EUIPage.UI_Explain_Tips) {
               Debug.Log("jdoe 清除界面上的弹出框");
               Log.W("jdoe 清除界面上的弹出框");
               Close(EUIPage.UI_Explain_Tips);
            }
         }
      }
   }

   #endregion

   protected void OnDestroy() {
      // Cancels the tip timers so none fire after destruction, and clears the singleton.
      ClearAllTipsDelyTimeId();
      if (barTween != null) {
         DOTween.Pause(barTween.id);
      }

      m_Instance = null;
   }

   //向主UI广播消息，告知当前显示的资源状况
   public void BroadcastGoldToUI() {
      // Sends the gold change event with 0 and raises the user's gold amount.
      EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.Evt_ChangeGold, 0));
      EventSysteam.RaiseUpdateUserGold((int) DataMgr.Instance.UserData.Gold);
   }

   public void CloseUITouchPanel() {
      // Does nothing unless the touch panel flag is set. When the selected point is a march,
      // camera follow also stops.
      if (isTouchPanelOpen) {
         Close(EUIPage.UI_TouchPanel);
         PointInfo info = DataMgr.Instance.CSPointInfo;
         if (info != null && info.Ptype == PointType.type_march) {
            EventSysteam.Raise_CloseCameraFollow();
         }
      }
   }

   //通过giftid获得id
   public int GetPointId(int giftid) {
      // Scans the pay table for the first row whose packetID text equals the gift id. The match is
      // exact text, so 7 matches "7" but not "07". Returns 0 when no row matches.
      List<int> pointList = ConfigMgr.Instance.get_All_key(GalveniaSDK.GetPayTable());
      for (int i = 0, count = pointList.Count; i < count; i++) {
         int key = pointList[i];
         Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, GalveniaSDK.GetPayTable());
         if (line["packetID"] == giftid + string.Empty) {
            return key;
         }
      }

      return 0;
   }

   //通过giftid获得iap
   public string GetIAP(int giftid) {
      // Same scan as GetPointId; returns that row's IAP column, or an empty string when no row
      // matches.
      List<int> pointList = ConfigMgr.Instance.get_All_key(GalveniaSDK.GetPayTable());
      for (int i = 0, count = pointList.Count; i < count; i++) {
         int key = pointList[i];
         Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, GalveniaSDK.GetPayTable());
         if (line["packetID"] == giftid + string.Empty) {
            return ConfigMgr.Instance.getValue(key, GalveniaSDK.GetIap(), GalveniaSDK.GetPayTable());
         }
      }

      return string.Empty;
   }

   protected void Update() {
      // Holding Escape raises the event at most once every 0.5 s. Since dur starts at 0.5, the
      // first press fires on the first frame.
      dur += Time.deltaTime;
      if (Input.GetKey(KeyCode.Escape) && dur > 0.5f) {
         dur = 0;

         EventSysteam.RaiseClickEscape();
      }
   }

   /// <summary>
   /// Seconds since the last Escape event.
   /// </summary>
   float dur = 0.5f;
}
