/*
 * Shows a hero model for a trade march and plays its attack animation when its own returning march
 * starts attacking. DoInit builds the model and caches its Animator, and MarchStartAttack later
 * uses that Animator. The event subscription lasts from Awake to OnDestroy.
 */
using UnityEngine;

public class TradeHeroModel : Hero_Trade
{
    UnityEngine.Animator _heroAnima;

    protected override void Awake()
    {
        base.Awake();
        EventSysteam.MarchStartAttack += MarchStartAttack;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventSysteam.MarchStartAttack -= MarchStartAttack;
    }

    protected override void DoInit(marchinfo minfo)
    {
        string _modleName = string.Empty;
        // Looks up the hero_avatar row by Face_id as text and takes its model column. For example,
        // a model value of abc loads march/Hero_Trade/abc_S.
        _modleName = ConfigMgr.Instance.getTable("hero_avatar")[minfo.Face_id.ToString()]["model"];

        if (_modleName != string.Empty)
        {
            _modleName = string.Format("{0}{1}", _modleName, "_S");
            Log.DTag("assets", "创建英雄出征模型,{0}",  "march/Hero_Trade/" + _modleName);
            GameObject tradeCart = UnityEngine.Object.Instantiate(Resources.Load("march/Hero_Trade/" + _modleName)) as GameObject;
            if (tradeCart == null)
            {
                Log.ETag("assets","模型克隆失败:{0}","march/Hero_Trade/" + _modleName);
                return; 
            }
            tradeCart.transform.parent = ModelPos;
            tradeCart.transform.localPosition = Vector3.zero;
            tradeCart.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
            tradeCart.transform.localRotation = new Quaternion();
            _heroAnima = tradeCart.GetComponent<UnityEngine.Animator>();
            return;
        }
        Debug.LogError("No find HeroName");
    }

    /// <summary>
    /// 英雄开始攻击
    /// </summary>
    /// <param name="minfo">Minfo.</param>
    private void MarchStartAttack(marchinfo minfo)
    {
        // Attack events for other marches are ignored. Only hero_back marches play the animation;
        // any other type is just logged.
        if (minfo.marchID == CurrentMarchInfo.marchID)
        {
            if (CurrentMarchInfo.MType == march_Type.hero_back) //英雄攻击马车归来
            {
                _heroAnima.Play("attack");
            }
            else
            {
                Debug.LogError("march_Type:" + CurrentMarchInfo.MType);
            }
        }
    }
}
