/*
 * Handles a tap on a castle plot. Mouse down records the pointer position. Mouse up counts it as a
 * tap only if the pointer moved no more than TouchOffset. A tap closes an open touch panel;
 * otherwise it opens UI_TouchPanel for the building named by this GameObject, with its level taken
 * from the castle's Build_Dic.
 */
using UnityEngine;
using DG.Tweening;

public class ALandMgr : MonoBehaviour
{
    public int m_LandId;
    public int m_BuildId;
    public int m_BuildLv;
    public int m_LandName;
    
    /// <summary>
    /// Pointer position at press, compared on release to tell a tap from a drag.
    /// </summary>
    Vector3 MouseDownPos;    
    void OnMouseDown()
    {
        MouseDownPos = Input.mousePosition;        
    }

    void OnMouseUp()
    {
        // A release farther than TouchOffset from the press is a drag and is ignored.
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset)
            return;    
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
            return;
        }
        // Opens only when no UI widget is hovered (the hovered object is the main UI camera), no
        // camera change is running, castle state is 1 and castle data exist.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing
            && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1
            && DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle != null)
        {
            GridInfo TmpInfo = new GridInfo();
            
            CityBuildInfo _LeagueBuildAsset = new CityBuildInfo();
            // The name must parse as an int, or int.Parse throws; the same number serves as land
            // id and building id.
            _LeagueBuildAsset.LandID = int.Parse(gameObject.name);
            _LeagueBuildAsset.BuildID = int.Parse(gameObject.name);

            // Buildings missing from Build_Dic open nothing.
            if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic != null && DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic.ContainsKey(_LeagueBuildAsset.BuildID))
            {
                _LeagueBuildAsset.BuildLv = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[_LeagueBuildAsset.BuildID];

                TmpInfo.obj = gameObject;
                TmpInfo.Build = _LeagueBuildAsset;

                UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, TmpInfo);
            }
        }
    }

}
