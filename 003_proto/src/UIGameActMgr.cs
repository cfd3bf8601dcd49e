/*
 * Builds activity sub-pages. BaseGameActPage.Create picks a page class and a panel name from the
 * sub-type, then activates only that panel under the parent. SetTrans binds the page to the panel,
 * fills the banner sprite and deadline label from config when ShowPeitu allows, and calls the
 * subclass DoInit. Show comes last. ActLanMgr collects language variants of the banner word art by
 * child name and activates only the one that matches the current language.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

#region ActLanMgr
public class ActLanMgr
{
    /// <summary>
    /// Holds one child per language; only children named "cn", "en" and "ru" are collected.
    /// </summary>
    readonly Dictionary<RalvilorLanguage, Transform> _dic = new Dictionary<RalvilorLanguage, Transform>();

    public ActLanMgr(Transform trans)
    {
        for (int i = 0, len = trans.childCount; i < len; i++)
        {
            Transform ta = trans.GetChild(i);
            if (ta == null) continue;
            switch (ta.name)
            {
                case "cn":
                    // Two children with the same name would make Add throw an ArgumentException.
                    _dic.Add(RalvilorLanguage.zh_CH, ta);
                    break;
                case "en":
                    _dic.Add(RalvilorLanguage.en_US, ta);
                    break;
                case "ru":
                    _dic.Add(RalvilorLanguage.ru_RU, ta);
                    break;
                default:
                    // Children with other names are logged and left untouched, so Init does not
                    // toggle them.
                    Log.ETag("cfg", "unknown lan {0}", ta.name);
                    break;
            }
        }
    }

    public void Init()
    {
        // Keys not listed fall back to English; "_zh_HK" and "_tw" share the Chinese art.
        RalvilorLanguage curLan = RalvilorLanguage.en_US;
        switch (ConfigMgr.CurLangKey)
        {
            case "_zh_CH":
            case "_zh_HK":
            case "_tw":
                curLan = RalvilorLanguage.zh_CH;
                break;
            case "_en_US":
                curLan = RalvilorLanguage.en_US;
                break;
            case "_ru_RU":
                curLan = RalvilorLanguage.ru_RU;
                break;
        }

        // Every collected child except the current language is hidden; if the current language has
        // no child, all collected children are hidden.
        foreach (RalvilorLanguage key in _dic.Keys)
        {
            if (key == curLan)
            {
                _dic[key].SetActive(true);
            }
            else
            {
                _dic[key].SetActive(false);
            }
        }
    }
}
#endregion


#region BaseGameActPage
public abstract class BaseGameActPage : UiComponent
{
    /// <summary>
    /// Create sets this before SetTrans, because the config lookups in SetTrans read it.
    /// </summary>
    protected GameActSubType ActSubType;
    protected BaseGameActPage(Transform trans)
        : base(trans)
    {

    }

    /// <summary>
    /// Pages built with this constructor get their transform later through SetTrans.
    /// </summary>
    protected BaseGameActPage()
        : base(null)
    {

    }

    /// <summary>
    /// Subclasses return false to skip the banner and deadline setup.
    /// </summary>
    protected virtual bool ShowPeitu()
    {
        return true;
    }

    public void SetTrans(Transform trans)
    {
        // Assigned first because the element lookups below and the subclasses' DoInit build on
        // Trans.
        Trans = trans;
        if (ShowPeitu())
        {
            UISprite sprite = this.GetElement<UISprite>("top/Peitu");
            if (sprite)
            {
                // The sprite name is the "banner" column of the event_type config row for this
                // sub-type's number; MakePixelPerfect then sizes the sprite to it.
                sprite.spriteName = ConfigMgr.Instance.getValue(NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(ActSubType), "banner", "event_type");
                sprite.MakePixelPerfect();
                Transform word = GetChild(sprite.transform, "word");
                if (word)
                {
                    ActLanMgr lanMgr = new ActLanMgr(word);
                    lanMgr.Init();
                }
            }
            else
            {
                Log.E("there is no peitu");
            }
            UILabel lbl = this.GetElement<UILabel>("top/LblDesc1");
            if (lbl)
            {
                int index = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(ActSubType);
                // The deadline value is an I18N key, which is translated before it is shown.
                string key = ConfigMgr.Instance.getValue(index, "deadline", "event_type");
                lbl.text = I18N.T(key);
            }
        }

        // DoInit runs whether or not the banner setup ran or found its elements.
        DoInit();
    }

    protected abstract void DoInit();

    public static BaseGameActPage Create(GameActSubType type, Transform pat)
    {
        BaseGameActPage _page = null;

        string panelName = string.Empty;

        // Several sub-types share a panel; for example, every Gather and Train type uses
        // "panelCommon" and differs only by the constructor argument.
        switch (type)
        {
            case GameActSubType.Activity_Ranking:
                panelName = "Activity_rankings";
                _page = new ActivaityRankPage();
                break;
            case GameActSubType.Alliance_Rank:
                panelName = "Activity_rankings";
                _page = new AllianceRankPage();
                break;
            case GameActSubType.AccumulativeRecharge:
                panelName = "panelCommon";
                _page = new AccumulativeRechargeGameActPage();
                break;
            case GameActSubType.AccumulativeCost:
                panelName = "panelCommon";
                _page = new AccumulativeCostGameActPage();
                break;
            case GameActSubType.EveryDaySingleRecharge:
                panelName = "panelCommon";
                _page = new EveryDaySingleRechargeGameActPage();
                break;
            case GameActSubType.AttackMonster:
                panelName = "panelCommon";
                _page = new AttackMonsterGameActPage();
                break;
            case GameActSubType.SpendEnergy:
                panelName = "panelCommon";
                _page = new SpendEnergyGameActPage();
                break;
            case GameActSubType.ReleaseMagic:
                panelName = "panelCommon";
                _page = new ReleaseMagicGameActPage();
                break;
            case GameActSubType.SpendMagicPower:
                panelName = "panelCommon";
                _page = new SpendMagicPowerGameActPage();
                break;
            case GameActSubType.TrainBBArmy:
                panelName = "panelCommon";
                _page = new TrainningGameActPage(armyType.NearSoldier);
                break;
            case GameActSubType.TrainTrap:
                panelName = "panelCommon";
                _page = new TrainningGameActPage(armyType.Trap);
                break;
            case GameActSubType.TrainGBArmy:
                panelName = "panelCommon";
                _page = new TrainningGameActPage(armyType.FarBow);
                break;
            case GameActSubType.TrainQBArmy:
                panelName = "panelCommon";
                _page = new TrainningGameActPage(armyType.NearKnight);
                break;
            case GameActSubType.GatherWood:
                panelName = "panelCommon";
                _page = new GatherGameActPage(Res_Type.wood);
                break;
            case GameActSubType.GatherStone:
                panelName = "panelCommon";
                _page = new GatherGameActPage(Res_Type.stone);
                break;
            case GameActSubType.GatherIron:
                panelName = "panelCommon";
                _page = new GatherGameActPage(Res_Type.iron);
                break;
            case GameActSubType.GatherSilver:
                panelName = "panelCommon";
                _page = new GatherGameActPage(Res_Type.sliver);
                break;
            case GameActSubType.GatherFood:
                panelName = "panelCommon";
                _page = new GatherGameActPage(Res_Type.food);
                break;
            case GameActSubType.Sign:
                panelName = "panelSign";
                _page = new SignGameActPage();
                break;
            case GameActSubType.AccumulativeLogin:
                panelName = "panelCommon";
                _page = new AccumulativeLoginGameActPage();
                break;
            case GameActSubType.EveryLogin:
                panelName = "panelCommon";
                _page = new EveryLoginGameActPage();
                break;
            case GameActSubType.Favourable:
                panelName = "panelFav";
                _page = new FavourableGameActPage();
                break;
            case GameActSubType.MonthCard:
                panelName = "panelMonthCard";
                _page = new MonthCardGameActPage();
                break;
            case GameActSubType.CdKey:
                panelName = "panelCdKey";
                _page = new CdKeyGameActPage();
                break;
            case GameActSubType.SevenDay:
                panelName = "panelSevenDay";
                _page = new SevenDayGameActPage();
                break;
            case GameActSubType.Level:
                panelName = "panelCommon";
                _page = new LevelGameActPage();
                break;
            default:
                // An unknown type leaves the page null, so Create returns null.
                Log.ETag("activity", "未知类型{0}", type);
                break;
        }

        // A null page or a missing panel returns null, and no panel visibility changes.
        if (_page == null || string.IsNullOrEmpty(panelName))
        {
            _page = null;
        }
        else
        {
            Transform trans = _page.GetChild(pat, panelName);
            if (trans == null)
            {
                _page = null;
            }
            else
            {
                // 显示此sub page
                for (int i = 0, len = pat.childCount; i < len; i++)
                {
                    // Activates the chosen panel and deactivates every sibling, toggling only
                    // those whose state differs.
                    Transform ta = pat.GetChild(i);
                    if (ta == null)
                        continue;
                    if (ta.name == panelName)
                    {
                        if (!ta.gameObject.activeSelf)
                        {
                            ta.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (ta.gameObject.activeSelf)
                        {
                            ta.gameObject.SetActive(false);
                        }
                    }
                }

                // Set before SetTrans because the banner config lookup needs it.
                _page.ActSubType = type;
                _page.SetTrans(trans);
                // Show runs after SetTrans, so the subclass views built in DoInit already exist.
                _page.Show();
            }
        }

        
        return _page;
    }
}
#endregion
