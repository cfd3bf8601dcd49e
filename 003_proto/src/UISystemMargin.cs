/*
 * Shows server announcements as a one-line banner that scrolls across the top of the screen.
 * MarginMgr keeps a queue of announcements and opens the UI_System_Margin page for the next one
 * whenever no such page is open. That gives one banner at a time, drained by NotifyMargin and by
 * Update. The page scrolls its text the requested number of times and waits interval milliseconds
 * between passes before it closes. World-boss notifications are also added to kingdom chat and
 * turned into announcements, with their seconds scaled up to milliseconds.
 */
using proto.new_message;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
public class UISystemMargin : UIBase
{
    s2c_system_announcement_ntf _data;
    UILabel _content;
    /// <summary>
    /// _width is the label's rendered width. Together with _screenWidth, the panel width, it sets
    /// how far and how long each pass scrolls.
    /// </summary>
    float _width;
    float _screenWidth;
    float _speed;
    Tweener _tweener;
    Transform _bg;
    /// <summary>
    /// curCount counts the finished scroll passes and is compared with _data.times.
    /// </summary>
    int curCount;

    private readonly string UIAssetName = "System_Margin";
    public override void ClickReturnBack()
    {

    }
    protected override void fillContent()
    {
        _data = GetArgData<s2c_system_announcement_ntf>();
        // The announcement shows as sent until its translation (a web service's callback, which
        // may never come) replaces it; _width below is read from the untranslated text and read
        // again when the translation arrives, so the next scroll matches the translated text.
        _bg = getChild("TopBg");
        _content = getElement<UILabel>("TopBg/lbl_Title");
        _content.text = _data.content;
        TranslationApi.Translation(_data.content, (s, language) =>
        {
            DisposeTranslate(s, language);
        });
        _width = _content.width;
        _screenWidth = _bg.parent.GetComponent<UIPanel>().width;
        // Each pass starts with the label at half the panel width from the panel centre.
        _content.transform.localPosition = new Vector3(_screenWidth/2, 0, 0);
        curCount = 0;
    }

    void DisposeTranslate(string s,string langu)
    {
        _content.text = s;
        _width = _content.width;
    }
    protected override void afterFillContent()
    {

        PlayAnimation();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);


        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    void PlayAnimation()
    {
        _bg.gameObject.SetActive(true);
        //距离
        float dis = _content.transform.localPosition.x - (_screenWidth + _width);

        float distance = (_screenWidth + _width) / _screenWidth;// 实际移动的距离除以字幕移动的初始距离

        // speed is read as milliseconds per panel width. In the example, speed 10000 times ratio
        // 1.4 gives 14 seconds.
        float time = (_data.speed * distance)/1000;

        _tweener = _content.transform.DOLocalMoveX(dis, time);
        // Linear easing keeps the scroll speed constant for the whole pass.
        _tweener.SetEase(Ease.Linear);
        _tweener.OnComplete(OnComplete);
    }

    void OnComplete()
    {
        curCount++;
        // Because the check is >=, a times value of 0 or 1 closes the page after the first pass.
        if (curCount >= _data.times)
        {
            Close();
            MarginMgr.Instance.Pop();
        }
        else
        {
            // Between passes the label goes back to its start position and the background is
            // hidden until Wait replays the scroll.
            _content.transform.localPosition = new Vector3(_screenWidth / 2, 0, 0);
            _bg.gameObject.SetActive(false);
            StartCoroutine(Wait());
        }
    }

    IEnumerator Wait()
    {
        // interval arrives in milliseconds and is turned into seconds for the wait.
        yield return new WaitForSeconds(_data.interval/1000f);
        PlayAnimation();
    }
}

public class MarginMgr : MonoBehaviour
{
    // 单例
    public static MarginMgr Instance { get; private set;}

    /// <summary>
    /// The queue holds announcements that arrive while a banner is already showing.
    /// </summary>
    Queue<s2c_system_announcement_ntf> list = new Queue<s2c_system_announcement_ntf>();

    void Awake()
    {
        // Instance always refers to the most recently awakened MarginMgr.
        Instance = this;
    }

    public void Pop()
    {

    }

    void Update()
    {
        // Update opens the next queued announcement as soon as the banner page has closed.
        if (list.Count > 0)
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_System_Margin)==null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Margin, list.Dequeue());
            }
        }

    }

    public void NotifyMargin(byte[] msg)
    {
        s2c_system_announcement_ntf response = Serialize.Gamelogic_Deserialize<s2c_system_announcement_ntf>(msg);

        list.Enqueue(response);

        // The new announcement is shown immediately only if no banner page is open. Otherwise
        // Update picks it up later.
        if (UIMgr.Instance.GetPage(EUIPage.UI_System_Margin)==null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Margin, list.Dequeue());
        }
    }

    public void NotifyMargin(MessagePacket mp)
    {
        if (mp == null)
        {
            return;
        }

        s2c_WorldBoss_Notify response = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_Notify>(mp.buffer);

        string content = I18N.T(response.key);
        string message = content;

        switch (response.notify_type)
        {
            case 1:
                break;
            case 2:
                {
                    // For type 2, data is a JSON array. Element 0 is the boss id for the map_boss
                    // table, and elements 1 and 2 are the X and Y coordinates.
                    JsonData jd = JsonMapper.ToObject(response.data);

                    JsonData d = new JsonData();
                    d["flagType"] = 9;

                    JsonData position = new JsonData();

                    position["K"] = DataMgr.CKingID;
                    position["X"] = jd[1];
                    position["Y"] = jd[2];

                    d["position"] = position;

                    d["flagContent"] = string.Format(content, I18N.T(ConfigMgr.Instance.getValue(jd[0] + string.Empty, "key_name", "map_boss")), string.Empty);

                    d["customContent"] = string.Format("K:{0}X:{1}Y:{2}", DataMgr.CKingID, jd[1], jd[2]);

                    message = string.Format(message, I18N.T(ConfigMgr.Instance.getValue(jd[0] + string.Empty, "key_name", "map_boss")), "X:" + jd[1] + ",Y:" + jd[2]);
                    // For type 2, chat receives the JSON flag object, while the banner shows the
                    // formatted text with "X:..,Y:..".
                    content = d.ToJson();

                    break;
                }
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 9:
                {
                    JsonData jd = JsonMapper.ToObject(response.data);
                    message = string.Format(content, jd[0]);
                    content = message;
                    break;
                }
        }



        ChatSytemData.ChatMessageDetails newChat = new ChatSytemData.ChatMessageDetails();
        newChat.role_name = I18N.T("world_boss_20");
        newChat.chatType = ChatMessageType.Kingdom;
        newChat.timeStamp = (long)DateTimeUtil.ServerTime;
        newChat.chatInfo = content;
        newChat.headIcon = -1;

        ChatSytemData.Instance.AddChatMessage(new System.Collections.Generic.List<ChatSytemData.ChatMessageDetails> { newChat });


        s2c_system_announcement_ntf ntfdata = new s2c_system_announcement_ntf();
        ntfdata.content = message;
        // The notify gives interval and speed in seconds. They are multiplied by 1000 because the
        // page divides them back from milliseconds.
        ntfdata.interval = response.interval * 1000;
        ntfdata.speed = response.speed * 1000;
        ntfdata.times = response.times;


        list.Enqueue(ntfdata);

        if (UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) == null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Margin, list.Dequeue());
        }

    }
}
