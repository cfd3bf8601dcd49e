/*
 * Static helpers for a Unity UI built on NGUI and DOTween: abbreviated number and countdown text,
 * screen and map-grid coordinate conversion, reparenting of UI children, march progress and path
 * points, label clamping, icon selection from table data, march-type labels and name validation.
 * Several pieces are shared. Every number formatter passes a two-decimal string to FormatAddKMB.
 * ConvertMarchSpeedInfo gets its endpoints from GetGridPos and shortens forward marches by
 * m_off_set_dis. Both name validators read ileages. Game data comes in through singletons such as
 * DataMgr.Instance, ConfigMgr.Instance and I18N, and the class keeps no mutable state of its own.
 */
using System;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public static class UIUsefulTool
{
    /// <summary>
    /// 格式化数字
    /// </summary>
    /// <param name="num">数字</param>
    /// <returns>格式化后的字符串</returns>
    public static string NumberFormat(this long num)
    {
        // Zero and negative values both print as "0", and values under 1000 print unchanged.
        if (num <= 0)
            return "0";
        if (num < 1000)
        {
            return num.ToString();
        }
        double temp = 0;
        string result = string.Empty;
        if (num >= 1000 && num < 1000000)
        {
            temp = num / 1000.0;
            // Multiplying by 100, casting to int and dividing back truncates to two decimals
            // instead of rounding. So 999999 becomes 999.99 and ends as "999K", never "1000K".
            temp = (int)(temp * 100) / 100.0;
            // Example 1500: 1.5 is written "1.50", and FormatAddKMB drops the trailing zero to
            // return "1.5K"; 2000 gives "2.00" and then "2K". ToString("0.00") follows the current
            // culture, while FormatAddKMB looks for a '.' separator.
            result = FormatAddKMB(temp.ToString("0.00"), "K");
            return result;
        }

        if (num >= 1000000 && num < 1000000000)
        {
            temp = num / 1000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "M");
        }
        else if (num >= 1000000000 && num < 1000000000000)
        {
            temp = num / 1000000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "B");
        }
        else
        {
            // Values of one trillion and above fall outside the K/M/B ranges and return the
            // literal text "Null".
            result = "Null";
        }
        return result;
    }

    /// <summary>
    /// Signed counterpart of NumberFormat(long): the range tests use the absolute value and the
    /// sign is kept. For example, -1500 gives "-1.50", which FormatAddKMB trims to "-1.5K".
    /// </summary>
    public static string NumFormat(long num)
    {
        if (Mathf.Abs(num)<1000)
        {
            return num.ToString();
        }
        double temp = 0;
        string result = string.Empty;
        if (Mathf.Abs(num) >= 1000 && Mathf.Abs(num) < 1000000)
        {
            temp = num / 1000.0;
            // The int cast truncates toward zero, so negative values are also cut toward zero,
            // e.g. -1.2345 becomes -1.23.
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "K");
            return result;
        }

        if (Mathf.Abs(num) >= 1000000 && Mathf.Abs(num) < 1000000000)
        {
            temp = num / 1000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "M");
        }
        else if (Mathf.Abs(num) >= 1000000000 && Mathf.Abs(num) < 1000000000000)
        {
            temp = num / 1000000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "B");
        }
        else
        {
            result = "Null";
        }
        return result;
    }


    /// <summary>
    /// 格式化数字
    /// </summary>
    /// <param name="num">数字</param>
    /// <returns>格式化后的字符串</returns>
    public static string NumberFormat(this int num)
    {
        // Same rules as the long version, but an int can never reach a trillion, so every value
        // from one billion up ends in the "B" branch.
        if (num <= 0)
            return "0";
        if (num < 1000)
        {
            return num.ToString();
        }
        double temp = 0;
        string result = string.Empty;
        if (num >= 1000 && num < 1000000)
        {
            temp = num / 1000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "K");
        }
        else if (num >= 1000000 && num < 1000000000)
        {
            temp = num / 1000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "M");
        }
        else
        {
            // The largest input, 2147483647, gives 2.147483647, which is truncated to 2.14 and
            // printed "2.14B".
            temp = num / 1000000000.0;
            temp = (int)(temp * 100) / 100.0;
            result = FormatAddKMB(temp.ToString("0.00"), "B");
        }
        return result;
    }
    /// <summary>
    /// 当字符串含小数时，小数点后最多只留两位，并添加上单位
    /// </summary>
    /// <param name="str">数字          
    /// <param name="add">要添加的单位
    /// <returns>格式化后的字符串</returns>
    public static string FormatAddKMB(string str, string add)
    {
        // Expects str to contain '.' followed by at least two characters. With fewer than two
        // digits after the point, the literal "000" is returned instead of a formatted value.
        int index = str.IndexOf('.');
        if (str.Substring(index + 1).Length < 2)
            return "000";
        // Trailing zeros are removed: "2.00" becomes "2" and "1.50" becomes "1.5", while "1.23" is
        // kept whole.
        if (str[index + 2] == '0')
        {
            if (str[index + 1] == '0')
                str = str.Substring(0, index);
            else
                str = str.Substring(0, index + 2);
        }
        // Anything longer than four characters is cut by truncation, with no rounding. "12.34"
        // keeps four characters as "12.3", and "123.45" keeps three as "123".
        if (str.Length > 4)
        {
            string s1 = str.Substring(0, str.IndexOf('.'));
            if (s1.Length <= 2)
                str = str.Substring(0, 4);
            else
                str = str.Substring(0, 3);
        }
        return str + add;
    }
    /// <summary>
    /// 获取物体相对摄像机位置（将物体3D坐标转化为场景2D坐标，然后mask区域只显示一部分不完整的物体）
    /// </summary>
    /// <param name="cam"></param>相机
    /// <param name="rpos"></param>相对3维位置
    /// <returns></returns>
    public static Vector3 GetScreenPos(this Camera cam, Vector3 rpos)
    {
        // WorldToScreenPoint gives pixels measured from the bottom-left corner; the depth is
        // dropped so the result is a flat UI position.
        Vector3 spos = cam.WorldToScreenPoint(rpos);
        spos.z = 0;
        // Rescales pixels to a virtual canvas Constants.Screen_Weight wide and
        // Constants.Screen_Height high, with the origin at the screen centre. A point at
        // Screen.width/2 maps to x 0, and the right edge maps to Screen_Weight/2.
        spos.x = (Constants.Screen_Weight * spos.x / Screen.width) - (Constants.Screen_Weight * 0.5f);
        spos.y = (Constants.Screen_Height * spos.y / Screen.height) - (Constants.Screen_Height * 0.5f);
        return spos;
    }

    /// <summary>
    /// 整数转换成位码（对应该科技，每位代表一个科技是否完成）
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public static string ConvertToBinary(int n)
    {
        string str = string.Empty;
        // Convert.ToString in base 2 writes no leading zeros, so the padding below fills the
        // string to 32 characters, with index 0 holding bit 31 and index 31 holding bit 0.
        // Example: 5 gives 29 zeros followed by "101". A negative input already has 32
        // two's-complement digits and is returned as is.
        str = Convert.ToString(n, 2);
        if (str.Length != 32)
        {
            string tempstr = string.Empty;
            int len = 32 - str.Length;
            for (int i = 0; i < len; i++)
            {
                tempstr += "0";
            }
            str = tempstr + str;
        }
        return str;
    }

    public static int ConvertToType(int n)
    {
        // Returns the bit length of n: 5 ("101") gives 3, 8 ("1000") gives 4, 0 gives 1, and any
        // negative value gives 32.
        string str = string.Empty;
        str = Convert.ToString(n, 2);
        return str.Length;
    }

    /// <summary>
    /// Sets the grid child.
    /// 将容器中所有的child修改为容器的child，并隐藏
    /// </summary>
    /// <param name="child">Child.</param>
    /// <param name="root">Root.</param>
    public static void SetGridChild(this Transform child, Transform root, bool visible = true)
    {
        // Only this overload checks root; with a null root it logs and returns, leaving the child
        // untouched.
        if (root == null)
        {
            Log.ETag("asset", "SetGridChild the parent is null");
            return;
        }

        if (child != null)
        {
            // Setting parent keeps the world position, so local scale and position are reset
            // afterwards to place the child at the root's origin. The rotation assignment below is
            // in world space.
            child.parent = root;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.rotation = new Quaternion();
            child.SetActive(visible);
        }
    }

    public static void SetGridChild(this Transform child, Transform root, float scale, bool visible = true)
    {
        if (child != null)
        {
            // There is no root check here; a null root makes Unity move the child to the scene
            // root before the resets below run.
            child.parent = root;
            child.localScale = new Vector3(scale, scale, scale);
            child.localPosition = Vector3.zero;
            child.rotation = new Quaternion();
            child.SetActive(visible);
        }
    }

    public static void SetGridChild_noPosition(this Transform child, Transform root, float scale = 1f, bool visible = true)
    {
        if (child != null)
        {
            // Transform.parent keeps the world position, so the child stays where it was and only
            // its local position is recalculated. Scale and rotation are still reset.
            child.transform.parent = root;
            child.transform.localScale = new Vector3(scale, scale, scale);
            child.transform.rotation = new Quaternion();
            child.SetActive(visible);
        }
    }

    public static void SetGridChild(this Transform child, Transform root, float scale, Vector3 localPos, bool visible = true)
    {
        if (child != null)
        {
            child.parent = root;
            // This overload scales only x and y and leaves z scale at 1, unlike the other scaling
            // overloads, which scale all three axes.
            child.localScale = new Vector3(scale, scale, 1);
            child.localPosition = localPos;
            child.rotation = new Quaternion();
            child.SetActive(visible);
        }
    }

    public static void SetGridChild(this Transform child, Transform root, float scale, Vector3 localPos, Quaternion localRot, bool visible = true)
    {
        if (child != null)
        {
            child.parent = root;
            child.localScale = new Vector3(scale, scale, scale);
            child.localPosition = localPos;
            child.rotation = localRot;
            child.SetActive(visible);
        }
    }

    /// <summary>
    /// 重置scollview的位置，滚动前重置可以避免滚动异常
    /// </summary>
    /// <param name="view"></param>
    public static void RePosScrollView(Transform view)
    {
        // The NGUI panel clip offset and the transform position are zeroed together so the clipped
        // area and the view position line up again. The view must carry a UIPanel, otherwise
        // GetComponent returns null and this line throws.
        view.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        view.localPosition = Vector3.zero;
    }

    public static string SetResPic(string resName)
    {
        string str = string.Empty;
        // Only the five listed resource names map to config rows res_1 to res_5. Any other name,
        // including one that differs only in case, returns an empty string.
        if (resName == "food")
            str = ConfigMgr.Instance.getValue("res_1", "name", "appkeyicon");
        else if (resName == "wood")
            str = ConfigMgr.Instance.getValue("res_2", "name", "appkeyicon");
        else if (resName == "stone")
            str = ConfigMgr.Instance.getValue("res_3", "name", "appkeyicon");
        else if (resName == "iron")
            str = ConfigMgr.Instance.getValue("res_4", "name", "appkeyicon");
        else if (resName == "sliver")
            str = ConfigMgr.Instance.getValue("res_5", "name", "appkeyicon");
        return str;
    }


    public static float CalauteAngle(Vector3 sPos, Vector3 tPos)
    {
        // Returns the slope angle in degrees, between -90 and 90. From (0,0) to (1,1) gives 45,
        // and (-1,-1) also gives 45 because Atan cannot tell opposite directions apart. Equal x
        // values divide by zero: the float result is infinity and the angle ±90, or NaN when both
        // points coincide.
        return 180 / Mathf.PI * Mathf.Atan((tPos.y - sPos.y) / (tPos.x - sPos.x));
    }

    /// <summary>
    /// 判断3D模型是否在屏幕显示区域
    /// </summary>
    /// <param name="cam"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static bool IsInScreenRange(Camera cam, Vector3 pos)
    {
        bool result = false;
        Vector3 refpos = cam.WorldToScreenPoint(pos);
        // The strict comparisons exclude points lying exactly on the screen border.
        if (refpos.x > 0 && refpos.x < Screen.width && refpos.y > 0 && refpos.y < Screen.height)
            result = true;
        return result;
    }

    /// <summary>
    /// 返回坐标格式字符串
    /// </summary>
    /// <param name="K">Key</param>
    /// <param name="pos">Position</param>
    /// <returns>字符串</returns>
    public static string FormatKXYPos(this int K, Vctor2 pos)
    {
        // Example: K 1 with pos (10, 20) gives "K:1 X:10 Y:20", which is the form String2Vec3
        // parses back.
        return string.Format("K:{0} X:{1} Y:{2}", K, pos.x, pos.y);
    }

    /// <summary>
    /// 坐标信息从字符串切分
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static Vctor3 String2Vec3(string str)
    {
        // Splitting "K:1 X:10 Y:20" on spaces and colons yields K, 1, X, 10, Y, 20: six parts with
        // the numbers at odd indexes. Extra spaces create empty parts and change the count.
        var tmps = str.Split(new[] { ' ', ':' });
        if (tmps.Length != 6)
        {
            Log.ETag("cfg", "error coord {0}", str);
            return default(Vctor3);
        }
        // The labels at even indexes are not checked, and a non-numeric value makes int.Parse
        // throw.
        return new Vctor3(int.Parse(tmps[1]), int.Parse(tmps[3]), int.Parse(tmps[5]));
    }

    public static string FormatTimeStr(long Seconds)
    {
        // Example 90061 seconds: 1 day leaves 3661, which gives 1 hour; the remaining 61 give 1
        // minute and 1 second. The result is "1D 01:01:01".
        long day = Seconds / 86400;
        long hours = (Seconds - (day * 86400)) / 3600;
        long minute = (Seconds - day * 86400 - hours * 3600) / 60;
        long second = Seconds - day * 86400 - hours * 3600 - minute * 60;
        string str = string.Empty;
        // Days are shown only when at least one full day is present; because hours come from the
        // remainder, they stay below 24.
        if (Convert.ToInt32(day) > 0)
            str = string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", day, hours, minute, second);
        else
            str = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minute, second);

        return str;
    }
    public static string FormatTimeStrEx(long Seconds)
    {
        long day = Seconds / 86400;
        long hours = (Seconds - (day * 86400)) / 3600;
        long minute = (Seconds - day * 86400 - hours * 3600) / 60;
        long second = Seconds - day * 86400 - hours * 3600 - minute * 60;
        string str = string.Empty;
        // Same split as FormatTimeStr, but each part is followed by a localized unit label from
        // the event_time keys and the parts are separated by commas. The day count is unpadded and
        // the other parts use two digits.
        if (Convert.ToInt32(day) > 0)
            str = string.Format("{0}{4},{1:D2}{5},{2:D2}{6},{3:D2}{7}", day, hours, minute, second,I18N.T("event_time_01"), I18N.T("event_time_02"), I18N.T("event_time_03"), I18N.T("event_time_04"));
          
        else
            str = string.Format("{0:D2}{3},{1:D2}{4},{2:D2}{5}", hours, minute, second, I18N.T("event_time_02"), I18N.T("event_time_03"), I18N.T("event_time_04"));


        return str;
    }

    public static string FormatTimeStrByDay(long Seconds)
    {
        long day = Seconds / 86400;
        long hours = (Seconds - (day * 86400)) / 3600;
        long minute = (Seconds - day * 86400 - hours * 3600) / 60;
        long second = Seconds - day * 86400 - hours * 3600 - minute * 60;
        string str = string.Empty;
        // Once a full day is present, only the day count is shown: 172800 seconds gives "2D".
        // Hours and minutes appear only below one day.
        if (Convert.ToInt32(day) > 0)
            str = string.Format("{0}D", day);
        else
            str = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minute, second);

        return str;
    }
    /// <summary>
    /// ("03:49:00"——》(13740)
    /// 返回的时间单位为秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static int ConvertTimeStr(string time)//03:49:00
    {
        int convertTime = 0;
        // Reads the fixed positions 0-1, 3-4 and 6-7, so the input must be at least eight
        // characters in HH:MM:SS form; the separators themselves are never checked. "03:49:00"
        // gives 10800 + 2940 + 0 = 13740.
        convertTime = convertTime + (int.Parse(time.Substring(0, 2)) * 3600);
        convertTime = convertTime + (int.Parse(time.Substring(3, 2)) * 60);
        convertTime = convertTime + (int.Parse(time.Substring(6, 2)));
        return convertTime;
    }

    /// <summary>
    /// 用32个X、Y 为一个区域格式化被配置LandObj资源的的路径信息
    /// 格式化后如path：area0_0/land0_9
    /// </summary>
    /// <param name="X">坐标</param>
    /// <param name="Y">坐标</param>
    /// <returns>格式化路径</returns>
    public static string FormatLandObjPath(int X, int Y)
    {
        // Coordinates are grouped into 32 by 32 blocks: X 40, Y 9 gives "area1_0/land8_9".
        return string.Format("area{0}_{1}/land{2}_{3}", X / 32, Y / 32, X % 32, Y % 32);
    }

    public static void WindowJump(GameObject win)
    {
        // The window is collapsed in x and y and made active before the tween, so it grows from
        // zero to full size over 0.15 seconds; z stays 1 throughout.
        win.transform.localScale = new Vector3(0, 0, 1);
        win.SetActive(true);
        win.transform.DOScale(new Vector3(1f, 1f, 1), 0.15f).SetEase(Ease.Linear);
        Debug.Log("Jump!");
    }

    public static void WindowShrink(GameObject win)
    {
        // Fades the window in by tweening its UIPanel alpha from 0 to 1 over 0.15 seconds; scale
        // is not touched.
        win.GetComponent<UIPanel>().alpha = 0;
        win.SetActive(true);
            // The getter and setter look up the UIPanel on every tween step, so the window must
            // keep that component while the tween runs.
            DOTween.To(()=>win.GetComponent<UIPanel>().alpha,x=>win.GetComponent<UIPanel>().alpha = x,1,0.15f);
    }

    public static void WindowJump(GameObject win, TweenCallback callback)
    {
        win.transform.localScale = new Vector3(0, 0, 1);
        win.SetActive(true);
        // Same grow-in as the other WindowJump; DOTween invokes callback once the scale tween
        // finishes.
        win.transform.DOScale(new Vector3(1f, 1f, 1), 0.15f)
            .SetEase(Ease.Linear)
            .OnComplete(callback);
    }

    /// <summary>
    /// 将特定字符拆分的字符串解析成字符串数组；
    /// </summary>
    /// <param name="orgStr"></param>
    /// <returns></returns>
    public static string[] ConvertStrToArrary(string orgStr)
    {
        int len = 0;
        // The first pass counts separators so the result has one slot more than there are '|'
        // characters. "a|b||c" gives a, b, an empty entry and c, and a string without '|' gives a
        // one-element array holding the whole string.
        for (int i = 0; i < orgStr.Length; i++)
        {
            if (orgStr[i] == '|')
            {
                len++;
            }
        }
        string[] rec = new string[len + 1];
        int j = 0;
        // Each pass cuts off the text before the next '|' and keeps the remainder, which becomes
        // the last element after the loop.
        for (int i = 0; i < len; i++)
        {
            j = orgStr.IndexOf('|');
            rec[i] = orgStr.Substring(0, j);
            orgStr = orgStr.Substring(j + 1);
        }
        rec[len] = orgStr;
        return rec;
    }

    /// <summary>
    /// 获得行军流程百分比（当前位置到行军总位置距离百分比）
    /// </summary>
    /// <param name="marchid">行军ID</param>
    /// <returns>百分比</returns>
    public static float GetmarchPosition(int marchid)
    {
        // The speed list splits the march into segments, each with a duration and a constant
        // speed; curtime is the time already spent marching.
        int curtime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time - DataMgr.Instance.marchingInfoDictionary[marchid].left_time;//已行军1时间为行军的总时间减剩余行军时间；
        int timeunit = 0;
        int timeunitcur = 0;
        float distencall = 0;
        float distencalr = 0f;
        bool found = false;
        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count; i++)
        {
            timeunit += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            // The first segment whose cumulative end time passes the elapsed time holds the
            // current position. At that moment distencall still holds the distance of all earlier
            // segments, and timeunitcur holds this segment's start time.
            if (timeunit > curtime)//查找出当前所处的速度单元集合，并计算出当前所处的位置；
            {
                if (!found)
                {
                    found = true;
                    // Example: segments of 10 s at speed 2 and 10 s at speed 1, with 15 s elapsed.
                    // The second segment is found, the distance travelled is 20 + 1 × (15 − 10) =
                    // 25 out of a total of 30, and the result is about 0.83.
                    distencalr = distencall + DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].march_speed * (curtime - timeunitcur);
                }
            }
            timeunitcur += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            distencall += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].march_speed * DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
        }
        // A zero total distance is replaced by 1 so the division below cannot divide by zero.
        distencall = (distencall > 0) ? distencall : 1f;//假如总距离为0；取1
        return distencalr / distencall;//计算行军到目标的百分比
    }


    /// <summary>
    /// 转换行军速度为 坐标串（Ver2信息集合），每个2点位置为相邻的速度，速度不变则为相邻两点间的直线之间的距离；
    /// </summary>
    /// <param name="marchid">行军ID</param>
    public static marchinfo ConvertMarchSpeedInfo(marchinfo marchinfo)
    {
        //行军时间
        int curtime = marchinfo.total_time - marchinfo.left_time;//已行军1时间为行军的总时间减剩余行军时间；
        int timeunit = 0;//时间单位
        float distencall = 0;//距离
        float distencalr = 0f;//速度*时间
        int cur_speedlist_count = 0;
        bool found = false;
        // Totals the distance of all segments and records the first segment whose cumulative end
        // time passes the elapsed time; if none does, cur_speedlist_count stays 0.
        for (int i = 0; i < marchinfo.Speedlist.Count; i++)   //根据当前已过的时间，确定应处于哪个轨迹点的位置；
        {
            timeunit += marchinfo.Speedlist[i].marh_time;

            distencall += marchinfo.Speedlist[i].march_speed * marchinfo.Speedlist[i].marh_time;
            if (timeunit > curtime && !found)//查找出当前所处的速度单元集合，并计算出当前所处的位置；
            {
                found = true;
                cur_speedlist_count = i;
            }
        }
        // Positionlist is rebuilt on every call, so repeated calls do not pile up points.
        if (marchinfo.Positionlist == null)
            marchinfo.Positionlist = new List<Vector2>();
        else
            marchinfo.Positionlist.Clear();

        Vector2 retstart, retend;
        // For returning marches the endpoints are swapped before interpolation, and the finished
        // list is reversed at the end.
        if (DataMgr.Instance.Judge_March_Back(marchinfo.MType))//返回的时候对起止点对调
        {
            retend = GetGridPos(marchinfo.Source);//获得起始点格子二维坐标
            retstart = GetGridPos(marchinfo.Target);//获得目标格子二维坐标
        }
        else
        {
            retstart = GetGridPos(marchinfo.Source);//获得起始点格子二维坐标
            retend = GetGridPos(marchinfo.Target);//获得目标格子二维坐标
        }

        // The list starts with one endpoint and normally gains one point per segment, placed at
        // cumulative distance / total distance along the straight line. With segments of 20 and 10
        // units the points sit at 0, 2/3 and 1 of the way.
        marchinfo.Positionlist.Add(retstart);
        Vector2 newPos = Vector2.zero;
        for (int i = 0; i < marchinfo.Speedlist.Count; i++)   //计算每个轨迹点的坐标 
        {
            march_speed_info tmpinfo = marchinfo.Speedlist[i];
            //原距离换算
            float x = tmpinfo.march_speed * marchinfo.Speedlist[i].marh_time;

            //计算实际坐标偏移
            if (i == marchinfo.Speedlist.Count - 1 && !DataMgr.Instance.Judge_March_Back(marchinfo.MType))
            {
                // Only the last segment of a forward march is shortened by m_off_set_dis (0.85
                // units), so the final point stops short of the target. The total is not reduced,
                // so the last fraction becomes (total − 0.85) / total.
                if (x > m_off_set_dis)
                {
                    x -= m_off_set_dis;
                    distencalr += x;
                    newPos.x = Mathf.Lerp(retstart.x, retend.x, distencalr / distencall);
                    newPos.y = Mathf.Lerp(retstart.y, retend.y, distencalr / distencall);
                    marchinfo.Positionlist.Add(newPos);
                }
                else
                {
                    // When the last segment is 0.85 units or shorter and an earlier segment
                    // exists, no point is added. Instead, the shortened end point replaces the
                    // previous point and the last segment is merged into the one before it. A
                    // single segment of that length adds nothing, leaving only the start point.
                    if (i >= 1)
                    {
                        x -= m_off_set_dis;
                        distencalr += x;
                        newPos.x = Mathf.Lerp(retstart.x, retend.x, distencalr / distencall);
                        newPos.y = Mathf.Lerp(retstart.y, retend.y, distencalr / distencall);
                        // Index i is the point added for segment i − 1, since the list holds the
                        // start point plus one point per earlier segment.
                        marchinfo.Positionlist[i] = new Vector2(newPos.x, newPos.y);

                        march_speed_info march_Speed = marchinfo.Speedlist[i - 1];
                        int march_time = march_Speed.marh_time;
                        march_speed_info march_Speed2 = marchinfo.Speedlist[i];
                        int march_time2 = march_Speed2.marh_time;
                        // The merged segment keeps the earlier segment's speed and the sum of both
                        // durations. Removing segment i also ends the loop, because it was the
                        // last one.
                        march_speed_info tmpspeed = new march_speed_info(marchinfo.Speedlist[i - 1].march_speed, march_time + march_time2);
                        marchinfo.Speedlist[i - 1] = tmpspeed;
                        marchinfo.Speedlist.RemoveAt(i);
                        // Keeps the current-segment index on the merged segment when it pointed at
                        // the removed one.
                        if (cur_speedlist_count == i)
                            cur_speedlist_count--;
                    }
                }
            }
            else
            {
                distencalr += x;
                newPos.x = Mathf.Lerp(retstart.x, retend.x, distencalr / distencall);
                newPos.y = Mathf.Lerp(retstart.y, retend.y, distencalr / distencall);
                marchinfo.Positionlist.Add(newPos);
            }

        }

        // Results are written into marchinfo itself, which is also the return value.
        marchinfo.cur_Speedlist_count = cur_speedlist_count;

        if (DataMgr.Instance.Judge_March_Back(marchinfo.MType))
        {
            //如果是返回在把行军的路线顺便反转，因为前面做了对调作用
            Log.D("判断为返回队列把起始点和终点对调，Positionlist信息对调");
            marchinfo.Positionlist.Reverse();
        }

        return marchinfo;
    }


    /// <summary>
    /// 转换行军速度为 坐标串，每个2点位置为相邻的速度，速度不变则为相邻两点间的直线之间的距离；
    /// </summary>
    /// <param name="marchid">行军ID</param>
    public static void Convert_march_Speed_info(int marchid)
    {
        // The key must exist, or the dictionary indexer throws KeyNotFoundException; the return
        // value is not used here.
        ConvertMarchSpeedInfo(DataMgr.Instance.marchingInfoDictionary[marchid]);
    }

    /// <summary>
    /// 解析格子二维坐标
    /// </summary>
    /// <param name="pos">x,y</param>
    /// <returns>格子二维坐标</returns>
    public static Vector2 GetGridPos(Vctor2 pos)
    {
        int gridX = pos.x;
        int gridY = pos.y;
        Vector2 p;
        // Even and odd columns are staggered: odd columns shift by half a column step (6.75) in x
        // and half a row step (3.895) in y. Example (3, 2) gives (13.5 + 6.75, 15.58 + 3.895) =
        // (20.25, 19.475).
        if (gridX % 2 == 0)
        {
            p = new Vector2((13.5f) * (gridX / 2), 7.79f * gridY);

        }
        else
        {
            p = new Vector2((13.5f) * ((gridX - 1) / 2) + 6.75f, 7.79f * gridY + 3.895f);

        }
        return p;
    }

    /// <summary>
    /// 获得formail的id,前缀需要去掉
    /// </summary>
    /// <param name="name">字符型的id</param>
    /// <returns>int型的id</returns>
    public static int Get_Email_id(string name)
    {
        int backformailid = 0;
        int seek = 0;
        seek = name.LastIndexOf("_");
        // Keeps the part before the last underscore and parses it: "105_2" gives 105. A name
        // without '_' makes Substring throw ArgumentOutOfRangeException, and a non-numeric part
        // makes int.Parse throw FormatException.
        backformailid = int.Parse(name.Substring(0, seek));
        return backformailid;
    }

    /// <summary>
    /// 对字典排序 String==userid
    /// </summary>
    /// <param name="dictionary"></param>
    public static void DictonarySort(Dictionary<string, UserTroopInfo> dictionary)
    {
        try
        {
            List<int> arraylist = new List<int>();//容器，存放所有的Key
            Dictionary<int, UserTroopInfo> returnValue = new Dictionary<int, UserTroopInfo>();
            // Every key must parse as an int. A non-numeric key, or two keys with the same number
            // such as "7" and "07", throws in this loop. The catch then reports it, and the
            // dictionary stays unchanged because nothing has been cleared yet.
            foreach (string tmpkey in dictionary.Keys)//取得字典中所有的Key，并放到数组容器中，还有同时在返回值字典中添加所有的值
            {
                arraylist.Add(int.Parse(tmpkey));
                returnValue.Add(int.Parse(tmpkey), dictionary[tmpkey]);
            }
            //冒泡排序       
            int flag = 1;
            int i, j;
            int len = arraylist.Count;
            // Ascending bubble sort on the numeric keys; flag ends the passes early once a whole
            // pass makes no swap.
            for (i = 1; (i < len) && (flag == 1); i++)
            {
                flag = 0;
                for (j = 0; j < (len - i); j++)
                {
                    int temp;
                    int currnetKey = arraylist[j];
                    int nextKey = arraylist[j + 1];
                    if (currnetKey > nextKey)
                    {
                        flag = 1;
                        temp = arraylist[j];
                        arraylist[j] = arraylist[j + 1];
                        arraylist[j + 1] = temp;
                    }
                }
            }
            // Entries are re-added to the caller's own dictionary in ascending key order. Keys
            // come back through int.ToString, so a key written "007" returns as "7".
            dictionary.Clear();//清空原来字典中的值

            //重新添加
            for (int j1 = 0; j1 < len; j1++)
            {
                // For each sorted key the inner loop scans all entries for its match, so the
                // rebuild takes time quadratic in the entry count.
                foreach (int tmpvalue in returnValue.Keys)
                {
                    int arraykey = arraylist[j1];
                    if (tmpvalue.Equals(arraykey) && !dictionary.ContainsKey(tmpvalue.ToString()))
                    {
                        dictionary.Add(tmpvalue.ToString(), returnValue[tmpvalue]);//存储到原来字典中，在外部调用的变量就可以直接使用了；
                    }
                }
            }
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, "DictonarySort "+e.Message);
        }
    }

    /// <summary>
    /// 浮點轉整型，向下取整。
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static int ConvertFloatToInt(float value)
    {
        // Rounds toward negative infinity: 2.7 gives 2 and -1.5 gives -2.
        return Mathf.FloorToInt(value);
    }

    /// <summary>
    /// 初始化整型队列
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="initvalue"></param>
    public static void InitIntArray(int[] arr, int initvalue)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = initvalue;
        }
    }

    /// <summary>
    /// 初始化长整型队列
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="initvalue"></param>
    public static void InitLongArray(long[] arr, int initvalue)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = initvalue;
        }
    }

    public static int GetKilometreBetweenPos(Vector3 posA, Vector3 posB)
    {
        // Heights are zeroed so only the horizontal distance counts. That distance is divided by 4
        // and truncated, so 10 units give 2.
        posA.y = 0;
        posB.y = 0;
        int KIlometre = (int)(Vector3.Distance(posA, posB) / 4);
        return KIlometre;
    }


    /// <summary>
    /// 过滤敏感词
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    public static string FilterSensitiveWord(string words)
    {
        // A new FilterHelper is built from DataMgr.Instance.BadWord on each call, with '*' as the
        // replacement character; mismatching treats any '*' in the result as a hit.
        FilterHelper fh = new FilterHelper(DataMgr.Instance.BadWord);
        fh.SourctText = words;
        words = fh.Filter('*');

        return words;
    }
   
    private static string GetString(string value)
    {
        string str = string.Empty;
        // Returns a run of '*' as long as value: "abc" gives "***".
        for (int i = 0; i < value.Length; i++)
        {
            str += "*";
        }
        return str;
    }
    /// <summary>
    /// 限制label显示最大宽度 多余字符自动用... 代替
    /// </summary>
    /// <param name="clamp"></param>
    /// <param name="value"></param>
    public static void DisposeLabelClamp(this UILabel clamp, string value)
    {
        // Returns when both the new value and the current text are empty; otherwise a null or
        // empty value keeps the existing text and only re-clamps it.
        if(string.IsNullOrEmpty(value) && string.IsNullOrEmpty(clamp.text))
        {
            return;
        }
        if(!string.IsNullOrEmpty(value))
        {
            clamp.text = value;
        }
        // UpdateNGUIText runs before WrapText so the wrap is measured with this label's settings.
        clamp.UpdateNGUIText();
        string mateContent;
        NGUIText.WrapText(clamp.text, out mateContent,true);
        if (!string.IsNullOrEmpty(mateContent) && !mateContent.Equals(clamp.text))
        {
            // If the wrapped text differs from the full text, the text did not fit. The last
            // character of the wrapped text is dropped to make room for "...", and "...[-]" is
            // used when the wrapped text ended with an NGUI "[-]" closing tag.
            clamp.text = mateContent.Remove(mateContent.Length - 1);
            clamp.text += mateContent.EndsWith("[-]")?"...[-]" : "...";
        }
    }

    public static void DisposeLabelClamp(this UILabel clamp)
    {
        clamp.UpdateNGUIText();
        string mateContent;
        NGUIText.WrapText(clamp.text, out mateContent);
        // Keeps only the first wrapped line and replaces whatever spills onto further lines with
        // "...".
        string[] temp = mateContent.Split('\n');
        if (!string.IsNullOrEmpty(mateContent) && temp.Length > 1)
        {
            clamp.text = temp[0];
            clamp.text += mateContent.EndsWith("[-]") ? "...[-]" : "...";
        }
    }

    /// <summary>
    /// 设置卡牌图片
    /// </summary>
    /// <param name="_Parent">图片所在物体</param>
    /// <param name="_id">卡片ID</param>
    public static void Set_Magic_Card_Icon(Transform _Parent, int _id)
    {
        UISprite icon = null;
        // Both icon variants are hidden first so that only the one chosen below ends up visible.
        if (_Parent.FindChild("spr_icon1"))
            _Parent.FindChild("spr_icon1").gameObject.SetActive(false);
        if (_Parent.FindChild("spr_icon2"))
            _Parent.FindChild("spr_icon2").gameObject.SetActive(false);
        try
        {
            // The atlas column of the magic skill table picks the child, e.g. a value of 2 selects
            // spr_icon2. A missing child throws inside the try, so icon stays null and the error
            // is logged below.
            icon = _Parent.FindChild(string.Format("spr_icon{0}", FGetTableValue.Get_magic_skill_Str(_id, "atlas"))).GetComponent<UISprite>();
        }
        catch
        {
        }
        if (icon != null)
        {
            icon.spriteName = FGetTableValue.Get_magic_skill_Str(_id, "icon");
            icon.gameObject.SetActive(true);
        }
        else
            Log.E("卡牌icon图集{0}为错误图集编号", FGetTableValue.Get_magic_skill_Str(_id, "atlas"));
    }

    /// <summary>
    /// 设置BUFFeffect图片
    /// effectid
    /// </summary>
    /// <param name="_Parent">图片所在物体</param>
    /// <param name="_id">卡片ID</param>
    public static void Set_Magic_Buff_Icon(this Transform item, int id)
    {
        // The atlas column of the buff effect table picks which of buff0, buff1 and buff2 shows
        // the icon. It is compared as text, so "1" selects buff1, and any value other than "0",
        // "1" or "2" hides all three.
        string effectId = FGetTableValue.Get_Buff_Effect_Str(id, "atlas").Trim();
        if (string.IsNullOrEmpty(effectId))
        {
            Log.ETag("ui", "卡牌icon图集{0}为错误图集编号", id);
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            Transform Buff = item.FindChild("buff" + i);
            if (Buff == null)
            {
                Log.ETag("ui", "卡牌icon图集{0}为错误图集编号", i);
                continue;
            }
            if ("" + i != effectId)
            {
                Buff.SetActive(false);
                continue;
            }
            Buff.SetActive(true);
            UISprite icon = Buff.GetComponent<UISprite>();
            if (icon != null)
            {
                icon.spriteName = FGetTableValue.Get_Buff_Effect_Str(id, "icon");

                UISprite box = icon.transform.FindChild("Box").GetComponent<UISprite>();
                // The color column drives the frame: an empty value hides the Box child, otherwise
                // Utils.GetQ turns it into the frame sprite name.
                string quaity = FGetTableValue.Get_Buff_Effect_Str(id, "color");
                if (string.IsNullOrEmpty(quaity))
                {
                    box.gameObject.SetActive(false);
                    continue;
                }
                box.gameObject.SetActive(true);
                box.spriteName = Utils.GetQ(quaity);
            }
            else
            {
                Log.ETag("ui", "卡牌icon图集{0}为错误图集编号 does have UISprite Component", effectId);
            }
        }
    }
    /// <summary>
    /// 得到出征队列的种类名称
    /// </summary>
    /// <param name="type">march_Type</param>
    /// <returns>行军显示的种类名称</returns>
    public static string Get_Army_Dis_By_Type(march_Type type, int id = 0)
    {
        string str = string.Empty;
        switch (type)
        {
            //出发运送资源
            case march_Type.resource_go:
                str = "march_type_6";
                break;
            //资源运送返回
            case march_Type.resource_back:
            case march_Type.station_back:
            case march_Type.attack_back:
            case march_Type.trade_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.aid_army_back:
            case march_Type.attack_league_back:
            case march_Type.excavate_relic_back://文明遗迹
            case march_Type.hero_release_back:
            case march_Type.zone_attack_back://占地战
            case march_Type.zone_army_back://占地战返回
            case march_Type.sys_help_res_go://系统赠送资源
                str = "march_type_7";
                break;
            //驻扎运送资源
            case march_Type.resource_stay:
                str = "march_type_8";
                break;
            //出发派遣守卫
            case march_Type.station_go:
                str = "march_type_9";
                break;
            //驻守守卫据点
            case march_Type.station_stay:
                str = "march_type_10";
                break;
            //出发攻击
            case march_Type.attack_go:
            case march_Type.attack_league_go:
            case march_Type.zone_attack_go://占地战
                str = "march_type_4";
                break;
            //出发商队
            case march_Type.trade_go:
            case march_Type.transport_res_go:
                str = "march_type_11";
                break;
            case march_Type.aid_army_go:
            case march_Type.aid_army_stay:
            case march_Type.zone_army_go://占地战
                str = "march_type_27";
                break;
            //出征集结未出发
            case march_Type.march_massing_stay:
                str = "march_type_12";
                break;
            // mass_prepare has no statements of its own and falls into the mass_go label.
            case march_Type.mass_prepare:
            //出发出征集结
            case march_Type.mass_go:
                str = "march_type_13";
                break;
            //部队返回集结（集结护送）
            case march_Type.mass_back:
                str = "march_type_14";
                break;
            //出发护送集结
            case march_Type.march_massing_go:
                str = "march_type_15";
                break;
            //出发派遣领袖
            case march_Type.hero_go:
                str = "march_type_16";
                break;
            //出征领袖返回
            case march_Type.hero_back:
                str = "march_type_17";
                break;
            //出发探索蛮族
            case march_Type.tribeCastle_go:
                str = "march_type_18";
                break;
            //雇佣兵返回
            case march_Type.hire_tribe_back:
                str = "march_type_19";
                break;
            //出发派遣间谍
            case march_Type.spy_go:
                str = "march_type_20";
                break;
            //派遣间谍返回
            case march_Type.spy_back:
                str = "march_type_21";
                break;
            //出发协防盟友（联盟军队）
            case march_Type.league_army_go:
                str = "march_type_22";
                break;
            //联盟协防返回
            case march_Type.league_army_hire:
                str = "march_type_23";
                break;
            //出发支援联盟
            case march_Type.league_donation_go:
                str = "march_type_24";
                break;
            //支援联盟返回
            case march_Type.league_donation_back:
                str = "march_type_25";
                break;
            //出发协防盟友（保护军队）
            case march_Type.transport_army_go:
                str = "march_type_26";
                break;
            //文明遗迹挖掘中
            case march_Type.excavate_relic_go:
                str = "march_type_32";
                break;
            //文明遗迹挖掘等待提交
            case march_Type.excavate_relic_stay:
                str = "march_type_33";
                break;
        }
        // With an item id, the localized label is used as a format string whose {0} is the
        // localized key_name of that item from the item bag table.
        if (id != 0)
        {
            return string.Format(I18N.T(str), I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name")));
        }
        else
            return I18N.T(str);
    }

    /// <summary>
    /// 得到出征队列的状态名称
    /// </summary>
    /// <param name="type">march_Type</param>
    /// <returns>行军显示的种类名称</returns>
    public static string Get_Army_ActionDis_By_Type(march_Type _Type)
    {
        // Outward and stationed types share march_info_4 and returning types share march_info_5;
        // the remaining types get keys of their own.
        string str = string.Empty;
        switch (_Type)
        {
            case march_Type.resource_go:
            case march_Type.resource_stay:
            case march_Type.station_go:
            case march_Type.station_stay:
            case march_Type.attack_go:
            case march_Type.trade_go:
            case march_Type.tribeCastle_go:
            case march_Type.transport_res_go:
            case march_Type.transport_army_go:
            case march_Type.league_army_go:
            case march_Type.league_donation_go:
            case march_Type.aid_army_go:
            case march_Type.aid_army_stay:
            case march_Type.attack_league_go:
            case march_Type.excavate_relic_go:
            case march_Type.excavate_relic_stay://文明遗迹
            case march_Type.zone_attack_go:
            case march_Type.zone_army_go://占地战
                str = "march_info_4";
                break;
            case march_Type.resource_back:
            case march_Type.station_back:
            case march_Type.attack_back:
            case march_Type.trade_back:
            case march_Type.mass_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.hire_tribe_back:
            case march_Type.league_army_hire:
            case march_Type.league_donation_back:
            case march_Type.attack_league_back:
            case march_Type.excavate_relic_back://文明遗迹
            case march_Type.hero_release_back:
            case march_Type.zone_attack_back://占地战
            case march_Type.zone_army_back://占地战返回
            case march_Type.sys_help_res_go://系统赠送资源
                str = "march_info_5";
                break;
            case march_Type.mass_prepare:
                str = "march_info_6";
                break;
            case march_Type.mass_go:
            case march_Type.march_massing_go:
            case march_Type.march_massing_stay:
                str = "march_info_7";
                break;
            case march_Type.hero_go:
                str = "march_info_8";
                break;
            case march_Type.hero_back:
                str = "march_info_9";
                break;
            case march_Type.spy_go:
                str = "march_info_10";
                break;
            case march_Type.spy_back:
                str = "march_info_11";
                break;
            // aid_army_back has its own status key here, while Get_Army_Dis_By_Type gives it the
            // shared return label march_type_7.
            case march_Type.aid_army_back:
                str = "march_info_12";
                break;
        }
        return I18N.T(str);
    }

    public static void Open_Common_ReWard(List<Materialitem> _list)
    {
        // A reward page that is already open gets the new list through the UI_ReWard event instead
        // of being opened a second time.
        if (UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<Materialitem>>(GameEvent.UI_ReWard, _list));
        }
        else
            UIMgr.Instance.OpenWithList<Materialitem>(EUIPage.UI_CommonReWard, _list);
    }
   public static int Judge_Peace_Buff()
    {
        UserCastleInfo mInfo = DataMgr.CurCastleInfo;
        List<int> cityBuffList = mInfo.CityBuffList;

        // Returns the position in the current castle's buff list of the first entry matching any
        // of the four listed ids, or -1 when none is present; a result of 0 or more means one is
        // present.
        return cityBuffList.FindIndex(x => x == 20101 || x == 20102 || x == 20103 || x == 20104);
    }

    /// <summary>
    /// Characters rejected by both name validators: double quote, backslash, colon and slash.
    /// </summary>
    private static readonly char[] ileages = new[] { '"', '\\', ':', '/' };

    /// <summary>
    /// 验证数据合法性及敏感词过滤
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public static bool mismatching(string res)
    {
        // Both validators return true when the input is rejected. Length is counted in UTF-8
        // bytes, so the 3-to-42-byte limit allows 3 to 42 ASCII characters but only 1 to 14 common
        // CJK characters, at three bytes each.
        var len = System.Text.Encoding.UTF8.GetBytes(res).Length;
        if (len < 3 || len > 42)    //区分中文英文
        {
            return true;
        }
        for (int i = 0, j = ileages.Length; i < j; i++)
        {
            if (res.Contains(ileages[i] + ""))
            {
                return true;
            }
        }
        // Any '*' after filtering rejects the text, including a '*' the user typed.
        res = FilterSensitiveWord(res);

        if (res.Contains("*"))
            return true;
        else
            return false;
    }

    /// <summary>
    /// 验证数据合法性
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public static bool mismatchingName(string res)
    {
        // Same length and character checks as mismatching, but without the sensitive-word filter.
        var len = System.Text.Encoding.UTF8.GetBytes(res).Length;
        if (len < 3 || len > 42)
        {
            return true;
        }
        for (int i = 0, j = ileages.Length; i < j; i++)
        {
            if (res.Contains(ileages[i] + ""))
            {
                return true;
            }
        }
        return false;
    }


    public static void Update_blood(Transform _go,float _percent)
    {
        if (_go == null)
            return;
        _go.FindChild("BarItem").GetComponent<UISlider>().value = _percent;
        // Thresholds: 0.7 and above is green, 0.2 up to 0.7 is yellow, and below 0.2 is red; e.g.
        // 0.5 shows yellow.
        if (_percent >= 0.7f)
            _go.FindChild("BarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "Pro_Monster_Green";
        else if (_percent >= 0.2f && _percent < 0.7f)
            _go.FindChild("BarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "Pro_Monster_Yellow";
        else if (_percent < 0.2f)
            _go.FindChild("BarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "Pro_Monster_Red";
    }

    public static void SetGrayable(this UIButton btn)
    {
        // Unity's bool conversion also rejects a destroyed button, not only null. Only the normal
        // sprite changes; the button is not disabled here.
        if (btn)
        {
            btn.normalSprite = "btn_zhangjie_s";
        }
    }

    public static void SetNormal(this UIButton btn)
    {
        if (btn)
        {
            btn.normalSprite = "btn_zhangjie";
        }
    }

    /// <summary>
    /// Distance by which ConvertMarchSpeedInfo shortens the last segment of a forward march.
    /// </summary>
    private const float m_off_set_dis = 0.85f;
    /// <summary>
    /// Seconds per minute, hour and day; the time formatters above write these same values as
    /// literals.
    /// </summary>
    private const int mi = 60;//分钟
    private const int hh = 3600;//小时
    private const int dd = 86400;//天
}
