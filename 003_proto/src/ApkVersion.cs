/*
 * Parses a version manifest in JSON and returns update details for the running channel. It looks
 * for the first entry in the "channels" array whose "channel" matches the SDK's ChannelId and
 * whose "cur_version" differs from the installed AppVersion. It returns null for empty input,
 * missing game info, a missing "channels" key or no such entry.
 */
using System;
using LitJson;
using UnityEngine;

public class ApkVersion
{
    public class GamepackageChannelVersion
    {
        public string CurVersion { get; set; }
        public string LatestVersion { get; set; }
        public string ApkUrl { get; set; }
        public string ChannelName { get; set; }
        public string ApkMd5 { get; set; }
        public string Reserve { get; set; }
        public int ApkSize { get; set; }

        public bool CanPlay()
        {
            // Always false.
            return false;
        }
    }

    public static GamepackageChannelVersion Check(string json)
    {
        GamepackageChannelVersion versionInfo = null;
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        GalveniaSDK.SdkGame gameInfo = GalveniaSDK.GetGameInfo();
        if (gameInfo == null)
        {
            Log.ETag("cfg", "GetGameInfo fail");
            return null;
        }

        JsonData jd = JsonMapper.ToObject(json);
        if (!jd.Contains("channels"))
        {
            Log.ETag("cfg", "json does contains channels");
            return null;    
        }

        JsonData jcs = jd["channels"];

        // The loop stops at the first matching entry, so a later duplicate for the same channel is
        // ignored. Entries without a "channel" key are skipped.
        for (int i = 0, count = jcs.Count; i < count; ++i )
        {
            JsonData jc = jcs[i];
            if (!jc.Contains("channel"))
                continue;

            string channel = jc["channel"].ToString();
            if (channel != gameInfo.ChannelId)
                continue;

            string curVersion = gameInfo.AppVersion;
            string latestVersion = jc["cur_version"].ToString();
            // Plain string inequality: any difference counts as an update, including an older
            // version. An equal string moves on to the next entry.
            if (curVersion == latestVersion)
                continue;

            Log.I("version", "has latest version curVersion {0} latestVersion {1}", curVersion, latestVersion);
            GamepackageChannelVersion gcvinfo = new GamepackageChannelVersion();
            gcvinfo.ApkMd5 = jc["apk_md5"].ToString();
            gcvinfo.ApkUrl = jc["apk_url"].ToString();
            gcvinfo.ChannelName = jc["channel"].ToString();
            gcvinfo.LatestVersion = jc["cur_version"].ToString();
            gcvinfo.CurVersion = gameInfo.AppVersion;
            gcvinfo.Reserve = jc["reserve"].ToString();
            // int.Parse throws a FormatException if "size" is not an integer string, and nothing
            // here catches it.
            gcvinfo.ApkSize = int.Parse(jc["size"].ToString());

            versionInfo = gcvinfo;
            break;
        }
        return versionInfo;
    }
}
