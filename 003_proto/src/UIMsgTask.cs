/*
 * Sends task-related requests to the game server through NetMgr, each with a callback, then
 * applies the replies and server notifications to DataMgr's TaskMgr before raising UI events.
 * Requests that open the request block are matched by responses that close it. Three fields carry
 * request context to the callbacks: _mState for the task list, and _request_Type with
 * _Request_Task_id for target-point lookups. Each new request overwrites them, so only the latest
 * request's context reaches a response.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIMsgTask
{
    /// <summary>
    /// Holds 0, 1 or 2, which decides the events the task list response raises; see
    /// Empire_Task_Response.
    /// </summary>
    private int _mState;
    private PointType _request_Type;
    private int _Request_Task_id;
    
    /// <summary>
    /// Does not open the request block itself, yet its response closes it; ReConnect_TaskEvent
    /// opens the block before calling here.
    /// </summary>
    public void Empire_Task_request(int state = 0)
    {
        _mState = state;
        // Sent with no fields set.
        c2s_task_request msg = new c2s_task_request();
 

        byte[] buff = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_task_request, buff, new NetCall(Empire_Task_Response));
    }

    private void Empire_Task_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_task_response response = Serialize.Gamelogic_Deserialize<s2c_task_response>(msg);

        // The finished list and both doing collections are rebuilt from scratch, so the reply
        // replaces local task state rather than merging into it.
        DataMgr.Instance.TaskMgr.ClearFinishedTask();
        for (int i = 0; i < response.finish.Count; i++)
        {
            DataMgr.Instance.TaskMgr.AddTaskToFinished(response.finish[i]);
        }
       
        DataMgr.Instance.TaskMgr.DoingTask.Clear();
        DataMgr.Instance.TaskMgr.TaskDicE.Clear();
        for (int i = 0; i < response.doing.Count; i++)
        {
            // Only the first taskData entry of each doing task is kept.
            DataMgr.Instance.TaskMgr.Add_Task_To_Doing(response.doing[i].taskid,response.doing[i].taskData[0]);
        }
        // State 0 refreshes the recommended task; state 1 raises nothing; state 2 also refreshes
        // the task page when that page is open.
        if (_mState != 1)
        {
            Log.I("sdk","刷新推荐任务");
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Update_Task_Id, 0));
        }
        if (_mState == 2 && UIMgr.Instance.GetPage(EUIPage.UI_TaskEmpire) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Refresh_Task, true));
        }
    }

    public void Get_Task_Reward_request(int _id)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] buff = null;
        c2s_task_reward_request msg = new c2s_task_reward_request();
        msg.taskid = (uint)_id;
        buff = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_task_reward_request, buff, new NetCall(Get_Task_Reward_Response));
    }

    private void Get_Task_Reward_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_task_reward_response response = Serialize.Gamelogic_Deserialize<s2c_task_reward_response>(msg);
        // A non-zero error only closes the block, and nothing else reacts.
        if (response.error_id == 0)
        {
            // The reward UI and the reward event see the task already removed from the finished
            // list.
            DataMgr.Instance.TaskMgr.Remove_Task_From_Finished((int) response.taskid);
            UIMgr.Instance.AddMainUINotify(I18N.T("message_1"), NotifyPicture.Tips_Icon_Task_001);
            Show_Reward_UI( (int)response.taskid);
            EventSysteam.RaiseOnGetTaskReward((int) response.taskid);
        }
    }
    
    public void Get_Targert_Point_Request(PointType pType, int level)
    {
        _request_Type = pType;
        _Request_Task_id = level;
        UIMgr.Instance.OpenReqBlock();
        c2s_Get_TarPoint_Request msg = new c2s_Get_TarPoint_Request();
        msg.castle_id = (uint) DataMgr.CCastleGuid;
        msg.type = (int) pType;
        // The level argument doubles as a resource id: for resource points it goes to res_id,
        // otherwise to level.
        if (pType == PointType.type_resourcepoint)
        {
            msg.res_id = level;
        }
        else
        {
            msg.level = level;
        }
        // Inside the kingdom scene the search centres on the dragged camera position; elsewhere,
        // or for type_none, it centres on the current castle.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom && pType != PointType.type_none)
        {
            msg.camera_x = KindomSceneMgr.Instance.m_CameraDrag.lx;
            msg.camera_y = KindomSceneMgr.Instance.m_CameraDrag.ly;
        }
        else
        {
            msg.camera_x = DataMgr.CurCastleInfo.Pos.x;
            msg.camera_y = DataMgr.CurCastleInfo.Pos.y;
        }
        // While the current guide task is 1011, type and level are overridden with 1 and that task
        // id, whatever was passed in.
        if (TaskGuideMgr.Instance.CurTaskId == 1011)
        {
            msg.type = 1;
            msg.level = TaskGuideMgr.Instance.CurTaskId;
        }

        
        byte[] buff = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_TarPoint_Request, buff,
            new NetCall(Get_Targert_By_Taskid_Response));
    }

    private void Get_Targert_By_Taskid_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_Get_TarPoint_Response response = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
        if (response.error_id == 0)
        {
            // A type_none request with a non-zero task id may lock the guide on the returned point
            // instead of moving there.
            if (_request_Type == PointType.type_none && _Request_Task_id != 0)
            {
                // An empty config value locks the guide, and so does a value that parses to
                // non-zero; 0 or text that does not parse falls through to moving to the target.
                string shuling = ConfigMgr.Instance.getValue(_Request_Task_id, "yindao", "task_empire");

                if (!string.IsNullOrEmpty(shuling))
                {
                    int _num = 0;
                    int.TryParse(shuling, out _num);

                    if (_num != 0)
                    {
                        UIMgr.Instance.LockGuide(new Vctor2(response.pos_x, response.pos_y), _Request_Task_id);
                        Log.W("Get_Targert_By_Taskid_Response    _num != 0");

                        return;
                    }
                }
                else
                {
                    UIMgr.Instance.LockGuide(new Vctor2(response.pos_x, response.pos_y), _Request_Task_id);
                    return;
                }
            }
            
            // The target is stored on TaskGuideMgr before the goto call reads it back.
            TaskGuideMgr.Instance.KingdomTargertPos = new Vctor2(response.pos_x, response.pos_y);
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, TaskGuideMgr.Instance.KingdomTargertPos);
            // The monster guide step starts only when the guide is not already waiting.
            if(!TaskGuideMgr.Instance.TaskGuidWaited)
               TaskGuideMgr.Instance.Task_Guide_Monster();
            
        }
        else
        {
            Log.ETag("net", "函数名:Get_Targert_By_Taskid_Response,获取任务目标点失败，错误码:{0}", response.error_id);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }


    
    /// <summary>
    /// Sends the same request as Get_Targert_Point_Request, but its response always moves to the
    /// target. It still writes _request_Type and _Request_Task_id, replacing the context of any
    /// pending non-Ex request.
    /// </summary>
    public void Get_Targert_Point_RequestEx(PointType pType, int level)
    {
        _request_Type = pType;
        _Request_Task_id = level;
        UIMgr.Instance.OpenReqBlock();
        c2s_Get_TarPoint_Request msg = new c2s_Get_TarPoint_Request();
        msg.castle_id = (uint)DataMgr.CCastleGuid;
        msg.type = (int)pType;
        if (pType == PointType.type_resourcepoint)
        {
            msg.res_id = level;
        }
        else
        {
            msg.level = level;
        }
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom && pType != PointType.type_none)
        {
            msg.camera_x = KindomSceneMgr.Instance.m_CameraDrag.lx;
            msg.camera_y = KindomSceneMgr.Instance.m_CameraDrag.ly;
        }
        else
        {
            msg.camera_x = DataMgr.CurCastleInfo.Pos.x;
            msg.camera_y = DataMgr.CurCastleInfo.Pos.y;
        }
        if (TaskGuideMgr.Instance.CurTaskId == 1011)
        {
            msg.type = 1;
            msg.level = TaskGuideMgr.Instance.CurTaskId;
        }
        
        byte[] buff = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_TarPoint_Request, buff,
            new NetCall(Get_Targert_By_Taskid_ResponseEx));
    }

    private void Get_Targert_By_Taskid_ResponseEx(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_Get_TarPoint_Response response = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
        if (response.error_id == 0)
        {
            TaskGuideMgr.Instance.KingdomTargertPos = new Vctor2(response.pos_x, response.pos_y);
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, TaskGuideMgr.Instance.KingdomTargertPos);
            if (!TaskGuideMgr.Instance.TaskGuidWaited)
                TaskGuideMgr.Instance.Task_Guide_Monster();
        }
        else
        {
            // Logs the same function name as the non-Ex response.
            Log.ETag("net", "函数名:Get_Targert_By_Taskid_Response,获取任务目标点失败，错误码:{0}", response.error_id);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }
    
    /// <summary>
    /// Unlike Empire_Task_Response, this merges instead of clearing: finished tasks move from doing
    /// to finished, and doing entries are added through AddTask.
    /// </summary>
    public void Task_Change_notify(byte[] msg)
    {
        s2c_task_change_ntf response = Serialize.Gamelogic_Deserialize<s2c_task_change_ntf>(msg);
        int i, j;
        for (i = 0; i < response.finish.Count; i++)
        {
            DataMgr.Instance.TaskMgr.AddTaskToFinished(response.finish[i]);
            DataMgr.Instance.TaskMgr.Remove_Task_From_Doing(response.finish[i].taskid);
        }
        for (j = 0; j < response.doing.Count; j++)
        {
            DataMgr.Instance.TaskMgr.AddTask(response.doing[j]);
        }

        // Any finished entry, or any newData entry whose taskState is not 0, sets isFinished and
        // raises the main-menu guide update.
        bool isFinished = response.finish.Count > 0;
        for (int k = 0; k < response.newData.Count; k++)
        {
            if (response.newData[k].taskState == 0)
            {
                DataMgr.Instance.TaskMgr.Add_Task_To_Doing(response.newData[k].taskid,response.newData[k].taskData[0]);
            }
            else
            {
                isFinished = true;
                DataMgr.Instance.TaskMgr.AddTaskToFinished(response.newData[k]);
            }
        }
        if (isFinished)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, true));
        }
        if (UIMgr.Instance.GetPage(EUIPage.UI_TaskEmpire) != null)
        {
            Log.I("guide","task","刷新推荐任务");
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Refresh_Task, true));
        }
        // The recommended task id is refreshed on every notification.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Update_Task_Id, 0));
    }

    public void Show_Reward_notify(byte[] msg)
    {
        s2c_send_reward_info_ntf response = Serialize.Gamelogic_Deserialize<s2c_send_reward_info_ntf>(msg);
        // A null list shows nothing, and so does an empty one.
        if (response.item_list != null)
        {
            List<Materialitem> item_list = new List<Materialitem>();
            Add_Res(response.item_list, item_list);
            if (item_list.Count > 0)
            {
                UIUsefulTool.Open_Common_ReWard(item_list);
            }
        }
    }

    private void Show_Reward_UI(int _id)
    {
        // An open reward page receives the new id by event; otherwise the page is opened with that
        // id.
        if (UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Show_Reward_Items, _id));
        }
        else
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_TaskReWard, _id);
        }
    }

    public void ReConnect_TaskEvent()
    {
        // State 2 asks the response to also refresh the task page if it is open.
        UIMgr.Instance.OpenReqBlock();
        Empire_Task_request(2);
    }
    
    private void Add_Res(List<Reward_Item_Data> _info, List<Materialitem> _list)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            Materialitem _item = new Materialitem();
            _item.count = _info[i].item_num;
            _item.Matial_id = _info[i].item_id;
            // res and item share the bag table and item sprite; unknown types are logged and shown
            // the same way as item.
            switch (_info[i].item_type)
            {
                case"res":
                    _item.Matial_type = MaterialType.res;
                    _item.table_name = "item_bag";
                    _item.sprite_name = "spr_item";
                    break;
                case "item":
                    _item.Matial_type = MaterialType.item;
                    _item.table_name = "item_bag";
                    _item.sprite_name = "spr_item";
                    break;
                case "equip":
                    _item.Matial_type = MaterialType.equip;
                    _item.table_name = "item_equipment";
                    _item.sprite_name = "spr_equip";
                    break;
                case "gem":
                    _item.Matial_type = MaterialType.gem;
                    _item.table_name = "item_gem";
                    _item.sprite_name = "spr_gem";
                    break;
                case "material":
                    _item.Matial_type = MaterialType.material;
                    _item.table_name = "item_material";
                    _item.sprite_name = "spr_material";
                    break;
                default:
                    Log.E("目标类型{0}不存在", _info[i].item_type);
                    _item.Matial_type = MaterialType.item;
                    _item.table_name = "item_bag";
                    _item.sprite_name = "spr_item";
                    break;
                
            }
            _list.Add(_item);
        }
    }
}
