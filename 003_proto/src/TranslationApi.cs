/*
 * Sends text to a remote translation service and returns the result through a callback.
 * Translation starts a coroutine on UIMgr's instance. InternalTranslate maps the current language
 * key to a target code, posts a JSON body and waits for the reply. ProcessText then parses the
 * reply, calls onFinished on success and routes any failure to onError or the log. Two helpers
 * turn hex Unicode code units into characters.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using LitJson;
using System.Text.RegularExpressions;

public static class TranslationApi
{
    private const string AppId = "YOUR_APP_ID";

    /// <summary>
    /// 翻译文本
    /// </summary>
    private static string Url = string.Empty;

    /// <summary>
    /// The static constructor decodes Url once, before the class is first used.
    /// </summary>
    static TranslationApi()
    {
        Url = Base64.DecodeBase64("aHR0cDovL2N0YnotZmFueWkuZWZ1bmVuLmNvbToyNzAwMS9nb29nbGUvdHJhbnNsYXRlVGV4dC5zaHRtbA==");
    }

    /// <summary>
    /// 翻译文本
    /// </summary>
    /// <param name="source">需要翻译的文本</param>
    /// <param name="onFinished">翻译完成回调, 参数依次表示 翻译后的文本, 图片地址(暂无用)</param>
    public static void Translation(
        string source, 
        Action<string, string> onFinished
        )
    {
        // onError is passed as null, so failures from this entry point are only logged. The
        // coroutine depends on UIMgr.Instance staying active.
        UIMgr.Instance.StartCoroutine(InternalTranslate(
            source, 
            onFinished,
            null
            )
            );
    }

    private static IEnumerator InternalTranslate(
        string q, Action<string, string> onFinished, Action<string> onError)
    { 
        var languageFrom = string.Empty;
        // Keys not listed fall back to "en"; for example, "_zh_HK" and "_tw" both map to "zh-TW".
        string lan = "en";
        switch (ConfigMgr.CurLangKey)
        {
            case "_zh_CH":
                lan = "zh-CN";
                break;
            case "_zh_HK":
            case "_tw":
                lan = "zh-TW";
                break;
            case "_en_US":
                lan = "en";
                break;
            case "_ja_JP":
                lan = "ja";
                break;
            case "_ko_KR":
                lan = "ko";
                break;
            case "_ru_RU":
                lan = "ru";
                break;
            case "_tr_TR":
                lan = "tr";
                break;
            case "_de_DE":
                lan = "de";
                break;
            case "_fr_FR":
                lan = "fr";
                break;
            case "_ar_AE":
                lan = "ar";
                break;
            case "_pt_PT":
                lan = "pt";
                break;
            case "_th_TH":
                lan = "th";
                break;
            case "_vi_VN":
                lan = "vi";
                break;
            case "_es_ES":
                lan = "es";
                break;
            case "_en_ID":
                lan = "id";
                break;
        }
        var languageTo = lan;

        WWWForm form = new WWWForm();
        JsonData data = new JsonData();
        data["sourceLang"] = string.Empty;
        data["targetLang"] = languageTo;
        data["gameCode"] = "sect";
        data["sourceText"] = q;

        string dat = data.ToJson();
        Hashtable table = new Hashtable();
        table["Content-Type"] = "application/json";

        // Supplying post data makes WWW send a POST. The JSON string is encoded with
        // Encoding.Unicode (UTF-16 little-endian) and sent with a JSON Content-Type header.
        WWW www = new WWW(Url, System.Text.Encoding.Unicode.GetBytes(dat), table);
        yield return www;
        while (!www.isDone)
        {
            yield return null;
        }
        ProcessText(www, onFinished, onError);
    }

    private static void ProcessText(
        WWW www, Action<string, string> onFinished, Action<string> onError)
    {
        var error = string.Empty;
        var textAfterTranslation = string.Empty;
        
        // Success needs no transport error, a code of "e1000" and a data field; every other
        // outcome becomes an error string.
        if (string.IsNullOrEmpty(www.error))
        {
            var c = www.text;
            var json = JsonMapper.ToObject(www.text);//字符串转json
            //在这里我们可以检验错误代码，以防止发生错误。
            if (json.Contains("code"))
            { 
                var code = json["code"].ToString();
                if ("e1000" == code)
                {
                    if (json.Contains("data"))
                    {
                        textAfterTranslation = json["data"].ToString();
                    }
                    else
                    {
                        error = "response does not contains data";
                    }
                }
                else
                {
                    // A non-success code uses the service's message if one is present, and
                    // otherwise a text that includes the code.
                    if (json.Contains("message"))
                    {
                        error = json["message"].ToString();
                    }
                    else
                    {
                        error = "response does not contains message code " + code;
                    }
                }
                
            }
            else
            {
                error = "response does not contains code";
            }
        }
        else
        {
            error = www.error;
        }
        
        // On success the second callback argument is always an empty string.
        if (string.IsNullOrEmpty(error))
        {
            if (onFinished != null)
            {
                onFinished(textAfterTranslation, string.Empty);
            }
        }
        else
        {
            if (onError != null)
            {
                onError(error);
            }
            else
            {
                // With no onError handler, the error is written to the log instead.
                Log.E("error---{0}", error);
            }
        }
    }

    /// <summary>
    /// 将Unicode码转换为中文字符串        
    /// </summary>
    public static string unicode_js_1(string str)
    {
        var outStr = string.Empty;
        var re = new Regex(@"(?i)\\u([0-9a-f]{4})");
        outStr = re.Replace(str, delegate(Match m1)
        {
            return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
        });
        return outStr;
    }

    public static string uncode(string str)
    {
        var outStr = string.Empty;

        if (!string.IsNullOrEmpty(str))
        {
            // Removes "//" and splits on 'u', dropping the text before the first 'u'. Each
            // remaining piece must be pure hex: "u0041u0042" gives "", "0041", "0042", which
            // becomes "AB".
            var strlist = str.Replace("//", string.Empty).Split('u');
            try
            {
                for (int i = 1; i < strlist.Length; i++)
                {
                    //将unicode字符转为10进制整数，然后转为char中文字符  
                    outStr = outStr + (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);

                }
            }
            catch (FormatException ex)
            {
                // A piece that is not hex makes the whole result the exception message.
                outStr = ex.Message;
            }
        }
        return outStr;
    }
}
