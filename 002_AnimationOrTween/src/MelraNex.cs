/*
 * Forwards game actions (login, logout, Google and web payment, local and remote push, Facebook
 * and VK sharing, invitations, events, web pages and a float window) to Java methods on the
 * current Android activity, naming each method by string. The single instance is built when the
 * class is first touched. If reaching the activity throws, the error is logged and _obj stays
 * null, and SetEnable then keeps Enable false. Public calls check Enable, log a begin line, call
 * Java and log an end line. Several of them turn int arguments into decimal text before the call.
 */
using System;
using UnityEngine;

/// <summary>
/// sdk
/// </summary>
public class MelraNex
{
    /// <summary>
    /// java类
    /// </summary>
    readonly AndroidJavaObject _obj;
    /// <summary>
    /// 构建
    /// </summary>
    private MelraNex()
    {
        // Any exception while reading the activity is caught, so creating Instance cannot fail.
        // The cost is that _obj may stay null, which SetEnable accounts for.
        try
        {
            // UnityPlayer's static currentActivity field holds the running Android activity. Every
            // Java method in this class is invoked on that one object.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            _obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (Exception e)
        {
            // Both the message and the stack trace are logged under the fatal tag, because this is
            // the only place the failure is reported.
            Log.ETag("fatal", "new MelraNex Fail {0} {1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// 实例
    /// </summary>
    public static MelraNex Instance = new MelraNex();

    /// <summary>
    /// 推送初始化
    /// </summary>
    void PushInit(string roleId, string serverCode, string userId)
    {
        // Unlike the public calls, this has no Enable guard. If _obj is null, the Java call below
        // throws NullReferenceException.
        Log.I("sdk", "begin PushInit roleId {0} serverCode {1} userId {2}", roleId, serverCode, userId);

        // The strings go to the Java method pushInit positionally, so their order must match that
        // method's parameters.
        _obj.Call("pushInit", roleId, serverCode, userId);

        Log.I("sdk", "end PushInit roleId {0} serverCode {1} userId {2}", roleId, serverCode, userId);

    }
    /// <summary>
    /// 设置推送组
    /// </summary>
    void SetPushGroup(string roleId, string serverCode, string userId, string groupName)
    {
        // Same shape as PushInit, with groupName as a fourth string. It also has no Enable guard.
        Log.I("sdk", "begin SetPushGroup roleId {0} serverCode {1} userId {2} groupName {3}", roleId, serverCode, userId, groupName);

        _obj.Call("setPushGroup", roleId, serverCode, userId, groupName);

        Log.I("sdk", "end SetPushGroup roleId {0} serverCode {1} userId {2} groupName {3}", roleId, serverCode, userId, groupName);
    }
    /// <summary>
    /// 获取全局推送状态
    /// </summary>
    /// <returns></returns>
    bool GetGlobalPushState()
    {
        // Java answers with text. ToLower makes "True" or "TRUE" count as true, any other text
        // counts as false, and a null answer throws at ToLower.
        return _obj.Call<string>("getGlobalPushState").ToLower() == "true";
    }
    /// <summary>
    /// 设置全局推送
    /// </summary>
    void SetGlobalPush(string userId, bool push)
    {
        Log.I("sdk", "begin SetGlobalPush userId {0} push {1}", userId, push);

        // The bool crosses the bridge as the string "true" or "false", matching the text form that
        // GetGlobalPushState reads back.
        _obj.Call("setGlobalPush", userId, push ? "true" : "false");

        Log.I("sdk", "end SetGlobalPush userId {0} push {1}", userId, push);
    }
    /// <summary>
    /// 获取群推送状态
    /// </summary>
    /// <param name="guildId"></param>
    /// <param name="userId"></param>
    /// <param name="roleId"></param>
    /// <param name="serverCode"></param>
    /// <returns></returns>
    bool GetGuildPushState(string guildId, string userId, string roleId, string serverCode)
    {
        // Reads the state back as text in the same way as GetGlobalPushState, so only a
        // case-insensitive "true" yields true.
        return _obj.Call<string>("getGuildPushState", guildId, userId, roleId, serverCode).ToLower() == "true";

    }
    /// <summary>
    /// 设置群推送
    /// </summary>
    /// <param name="guildId"></param>
    /// <param name="userId"></param>
    /// <param name="roleId"></param>
    /// <param name="serverCode"></param>
    /// <param name="quitGuild"></param>
    /// <param name="notice"></param>
    void SetGuildPush(string guildId, string userId, string roleId, string serverCode, bool quitGuild, bool notice)
    {
        Log.I("sdk", "begin SetGuildPush guildId {0} userId {1} roleId {2} serverCode {3} quitGuild {4} notice {5}", guildId, userId, roleId, serverCode, quitGuild, notice);

        // Each of the two flags becomes "true" or "false", so the Java method receives six
        // strings.
        _obj.Call("setGuildPush", guildId, userId, roleId, serverCode, quitGuild ? "true" : "false", notice ? "true" : "false");

        Log.I("sdk", "end SetGuildPush guildId {0} userId {1} roleId {2} serverCode {3} quitGuild {4} notice {5}", guildId, userId, roleId, serverCode, quitGuild, notice);
    }
    /// <summary>
    /// app点评
    /// </summary>
    /// <param name="roleId">玩家ID，和SDK登录接口传递过来的roleId保持一致。</param>
    /// <param name="roleName">玩家名字</param>
    /// <param name="serverCode">服务器ID，和SDK登录接口传递过来的serverCode保持一致。</param>
    /// <param name="roleLevel">玩家等级</param>
    void AppComment(string roleId, string roleName, string serverCode, string roleLevel)
    {
        Log.I("sdk", "begin AppComment roleId {0} roleName {1} serverCode {2} roleLevel {3}", roleId, roleName, serverCode, roleLevel);

        // The roleId and serverCode passed here are meant to be the same values given to the login
        // interface, per the parameter docs above.
        _obj.Call("appComment", roleId, roleName, serverCode, roleLevel);

        Log.I("sdk", "end AppComment roleId {0} roleName {1} serverCode {2} roleLevel {3}", roleId, roleName, serverCode, roleLevel);
    }

    /// <summary>
    /// 分享照片到VK(android only)
    /// </summary>
    void ShareVkLocalPic(string content, string description, string url)
    {
        // There is no guard and no logging here, so a null _obj throws directly.
        _obj.Call("shareVkLocalPic", content, description, url);
    }

    /// <summary>
    /// 通过网络链接分享照片到VK
    /// </summary>
    void ShareVkWebPic(string picUrl, string content, string description, string url)
    {
        // The picture is given by its web address first, followed by the same three strings that
        // ShareVkLocalPic takes.
        _obj.Call("shareVkWebPic", picUrl, content, description, url);
    }

    /// <summary>
    /// web支付
    /// </summary>
    void WebPay(string userId, string serverCode, string roleId, string roleName, string roleLevel, string remark, string productId, string payStone, string payMoney)
    {
        Log.I("sdk", "begin WebPay userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} productId {6} payStone {7} payMoney {8}", userId, serverCode, roleId, roleName, roleLevel, remark, productId, payStone, payMoney);

        // All nine values are already strings and are passed through in the order they are logged.
        _obj.Call("webPay", userId, serverCode, roleId, roleName, roleLevel, remark, productId, payStone, payMoney);

        Log.I("sdk", "end WebPay userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} productId {6} payStone {7} payMoney {8}", userId, serverCode, roleId, roleName, roleLevel, remark, productId, payStone, payMoney);
    }
    /// <summary>
    /// 会员中心
    /// </summary>
    /// <param name="userId">用户ID</param>
    /// <param name="serverCode">服务器ID</param>
    /// <param name="serverName">服务器名</param>
    /// <param name="roleId">角色ID</param>
    /// <param name="roleName">角色名</param>
    /// <param name="roleLevel">角色等级</param>
    /// <param name="vipLevel">角色vip等级</param>
    void MemberCenter(string userId, string serverCode, string serverName, string roleId, string roleName, string roleLevel, string vipLevel)
    {
        Log.I("sdk", "begin MemberCenter userId {0} serverCode {1} serverName {2} roleId {3} roleName {4} roleLevel {5} vipLevel {6}", userId, serverCode, serverName, roleId, roleName, roleLevel, vipLevel);

        // Seven strings go to memberCenter in parameter order, serverName third.
        _obj.Call("memberCenter", userId, serverCode, serverName, roleId, roleName, roleLevel, vipLevel);

        Log.I("sdk", "end MemberCenter userId {0} serverCode {1} serverName {2} roleId {3} roleName {4} roleLevel {5} vipLevel {6}", userId, serverCode, serverName, roleId, roleName, roleLevel, vipLevel);
    }
    /// <summary>
    /// 确认用户是否绑定了手机
    /// </summary>
    void CheckUserPhoneState(string roleId, string serverCode)
    {
        Log.I("sdk", "begin CheckUserPhoneState roleId {0} serverCode {1}", roleId, serverCode);

        // This only starts the check on the Java side; no result is returned to C#.
        _obj.Call("checkUserPhoneState", roleId, serverCode);

        Log.I("sdk", "end CheckUserPhoneState roleId {0} serverCode {1}", roleId, serverCode);
    }

    /// <summary>
    /// 玩家为自己绑定手机，领取奖励
    /// </summary>
    void BindPhone(string roleId, string serverCode)
    {
        Log.I("sdk", "begin BindPhone roleId {0} serverCode {1}", roleId, serverCode);

        // Takes the same two values as CheckUserPhoneState and forwards them unchanged.
        _obj.Call("bindPhone", roleId, serverCode);

        Log.I("sdk", "end BindPhone roleId {0} serverCode {1}", roleId, serverCode);
    }

    /// <summary>
    /// 本地立即推送
    /// </summary>
    public void PushLocalImme(string title, string content)
    {
        // The public calls share this guard. When Enable is false, they log and return before _obj
        // is used, so a failed constructor never leads to a null call through them.
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin PushLocalImme title {0} content {1} android", title, content);

        // The notification is requested at once, with no key, so it cannot be addressed later by
        // CancelPushLocal.
        _obj.Call("pushLocalImme", title, content);

        Log.I("sdk", "end PushLocalImme title {0} content {1} android", title, content);
    }
    /// <summary>
    /// 本地推送
    /// </summary>
    public void PushLocal(string key, string title, string content, int seconds)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin PushLocal key {0} title {1} content {2} seconds {3} android", key, title, content, seconds);

        // seconds + string.Empty turns the int into decimal text; for example, 3600 is sent as
        // "3600".
        _obj.Call("pushLocal", key, title, content, seconds + string.Empty);

        Log.I("sdk", "end PushLocal key {0} title {1} content {2} seconds {3} android", key, title, content, seconds);
    }
    /// <summary>
    /// 取消推送
    /// </summary>
    /// <param name="key"></param>
    public void CancelPushLocal(string key)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin CancelPushLocal key {0} android", key);

        // key is the same kind of identifier that PushLocal takes as its first argument.
        _obj.Call("cancelPushLocal", key);

        Log.I("sdk", "end CancelPushLocal key {0} android", key);
    }

    /// <summary>
    /// 分享图片到faceebook
    /// </summary>
    public void ShareFbLocalPic(string path)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        // Only the path is sent, and no begin or end line is logged for this call.
        _obj.Call("shareFbLocalPic", path);
    }
    /// <summary>
    /// 邀请
    /// </summary>
    public void Invitation(string inviteType, string userId, int serverCode, int roleId, string roleName, int roleLevel, string inviteMessage)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        // The format string is two literals joined into one; placeholders {0} to {6} line up with
        // the seven arguments.
        Log.I("sdk", "begin Invitation inviteType {0} userId {1}" + " serverCode {2} roleId {3} roleName {4} roleLevel {5} inviteMessage {6} android", inviteType, userId, serverCode, roleId, roleName, roleLevel, inviteMessage);

        // serverCode, roleId and roleLevel are sent as decimal text, so serverCode 12 becomes
        // "12". The other four strings pass through unchanged.
        _obj.Call("invitation", inviteType, userId, serverCode + string.Empty, roleId + string.Empty, roleName, roleLevel + string.Empty, inviteMessage);

        Log.I("sdk", "end Invitation inviteType {0} userId {1}" + " serverCode {2} roleId {3} roleName {4} roleLevel {5} inviteMessage {6} android", inviteType, userId, serverCode, roleId, roleName, roleLevel, inviteMessage);
    }
    /// <summary>
    /// 是否启用
    /// </summary>
    public bool Enable
    {
        // This defaults to false and only SetEnable changes it. GalveniaCoreAgent reads it once in
        // its static constructor, so enable this before that class is first used.
        get;
        private set;
    }
    /// <summary>
    /// 设置启用
    /// </summary>
    /// <param name="enable"></param>
    public void SetEnable(bool enable)
    {
        // This does not touch the Java side. It only opens or closes the guard that each public
        // method checks; the guard stays closed when the activity could not be reached.
        Enable = enable && _obj != null;
    }
    /// <summary>
    /// 登录
    /// </summary>
    public void Login()
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin Login android");

