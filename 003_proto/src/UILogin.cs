using UnityEngine;

/// <summary>
/// The opening view: loads its own texts (the hot-update table, which also sets up the config
/// tables and the language), then follows the loading steps. Once the configuration is loaded it
/// starts the login; once the player's data has arrived it loads the city; once the city is loaded
/// it enters the game, opens the main menu and hides itself.
/// </summary>
public class UILogin : MonoBehaviour
{
    private bool _loginStarted;
    private bool _cityLoading;

    protected void Awake()
    {
        // The loading view's own texts come with the game; the main configuration comes later.
        ConfigMgr.Instance.LoadHotUpdateConfig();
        EventMgr.Instance.AddEventListener<lodingState>(EventEnum.Evt_SetLoadingPlayStart, OnLoadingState);
    }

    protected void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<lodingState>(EventEnum.Evt_SetLoadingPlayStart, OnLoadingState);
    }

    private void OnLoadingState(CoreEvent<lodingState> e)
    {
        Log.I("login", "loading state {0}", e.Data);
        switch (e.Data)
        {
            case lodingState.ConfigLoadDone:
                if (!_loginStarted)
                {
                    _loginStarted = true;
                    GameMgr.Instance.StartGame();
                }
                break;
            case lodingState.DataLoadDone:
                if (!_cityLoading)
                {
                    _cityLoading = true;
                    CitySceneMgr.Instance.LoadCitySceneAssets();
                }
                break;
            case lodingState.CityLoadDone:
                // CityLoadDone is also sent when the resource update finishes; only the one after
                // the city scene was asked for enters the game.
                if (_cityLoading && !GameMgr.Instance.m_isEnterGame)
                {
                    GameMgr.Instance.m_isEnterGame = true;
                    UIMgr.Instance.Open(EUIPage.UI_SceneTag);
                    UIMgr.Instance.Open(EUIPage.UI_MainMenu);
                    gameObject.SetActive(false);
                    Log.I("login", "entered the city");
                }
                break;
        }
    }
}
