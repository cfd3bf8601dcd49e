/*
 * Fetches one URL with WWW in a coroutine run by GameMgr and reports once through OnLoad as (url,
 * success, text). The text is the response on success, the error on failure, or "unload complete"
 * if the request isn't done. OnLoad must be set before the request finishes, or the result is
 * dropped.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// WWWHelper.cs
/// 描述：第二次载入
/// </summary>
public class WWWHelper
{
    public Action<string, bool, string> OnLoad;
    private readonly string _url;
    public WWWHelper(string url)
    {
        _url = url;
    }

    public void Start()
    {
        GameMgr.Instance.StartCoroutine(Load());
    }

    private void TriggerLoad(string url, bool status, string txt)
    {
        if (OnLoad != null)
        {
            OnLoad(url, status, txt);
        }
    }

    private IEnumerator Load()
    {
        var www = new WWW(_url);
        yield return www;

        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                TriggerLoad(_url, true, www.text);
            }
            else
            {
                TriggerLoad(_url, false, www.error);
            }
        }
        else
        {
            Log.ETag("cfg", "unload complete url {0}", _url);
            TriggerLoad(_url, false, "unload complete");
        }
    }

}
