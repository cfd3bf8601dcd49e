/*
 * Client side of the liveness messages, plus helpers for task guidance. SendRequest asks for
 * liveness info, and RespLiveNess parses it into meditor and broadcasts it. SendGetGiftRequest
 * claims a reward, and RespGetGift updates meditor, broadcasts the result and opens the reward
 * window. SendMapWorldInfoRequest asks the server for a target map point, and its response moves
 * the view there. ShowTouchPanel stores a button name that the delayed land-click coroutine
 * started by Task_Guide_Monster later dispatches. ItemMainArgs holds a coordinate pair for other
 * callers.
 */
using proto.new_message;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UILiveController
{
    /// <summary>
    /// Latest parsed liveness state; it stays null until a response parses, and RespGetGift depends
    /// on it.
    /// </summary>
    public UILiveNessMeditor meditor;

    /// <summary>
    /// Set by ShowTouchPanel and cleared again by Task_Guide_Monster.
    /// </summary>
    public bool TaskWaiting = false;

    string btn;

    public Vctor2 ItemMainArgs;

    public void SendRequest()
    {
        c2s_liveness_info_request request = new c2s_liveness_info_request();
        byte[] buffer = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_liveness_info_request, buffer);
    }

    public void RespLiveNess(byte[] msg)
    {
        try
        {
            s2c_liveness_info_response resp = Serialize.Gamelogic_Deserialize<s2c_liveness_info_response>(msg);
            meditor = UILiveNessMeditor.ParseFromResp(resp);
        }
        catch (Exception ex)
        {
            // A parse failure is reported and meditor keeps its previous value.
            GalveniaSDK.ReportException(ex, string.Format("exception:{0}", ex.Message));
        }
        finally
        {
            // Runs even after a failure, so listeners get the previous meditor or null.
            EventMgr.Instance.DispatchEvent(MessageTypeMainChat.MsgModliveness, meditor);
        }
    }

    public void SendGetGiftRequest(DailyTaskInfo info)
    {
        c2s_get_liveness_reward_request request = new c2s_get_liveness_reward_request();
        request.reward_id = (uint)info.Id;
        request.reward_type = info.Type;
        byte[] buffer = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_liveness_reward_request, buffer, RespGetGift);
    }

    /// <param name="msg"></param>
    public void RespGetGift(byte[] msg)
    {
        // flg becomes true to signal failure when meditor is missing or an Add call returns false.
        s2c_get_liveness_reward_response resp = Serialize.Gamelogic_Deserialize<s2c_get_liveness_reward_response>(msg);
        if (resp.error_code == 0)
        {
            bool flg = false;
            if (meditor == null)
            {
                Log.E("UILiveNessMeditor 不能为空");
                flg = true;
            }
            else
            {
                if (resp.reward_type == 1)
                {
                    var daylogic = string.Empty;
                    // Only day-reward ids 1 to 10 map to analytics event names; other ids send no
                    // event.
                    switch (resp.reward_id)
                    {
                        case 1:
                            daylogic = "daily30"; break;
                        case 2:
                            daylogic = "daily70"; break;
                        case 3:
                            daylogic = "daily120"; break;
                        case 4:
                            daylogic = "daily180"; break;
                        case 5:
                            daylogic = "daily250"; break;
                        case 6:
                            daylogic = "daily330"; break;
                        case 7:
                            daylogic = "daily420"; break;
                        case 8:
                            daylogic = "daily520"; break;
                        case 9:
                            daylogic = "daily630"; break;
                        case 10:
                            daylogic = "daily750"; break;
                    };
                    if (!string.IsNullOrEmpty(daylogic))
                    {
                        GalveniaSDK.SendEvent(daylogic);
                    }
                    if (!meditor.AddDayReward((int)resp.reward_id))
                    {
                        flg = true;
                    }
                }
                else if (resp.reward_type == 2)
                {
                    if (!meditor.AddCumulativeReward((int)resp.reward_id))
                    {
                        flg = true;
                    }
                }
            }
            EventMgr.Instance.DispatchEvent(MessageTypeMainChat.MsgGothanRewardStatue, flg);
            EventMgr.Instance.DispatchEvent(MessageTypeMainChat.MsgModliveness, meditor);
            // Rewards come from the day_task table for type 1 and from day_task_fund for any other
            // type, looked up by reward_id.
            List<RewardListItem> listString = GetCurActivitAward2((int)resp.reward_id, resp.reward_type == 1 ? "day_task" : "day_task_fund");
            UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, listString);
        }
        else
        {
            // A non-zero error shows a server error dialog and leaves meditor untouched.
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    public void SendMapWorldInfoRequest(PointType pType, int level)
    {
        c2s_Get_TarPoint_Request request = new c2s_Get_TarPoint_Request();

        request.castle_id = (uint)DataMgr.CCastleGuid;

        request.type = (int)pType;
        // Resource points send the value as res_id; every other point type sends it as level.
        if (pType == PointType.type_resourcepoint)
        {
            request.res_id = level;
        }
        else
        {
            request.level = level;
        }
        request.camera_x = DataMgr.CurCastleInfo.Pos.x;
        request.camera_y = DataMgr.CurCastleInfo.Pos.y;
        // While guide task 1011 is current, the type is forced to none and the task id is sent as
        // level, overriding the arguments.
        if (TaskGuideMgr.Instance.CurTaskId == 1011)
        {
            request.type = (int)PointType.type_none;
            request.level = TaskGuideMgr.Instance.CurTaskId;
        }

        byte[] buffer = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_TarPoint_Request, buffer, Get_Targert_By_Taskid_Response);
    }

    void Get_Targert_By_Taskid_Response(byte[] msg)
    {
        s2c_Get_TarPoint_Response resp = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
        // On success the point is stored for task guidance and passed to Click_Btn_GotoTar with
        // the current king id.
        if (resp.error_id == 0)
        {
            Log.W("Get_Targert_By_Taskid_Response    Response.error_id == 0");
            TaskGuideMgr.Instance.KingdomTargertPos = new Vctor2(resp.pos_x, resp.pos_y);
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, new Vctor2(resp.pos_x, resp.pos_y), false);
        }
        else
        {
            Log.W("Get_Targert_By_Taskid_Response     Response.error_id Response.error_id != 0");
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    public void ShowTouchPanel(string btn)
    {
        this.btn = btn;
        TaskGuideMgr.Instance.TaskBtnName = btn;

        TaskWaiting = true;
    }

    public void Task_Guide_Monster(int x, int y)
    {
        TaskWaiting = false;
        // Runs on UIMgr because this plain class cannot start coroutines itself.
        UIMgr.Instance.StartCoroutine(I_Task_Guide_Monster(x, y));
    }

    IEnumerator I_Task_Guide_Monster(int x, int y)
    {
        // E.g. (12, 34) gives "land12_34"; if no such land exists, nothing happens.
        string land_name = string.Format("land{0}_{1}", x, y);

        Transform _land = KindomSceneMgr.Instance.areaRoot.transform.FindChild(land_name);

        if (_land != null)
        {
            KLandMgr landMgr = _land.GetComponent<KLandMgr>();
            // Waits 1 s before requesting the land info, then 0.2 s more before checking the touch
            // panel; the event carries the button name from the last ShowTouchPanel.
            yield return new WaitForSeconds(1f);
            landMgr.OnGetLandInfo(string.Empty);

            yield return new WaitForSeconds(0.2f);


            if (UIMgr.Instance.isTouchPanelOpen)
            {
                EventMgr.Instance.DispatchEvent(MessageTypeCsstrategy.msg_csstrategy_info_open, btn);
            }
        }
    }


    /// <summary>
    /// Reads the reward string for id in the given table and copies each parsed item's type, id and
    /// count into an ItemStrByItemUse.
    /// </summary>
    public List<ItemMgr.ItemStrByItemUse> GetCurActivitAward(int id, string table)
    {
        var str = string.Empty;
        str = ConfigMgr.Instance.getValue(id, "reward", table);
       

        Log.D("LiveNess UILiveNessMeditor.GetCurActivitAward 获取当前宝箱奖励，替换前：{0}", str);
        List<ItemMgr.ItemStrByItemUse> listString = new List<ItemMgr.ItemStrByItemUse>();
        var alllist = StringExtend.ParseItemData(str);
        for (int i = 0, n = alllist.Count; i < n; i++)
        {
            ItemMgr.ItemStrByItemUse item = new ItemMgr.ItemStrByItemUse
            {
                ItemType = alllist[i].ItemType,
                ItemId = alllist[i].ItemId,
                ItemCount = alllist[i].ItemCount
            };
            listString.Add(item);
        }
        return listString;
    }

    /// <summary>
    /// Same lookup, but returns the parsed list as is; RespGetGift uses it for the reward window.
    /// </summary>
    private List<RewardListItem> GetCurActivitAward2(int id, string table)
    {
        var str = string.Empty;
        str = ConfigMgr.Instance.getValue(id, "reward", table);


        Log.D("LiveNess UILiveNessMeditor.GetCurActivitAward 获取当前宝箱奖励，替换前：{0}", str);
        var alllist = StringExtend.ParseItemData(str);
        return alllist;
    }

    public Vctor2 GetItemMainArgs()
    {
        return ItemMainArgs;
    }
    public void SetItemMainArgs(int x, int y)
    {
        ItemMainArgs = new Vctor2(x, y);
    }
    public void ClearItemMainArgs()
    {
        // Clearing resets the pair to (0, 0).
        ItemMainArgs = new Vctor2(0, 0);
    }
}
