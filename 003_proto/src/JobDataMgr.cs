/*
 * Lazily created singleton that caches the player's hero job list and runs three request/response
 * exchanges with the game server: unlock a job, appoint a hero to a job, and sync the whole list.
 * Each request method builds a proto message, serializes it, and passes the matching private
 * handler to NetMgr.SendMessageToGameSvr as the callback. Each handler deserializes the reply and
 * checks error_id. On 0 it updates jobInfos and, for unlock and appoint, dispatches an event
 * carrying the job id. Cached jobs are matched by their type field against the server's jobid or
 * jobpos. GetCityJob and GetHeroJobs only read the cache, which stays empty until SyncJobResponse
 * fills it.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class JobDataMgr
{
    private static JobDataMgr inst;
    /// <summary>
    /// Each entry is identified by its type field; SyncJobResponse replaces the whole list.
    /// </summary>
    private List<PlayerJobInfo> jobInfos;

    private JobDataMgr()
    {
        jobInfos = new List<PlayerJobInfo>();
    }

    public static JobDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new JobDataMgr();
            }
            return inst;
        }
    }

    /// <summary>
    /// Returns the live list, so callers see in-place updates but keep the old object after a sync
    /// swaps the field.
    /// </summary>
    public List<PlayerJobInfo> JobInfos
    {
        get
        { return jobInfos; }
    }

    #region 解锁职务

    public void UnlockJobRequest(int jobId)
    {
        c2s_hero_job_unlock_request msg = new c2s_hero_job_unlock_request();
        msg.jobid = (uint)jobId;

        var buffer = Serialize.GetProtocolBuffer<c2s_hero_job_unlock_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(Protocol.C2S_HERO_JOB_UNLOCK, buffer, UnlockJobResponse);
    }

    private void UnlockJobResponse(byte[] msg)
    {
        s2c_hero_job_unlock_response response = Serialize.Gamelogic_Deserialize<s2c_hero_job_unlock_response>(msg);
        if(response.error_id == 0)
        {
            // If no cached job has this type, no local state changes, but RSP_JOB_UNLOCK is still
            // dispatched.
            int index = jobInfos.FindIndex(x =>
            {
                return x.type == response.jobid;
            });
            if(index != -1)
            {
                // The entry is read, its state set to JS_UNLOCK, and then stored back at the same
                // index.
                PlayerJobInfo info = jobInfos[index];
                info.state = (int)JobState.JS_UNLOCK;
                jobInfos[index] = info;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_JOB_UNLOCK, response.jobid));
        }
        else
        {
            Debug.LogError("Unlock Job Request error id" + response.error_id);
        }
    }

    #endregion

    #region 任命职务

    /// <summary>
    /// jobId is sent as the job position (jobpos) and heroId as the hero to appoint.
    /// </summary>
    public void SetHeroJobRequest(int jobId, int heroId)
    {
        byte[] buffer = null;

        c2s_set_herojob_request _msg    = new c2s_set_herojob_request();
        _msg.heroid                     = (uint)heroId;
        _msg.jobpos                     = (uint)jobId;

        buffer = Serialize.GetProtocolBuffer<c2s_set_herojob_request>(_msg);
        NetMgr.Instance.SendMessageToGameSvr(Protocol.C2S_SET_HEROJOB, buffer, SetHeroJobResponse);
    }

    private void SetHeroJobResponse(byte[] msg)
    {

        s2c_set_herojob_response responseMsg = Serialize.Gamelogic_Deserialize<s2c_set_herojob_response>(msg);
        if (responseMsg.error_id == 0)
        {
            // The success prompt is shown before the cache is updated.
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_21"));
            var _info = jobInfos.Find(x =>
                {
                    return x.type == responseMsg.jobpos;
                });
            if (_info != null)
            {
                // The matching entry is changed in place; state becomes the literal 1, not a
                // JobState member.
                _info.heroID = responseMsg.heroid;
                _info.state = 1;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_HERO_JOBED, responseMsg.jobpos));
            // After an appointment, the hero list is requested again from the server.
            HeroMgr.Instance.Send_c2s_get_hero_request();
        }
        else
        {
            // Appointment failures open a server error dialog, while the unlock and sync handlers
            // only log.
            UIMgr.Instance.PopupServerErrorDialog(null, responseMsg.error_id);
        }
    }

    #endregion

    #region 请求同步职务信息

    public void SyncJobRequest()
    {
        c2s_hero_job_info_request msg = new c2s_hero_job_info_request();
        msg.user_id = (uint)DataMgr.Instance.UserData.UserId;

        var buffer = Serialize.GetProtocolBuffer<c2s_hero_job_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(Protocol.C2S_HERO_JOB_INFO, buffer, SyncJobResponse);
    }

    private void SyncJobResponse(byte[] msg)
    {
        s2c_hero_job_info_response response = Serialize.Gamelogic_Deserialize<s2c_hero_job_info_response>(msg);
        if(response.error_id == 0)
        {
            // Clear empties the old list object before the field is replaced, so any caller still
            // holding the old JobInfos reference now sees an empty list.
            jobInfos.Clear();
            jobInfos = response.jobInfoList;
        }
        else
        {
            Debug.LogError("Sync Job Request error id" + response.error_id);
        }
    }

    /// <summary>
    /// 获取主城职务
    /// </summary>
    /// <returns>The city job.</returns>
    public Dictionary<int, PlayerJobInfo> GetCityJob()
    {
        // Keyed by job type; if two entries share a type, the later one wins.
        Dictionary<int, PlayerJobInfo> dictJob = new Dictionary<int, PlayerJobInfo>();
        if (jobInfos.Count > 0)
        {
            for (int i = 0, max = jobInfos.Count; i < max; i++)
            {
                PlayerJobInfo item = jobInfos[i];
                dictJob[item.type] = item;
            }
        }
        return dictJob;
    }

    /// <summary>
    /// 获取武将任命的职位
    /// </summary>
    /// <returns>The hero jobs.</returns>
    /// <param name="heroId">Hero identifier.</param>
    public string GetHeroJobs(int heroId)
    {
        string result = string.Empty;
        if(null != JobInfos)
        {
            // Collects every job held by heroId; for two jobs the result is "NameA,NameB".
            var list = Instance.JobInfos.FindAll(item => { return item.heroID == heroId; });
            if(list.Count > 0)
            {
                for (int i = 0, max = list.Count; i < max; i++)
                {
                    if(i > 0)
                    {
                        result += ",";
                    }
                    // The job type is looked up in the "job" column of the hero_job table, and the
                    // result is localized.
                    result += I18N.T(ConfigMgr.Instance.getValue(list[i].type, "job", "hero_job"));
                }
            }
        }
        return result;
    }

    #endregion
}
