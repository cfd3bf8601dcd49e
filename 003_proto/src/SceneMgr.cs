/*
 * Singleton component that switches the game among city, kingdom and alliance scenes. Change_Scene
 * records the old scene and disposes city subsystems when the target is not the city. It runs the
 * old scene's leave call before the new scene's goto call and dispatches UI events around both.
 * ChangeSceneEx jumps straight to the kingdom view behind a black overlay. Its Delay coroutine
 * sends the overlay event again, with empty text, only after three seconds have passed and a
 * KingdomSceneReady event has reported true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance is null until this component has awakened.
    /// </summary>
    static SceneMgr m_instance;

    public Scene_Type Cur_Scene = Scene_Type.Scene_City;   //当前场景
    public bool Thumbnail_WorldMap_Scene = false;   //是否是缩略图或世界地图
    public Scene_Type Pre_Scene;		//以前的场景

    public bool Scene_Changing = false;     //场景切换中

    /// <summary>
    /// Written only by the KingdomSceneReady listener and polled by Delay.
    /// </summary>
    private bool _sceneAllReady = false;

    public static SceneMgr Instance
    {
        get
        {
            return m_instance;
        }
    }

    protected void Awake()
    {
        m_instance = this;
        // The listener is added here and removed in OnDestroy, so the flag follows ready events
        // only while this object exists.
        EventMgr.Instance.AddEventListener<bool>(ETEvent.KingdomSceneReady, OnKingdomSceneAllReady);
    }

    protected void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ETEvent.KingdomSceneReady, OnKingdomSceneAllReady);
    }

    public void Change_Scene(Scene_Type type)
    {
        // Uses (500, 500) as the kingdom target when no target is given.
        Change_Scene(type,new Vctor2(500,500));
    }

    //省略了很多场景加载的过程, 为了应对引导剧情的黑幕动画
    public void ChangeSceneEx(Vctor2 target)
    {
        Log.I("guide", "ChangeSceneEx Scene_KingDom OpenBlackBlock target:{0}", target);
        // Unlike Change_Scene, this sets Cur_Scene directly, without updating Pre_Scene or running
        // a leave call for the current scene.
        Cur_Scene = Scene_Type.Scene_KingDom;
        // Shows the overlay with localized text. Delay later dispatches this same event id with an
        // empty string.
        EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(ECoreEventType.EID_OpenBlackBlock, I18N.T("player_guide_pre_01")));
        KindomSceneMgr.Instance.GotoKingdom(target);    //根据目标坐标所在区域生成布局
        KindomSceneMgr.Instance.m_CameraDrag.Last_Change_Scene = true;  //根据目标坐标定位相机坐标

        // Three seconds is the minimum wait before the second overlay event.
        StartCoroutine(Delay(3));        
    }

    void OnKingdomSceneAllReady(CoreEvent<bool> arg)
    {
        _sceneAllReady = arg.Data;
    }

    IEnumerator Delay(float delay)
    {
        // The delay always runs in full first. Then the flag is checked once per frame. If the
        // scene is ready at 1 s, the event goes out at 3 s; if it is ready at 5 s, it goes out on
        // the first frame after 5 s.
        yield return new WaitForSeconds(delay);
        // The flag is changed only by the event, so a true left by an earlier ready event lets
        // this finish right after the delay.
        while (_sceneAllReady == false)
        {
            yield return null;
        }
        EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(ECoreEventType.EID_OpenBlackBlock, string.Empty));
    }

    //切换场景
    public void Change_Scene(Scene_Type type,Vctor2 target)
    {
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_ClickOverViewToggle, false));
        Log.I("guide", "begin Change_Scene type:{0},target:{1},curScene:{2}", type, target, Cur_Scene);
        
        // Marks a switch in progress for other code that reads this public flag.
        Scene_Changing = true;    

        // Pre_Scene is captured before Cur_Scene is overwritten, so the leave switch below acts on
        // the scene being left.
        Pre_Scene = Cur_Scene;
        // These disposals run for any non-city target, even when the current scene is already not
        // the city.
        if (type != Scene_Type.Scene_City)
        {
            CityPatrolMgr.Instance.Dispose();
            CityEggMgr.Instance.Dispose();
            ShipTradeMgr.Instance.Dispose();
            CityArmyMgr.Instance.Dispose();
            WorkShopMgr.Instance.Dispose();
        }

        // The map-change event is held back while guide drama is running.
        if (!GuideDramaAmendMgr.IsGuideDAing)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_ChangMap_Event, true));
        }

        // The old scene is left before the new one is entered. Switching to the current scene
        // therefore leaves it and then re-enters it.
        switch(Pre_Scene)
        {
            case Scene_Type.Scene_City:
                CitySceneMgr.Instance.Leave_City();
                break;
            case Scene_Type.Scene_KingDom:
                // Sends the close event only when the moved-touch page is currently open.
                if(UIMgr.Instance.GetPage(EUIPage.UI_TouchPanel_Moved)!=null)
                {
                    EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Moved_Close_UIPage, true)); 
                }
                KindomSceneMgr.Instance.Leave_KingDom();
                break;
            case Scene_Type.Scene_Alliance:
                AllianceSceneMgr.Instance.Leave_AllianceScene();
                break;
        }

        Cur_Scene = type;

        // Each target dispatches the cloud-mask event, with true only for the city. The target
        // coordinate is used only for the kingdom.
        switch(type)
        {
            case Scene_Type.Scene_City:
               EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMask, true)); 
                CitySceneMgr.Instance.Goto_City();
                break;
            case Scene_Type.Scene_KingDom:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMask, false)); 
                KindomSceneMgr.Instance.Goto_KingDom(target);    //根据目标坐标所在区域生成布局
                KindomSceneMgr.Instance.m_CameraDrag.Last_Change_Scene = true;  //根据目标坐标定位相机坐标
                break;
            case Scene_Type.Scene_Alliance:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMask, false));
                AllianceSceneMgr.Instance.GoTo_AllianceScene();
                break;
        }
        // The ShowPop preference is cleared on every switch.
        PlayerPrefs.DeleteKey("ShowPop");
        Log.I("guide", "end Change_Scene type:{0},target:{1},curScene:{2}", type, target, Cur_Scene);
    }
}