        // login takes no arguments; any login result is handled on the Java side, since nothing is
        // returned here.
        _obj.Call("login");

        Log.I("sdk", "end Login android");
    }
    /// <summary>
    /// 角色登录
    /// </summary>
    /// <param name="serverCode">服务器id</param>
    /// <param name="serverName">服务器名字</param>
    /// <param name="roleId">角色id</param>
    /// <param name="roleLevel">角色等级</param>
    /// <param name="roleName">角色名字</param>
    /// <param name="vipLevel">vip等级</param>
    public void RoleLogin(string serverCode, string serverName, int roleId, int roleLevel, string roleName, int vipLevel)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin RoleLogin android");

        Log.I("sdk", "end RoleLogin android");
    }
    /// <summary>
    /// 登出
    /// </summary>
    public void Logout()
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin Logout android");

        // Like Login, this passes no arguments and returns nothing to C#.
        _obj.Call("logout");

        Log.I("sdk", "end Logout android");
    }
    /// <summary>
    /// google支付
    /// </summary>
    public void Pay(string userId, int serverCode, int roleId, string roleName, int roleLevel, string remark, string productId, string payStone, string payMoney)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        // The log turns serverCode, roleId and roleLevel into text before formatting; the end log
        // passes them as they are.
        Log.I("sdk", "begin GooglePay userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} productId {6} payStone {7} payMoney {8} android", userId, serverCode + string.Empty, roleId + string.Empty, roleName, roleLevel + string.Empty, remark, productId, payStone, payMoney);

        // The nine values go to googlePay in parameter order, remark sitting between roleLevel and
        // productId.
        _obj.Call("googlePay", userId, serverCode, roleId, roleName, roleLevel, remark, productId, payStone, payMoney);

        Log.I("sdk", "end GooglePay userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} productId {6} payStone {7} payMoney {8} android", userId, serverCode, roleId, roleName, roleLevel, remark, productId, payStone, payMoney);
    }
    /// <summary>
    /// 设置语言
    /// </summary>
    /// <param name="language"></param>
    public void SetLanguage(RalvilorLanguage language)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        // The implicit conversion yields the language code, so RalvilorLanguage.en_US gives
        // "en_US". A null language throws here, because the operator reads its field.
        string l = language;

        Log.I("sdk", "begin SetLanguage language {0} android", l);

        // Java receives the plain code string, not the RalvilorLanguage object.
        _obj.Call("setLanguage", l);

        Log.I("sdk", "end SetLanguage language {0} android", l);

    }
    /// <summary>
    /// fb分享链接
    /// </summary>
    /// <param name="url"></param>
    /// <param name="pic"></param>
    /// <param name="content"></param>
    /// <param name="desctiption"></param>
    public void ShareFbWebLink(string url, string pic, string content, string desctiption)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin ShareFbWebLink url {0} pic {1} content {2} desctiption {3} android", url, pic, content, desctiption);

        // The url comes first and desctiption last, matching the parameter order of this method.
        _obj.Call("shareFbWebLink", url, pic, content, desctiption);

        Log.I("sdk", "end ShareFbWebLink url {0} pic {1} content {2} desctiption {3} android", url, pic, content, desctiption);
    }
    /// <summary>
    /// 发送事件
    /// </summary>
    public void SendEvent(string evt, int roleId, string roleNme, int roleLevel, int serverCode, string serverName, string userId, string json)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        // Placeholders {0} to {7} line up with the eight arguments, including the json text.
        Log.I("sdk", "begin SendEvent evt {0} roleId {1} roleName {2} roleLevel {3} serverCode {4} serverName {5} userId {6} json {7} android", evt, roleId, roleNme, roleLevel, serverCode, serverName, userId, json);

        // roleId, roleLevel and serverCode are sent as decimal text. json goes through unchanged,
        // so the caller supplies it already as a string.
        _obj.Call("sendEvent", evt, roleId + string.Empty, roleNme, roleLevel + string.Empty, serverCode + string.Empty, serverName, userId, json);

        Log.I("sdk", "end SendEvent evt {0} roleId {1} roleName {2} roleLevel {3} serverCode {4} serverName {5} userId {6} json {7} android", evt, roleId, roleNme, roleLevel, serverCode, serverName, userId, json);
    }

    /// <summary>
    /// 打开web界面
    /// </summary>
    /// <param name="url"></param>
    public void OpenUrl(string url, string opCode, string roleLevel, string vipLevel)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin OpenUrl url {0} android", url);

        _obj.Call("openUrl", url , opCode);

        Log.I("sdk", "end OpenUrl url {0} android", url);
    }
    /// <summary>
    /// 悬浮窗口
    /// </summary>
    public void ShowFloatWindow(string userId, int serverCode, int roleId, int roleLevel, string roleName, string remark)
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin ShowFloatWindow userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} android", userId, serverCode, roleId, roleName, roleLevel, remark);

        // In this call roleLevel comes before roleName, while the log lines print roleName before
        // roleLevel. Keep the call order when editing.
        _obj.Call("showFloatWindow", userId, serverCode + string.Empty, roleId + string.Empty, roleLevel + string.Empty, roleName, remark);

        Log.I("sdk", "end ShowFloatWindow userId {0} serverCode {1} roleId {2} roleName {3} roleLevel {4} remark {5} android", userId, serverCode, roleId, roleName, roleLevel, remark);
    }
    /// <summary>
    /// 销毁悬浮窗口
    /// </summary>
    public void DestroyFloatWindow()
    {
        if (!Enable)
        {
            Log.I("sdk", "melranex disabled");
            return;
        }

        Log.I("sdk", "begin DestroyFloatWindow android");

        // Takes no arguments. It uses the same guard as ShowFloatWindow, so it does nothing while
        // the SDK is disabled.
        _obj.Call("destroyFloatWindow");

        Log.I("sdk", "end DestroyFloatWindow android");
    }
}
