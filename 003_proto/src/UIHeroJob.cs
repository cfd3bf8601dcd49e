/*
 * Shows a wrapping carousel of five cards over the ten hero posts, with the post at the centre
 * detailed below. Each card's name encodes its slot: the sign gives its side and the size gives
 * its closeness to the centre, where _half (3) is the centre. LeftClick and RightClick shift every
 * name by one. SetDepthAndPosition then turns the new name into position, depth, scale and post
 * number, redraws the card through CardInfo and, when the centre card's tween ends, fills the
 * header and attribute rows. _jobTransforms maps each post to the card last drawn for it, so the
 * unlock, assign and attribute events can update what is on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using proto.new_message;
using Object = UnityEngine.Object;


public class UIHeroJob : UIBase
{
    private UILabel _jobDes;
    private UILabel _jobName;
    private UILabel _jobDesInfo;
    private UILabel _heroName;
    private Transform _info;
    private UIGrid _jobDesGrid;
    private Transform _dragCard;
    private Transform _reload;
    private Transform _unlockJobTips;

    /// <summary>
    /// Post shown on the centre card, kept in 1..10; LeftClick raises it and RightClick lowers it,
    /// wrapping at the ends.
    /// </summary>
    private int _job = 1;
    /// <summary>
    /// Post whose header and attribute rows are displayed; set by CreateJobDes and compared by
    /// SetHeroJob to decide whether the header must be redrawn.
    /// </summary>
    private int _currentJob = 1;
    private readonly float _width = 545f;
    /// <summary>
    /// Horizontal spacing between neighbouring card slots, in local units.
    /// </summary>
    private readonly int _movX = 83;
    private readonly List<Transform> _roleList = new List<Transform>();
    /// <summary>
    /// Cleared by every SetDepthAndPosition call and set again when a card's move tween completes,
    /// so clicks and swipes are ignored while cards move.
    /// </summary>
    private bool _canDrag = true;
    /// <summary>
    /// Hero of the displayed post, matched against UpDataJobAttri events.
    /// </summary>
    private uint _currentHero;
    /// <summary>
    /// Name value of the centre slot: Count / 2 + 1, which is 3 for five cards.
    /// </summary>
    private int _half;
    /// <summary>
    /// Every UIWidget under each card in GetComponentsInChildren order; the index sets each
    /// widget's depth, and entry 6 is toggled when a card leaves or reaches the centre.
    /// </summary>
    private Dictionary<Transform, UIWidget[]> cardWidgets;
    /// <summary>
    /// Post number to its state and assigned hero; loaded in fillContent and reloaded on each
    /// unlock or assignment event.
    /// </summary>
    private Dictionary<int, PlayerJobInfo> _jobInfos;
    /// <summary>
    /// Post number to the card that last drew it; a post that rotated off screen keeps pointing at
    /// that card until another card draws the post.
    /// </summary>
    private Dictionary<int, Transform> _jobTransforms;
    /// <summary>
    /// Mouse positions at drag start and drag end; only their x values decide the direction.
    /// </summary>
    private Vector3 _pushPos;
    private Vector3 _releasePos;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Hero_PositionSettingUI");
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EIFuncionEventID.UnlockJob, UnlockJob);
        EventMgr.Instance.AddEventListener<int>(EIFuncionEventID.SetHeroJob, SetHeroJob);
        EventMgr.Instance.AddEventListener<int>(EIFuncionEventID.UpDataJobAttri, UpDataJobAttri);
    }

    protected override void fillContent()
    {
        UILabel title = this.getElement<UILabel>("Title/lbl_Title");
        title.text = I18N.T("hero_attribute_5");

        _jobDes = this.getElement<UILabel>("Mid/Title/Label");
        _jobDesInfo = this.getElement<UILabel>("Mid/Tips/Label");
        _jobName = this.getElement<UILabel>("Upper/position/Label");
		_heroName = this.getElement<UILabel>("Upper/position/Label_name");
        _info = this.getElement<Transform>("Info");

        _jobDesGrid = this.getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        _dragCard = this.getElement<Transform>("Upper/dragCard");

        var point = getChild("point");
        point.SetActive(true);

        // Child 0 of point moves the carousel right (previous post) and child 1 moves it left
        // (next post).
        for (int i = 0; i < 2; i++)
        {
            Transform trans = point.GetChild(i);
            var index1 = i;
            UIEventListener.Get(trans).onClick = delegate
            {
                if (index1 == 0)
                {
                    RightClick();
                }
                else
                {
                    LeftClick();
                }
            };
        }

        // Swipes on the large card area drive the carousel the same way as swipes on the small
        // cards.
        DragCardBind(_dragCard);

        _reload = this.getElement<Transform>("Pop_Reload");
        UILabel pop_title = this.getElement<UILabel>(_reload, "TopPanle/temp_BG/PosName");
        pop_title.text = I18N.T("hero_job_1");
        pop_title = this.getElement<UILabel>(_reload, "TopPanle/Btn_Unlock/Label");
        pop_title.text = I18N.T("hero_job_4");

        _unlockJobTips = this.getElement<Transform>("Mid/unLockJobTips");
        UILabel tip_label = this.getElement<UILabel>(_unlockJobTips, "Label");
        tip_label.text = I18N.T("hero_job_7");

        UIButton btn_back = this.getElement<UIButton>("Title/btn_Back");
        btn_back.onClick.Add(new EventDelegate(Close));

        UIButton btn_help = this.getElement<UIButton>("Title/btn_Help");
        btn_help.onClick.Add(new EventDelegate(OnHelp));

        Transform blkBg = this.getElement<Transform>(_reload, "BlackBg");
        // Tapping the dimmed background dismisses the unlock popup without unlocking anything.
        UIEventListener.Get(blkBg).onClick = delegate
        {
            _reload.gameObject.SetActive(false);
        };

        // Both must exist before AddCard, because laying out the cards calls CardInfo, which reads
        // _jobInfos and fills _jobTransforms.
        _jobTransforms = new Dictionary<int, Transform>();
        _jobInfos = JobDataMgr.Instance.GetCityJob();
        AddCard();

        Guide();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EIFuncionEventID.UnlockJob, UnlockJob);
        EventMgr.Instance.RemoveEventListener<int>(EIFuncionEventID.SetHeroJob, SetHeroJob);
        EventMgr.Instance.RemoveEventListener<int>(EIFuncionEventID.UpDataJobAttri, UpDataJobAttri);
    }

    void Guide()
    {
        GuideConstants.Start("1201", 91201);
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    #region Card

    /// <summary>
    /// Lays out the five cards around _job. The first card takes the centre name "3" and post _job;
    /// after that, odd cards step right and even cards step left, one slot farther out per pair.
    /// With _job = 1 the names are 3, 2, -2, 1, -1 and the posts 1, 2, 10, 3, 9, so the right side
    /// counts up, the left side counts down, and both wrap between 1 and 10.
    /// </summary>
    private void AddCard()
    {
        cardWidgets = new Dictionary<Transform, UIWidget[]>();

        FindCard("Upper/Choice_Icon_One");
        FindCard("Upper/Choice_Icon_Two");
        FindCard("Upper/Choice_Icon_Three");
        FindCard("Upper/Choice_Icon_Four");
        FindCard("Upper/Choice_Icon_Five");

        // j starts at the centre name and counts down as the pairs move outward.
        int j = _roleList.Count / 2 + 1;
        _half = j;
        int indexLeft = _job;
        int indexRight = _job;
        int inIndexValue = _job;

        for (int truthIndex = 0; truthIndex < _roleList.Count; truthIndex++)
        {
            Transform role = _roleList[truthIndex];

            // The first card keeps this name; later cards overwrite it below.
            SetTransName(role, j.ToString());

            if (truthIndex > 0)
            {
                if (truthIndex % 2 == 1)
                {
                    indexRight = indexRight + 1 > 10 ? 1 : indexRight + 1;
                    inIndexValue = indexRight;
                    j--;
                    SetTransName(role, j.ToString());
                }
                else
                {
                    indexLeft = indexLeft - 1 < 1 ? 10 : indexLeft - 1;
                    inIndexValue = indexLeft;
                    SetTransName(role, "-" + j);
                }
            }

            cardWidgets[role] = role.GetComponentsInChildren<UIWidget>(true);
            // dir 0 means no movement: the name just set is used as the slot and inIndexValue as
            // the post.
            SetDepthAndPosition(role, 0, 0, inIndexValue);
        }
    }

    /// <summary>
    /// Binds swipe handling to a card, appends it to _roleList in the order AddCard relies on, and
    /// caches its widgets.
    /// </summary>
    private void FindCard(string cardName)
    {
        Transform card = this.getElement<Transform>(cardName);
        DragCardBind(card);
        _roleList.Add(card);
        cardWidgets[card] = card.GetComponentsInChildren<UIWidget>(true);
    }

    /// <summary>
    /// If a card has been drawn for the newly unlocked post, switches it to the empty, assignable
    /// look and makes a click open the hero chooser; this handler passes DataMgr.CCastleGuid for
    /// every post.
    /// </summary>
    private void UnlockJob(CoreEvent<int> e)
    {
        _jobInfos = JobDataMgr.Instance.GetCityJob();

        if (_jobTransforms.ContainsKey(e.Data))
        {
            Transform job = _jobTransforms[e.Data];
            Transform lockTrs = this.getElement<Transform>(job, "nohero/Lock");
            Transform addTo = this.getElement<Transform>(job, "nohero/AddTo");
            UILabel lbl = this.getElement<UILabel>(job, "nohero/Label");
            lockTrs.gameObject.SetActive(false);
            addTo.gameObject.SetActive(true);
            lbl.text = I18N.T("hero_job_5");

            UIEventListener.Get(job).onClick = delegate
            {
                HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                UIHeroChangeCommon.defaultHeroID = _jobInfos[e.Data].heroID;
                HeroMgr.Instance.CurrentJobOnClick = e.Data;
                UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
            };
        }
    }

    private void SetHeroJob(CoreEvent<int> e)
    {
        _jobInfos = JobDataMgr.Instance.GetCityJob();

        // Refreshes the card of the assigned post when it is on screen, and the header only when
        // it is the one at the centre. _jobTransforms holds only the last card drawn per post.
        if (_jobTransforms.ContainsKey(e.Data) && _jobTransforms[e.Data])
        {
            Transform nohero = this.getElement<Transform>(_jobTransforms[e.Data], "nohero");
            UISprite frame = this.getElement<UISprite>(_jobTransforms[e.Data], "heroIcon");
            frame.gameObject.SetActive(true);
            nohero.gameObject.SetActive(false);
            if (e.Data == _currentJob)
            {
                JobInof(_currentJob);
            }
            else
            {
                CardInfo(e.Data, _jobTransforms[e.Data]);
            }
            // Once the card reflects the assignment, the chooser's preselected hero is reset and
            // the chooser page is closed.
            UIHeroChangeCommon.defaultHeroID = 0;
            UIMgr.Instance.Close(EUIPage.UI_HeroChangeCommon);
        }
    }

    /// <summary>
    /// Draws one card for a post: a hero icon when the post is unlocked (state 1) and its hero is
    /// found in heroGroup, otherwise the "nohero" panel. It then sets the card's click behaviour
    /// through JobOnClick.
    /// </summary>
    private void CardInfo(int jobIndex, Transform jobExamples)
    {
        HeroInfo heroInfo = null;
        if (_jobInfos.ContainsKey(jobIndex) && _jobInfos[jobIndex].state == 1)
        {
            heroInfo = HeroMgr.Instance.heroGroup.Find(x => x.heroID == _jobInfos[jobIndex].heroID);
        }
        if (heroInfo != null)
        {
            // Heroes in state 3 or 7 are treated as absent, and the post's heroID in _jobInfos is
            // reset to 0, so the click handlers set below preselect hero 0.
            if (heroInfo.heroState == 3 || heroInfo.heroState == 7)
            {
                _jobInfos[jobIndex].heroID = 0;
                heroInfo = null;
            }
        }
        Transform lockTrans = this.getElement<Transform>(jobExamples, "nohero");
        UISprite frame = this.getElement<UISprite>(jobExamples, "heroIcon");
        frame.gameObject.SetActive(heroInfo != null);
        lockTrans.gameObject.SetActive(heroInfo == null);
        if (heroInfo != null)
        {
            frame.spriteName = HeroMgr.Instance.ShowHeroIcon(heroInfo.heroFace, 2);
        }
        JobOnClick(jobIndex, jobExamples, heroInfo);
    }

    /// <summary>
    /// Records this card as the one showing the post, then sets the "nohero" panel and click
    /// handler according to the post's state. Cards are reused as they rotate, so a handler
    /// assigned here replaces the one the card had for its previous post.
    /// </summary>
    private void JobOnClick(int jobIndex, Transform jobExamples, HeroInfo hero)
    {
        Transform nohero = this.getElement<Transform>(jobExamples, "nohero");
        Transform lockTrs = this.getElement<Transform>(nohero, "Lock");
        Transform addTo = this.getElement<Transform>(nohero, "AddTo");
        UILabel lbl = this.getElement<UILabel>(nohero, "Label");
        // Registered before any branch, so events for this post find the card even while it is
        // locked.
        _jobTransforms[jobIndex] = jobExamples;

        if (_jobInfos.ContainsKey(jobIndex) && _jobInfos[jobIndex].state == 1)
        {
            lockTrs.gameObject.SetActive(false);
            addTo.gameObject.SetActive(true);
            lbl.text = I18N.T("hero_job_5");
            UIEventListener.Get(jobExamples).onClick = delegate
            {
                HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                UIHeroChangeCommon.defaultHeroID = _jobInfos[jobIndex].heroID;
                HeroMgr.Instance.CurrentJobOnClick = jobIndex;
                int cgid = DataMgr.CCastleGuid;
                // Posts 1 to 3 map to castles in CastlesInfo order, as the titles in JobInof show,
                // so post n uses the GUID of entry n-1; higher posts use the current castle.
                if (jobIndex <= 3)
                {
                    cgid = DataMgr.Instance.CastlesInfo[jobIndex-1].GUID;
                }
                UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, cgid);
            };
        }
        // An occupied post gets the same chooser handler and skips the locked-state setup below.
        if (hero != null)
        {
            UIEventListener.Get(jobExamples).onClick = delegate
            {
                HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
                UIHeroChangeCommon.defaultHeroID = _jobInfos[jobIndex].heroID;
                HeroMgr.Instance.CurrentJobOnClick = jobIndex;
                int cgid = DataMgr.CCastleGuid;
                if (jobIndex <= 3)
                {
                    cgid = DataMgr.Instance.CastlesInfo[jobIndex - 1].GUID;
                }

                UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, cgid);
            };

            return;
        }

        // Locked post (state 0). Posts above 3 show the required amount in their label, and posts
        // 1 to 3 show the config's unlock text; only posts above 3 open the unlock popup.
        if (_jobInfos.ContainsKey(jobIndex) && _jobInfos[jobIndex].state == 0)
        {
            lockTrs.gameObject.SetActive(true);
            addTo.gameObject.SetActive(false);

            if (jobIndex > 3)
            {
                lbl.text = string.Format(I18N.T("hero_job_6"), ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job"));
            }
            else
            {
                lbl.text = I18N.T(ConfigMgr.Instance.getValue(jobIndex, "unlock", "hero_job"));
            }

            UIEventListener.Get(jobExamples).onClick = delegate
            {
                if (jobIndex <= 3)
                {
                    return;
                }
                _reload.gameObject.SetActive(true);
                UILabel infoLabel = this.getElement<UILabel>(_reload, "TopPanle/Bg_0/Label_Info");
                infoLabel.text = I18N.T(ConfigMgr.Instance.getValue(jobIndex, "comment", "hero_job"));

                infoLabel = this.getElement<UILabel>(_reload, "TopPanle/need");

                // One colour code is used when the balance covers the cost and the other when it
                // falls short.
                string value1 = "008F01";
                int costConri = int.Parse(ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job"));
                int haveConri = DataMgr.Instance.UserData.AllianceConri;

                if (haveConri < costConri)
                {
                    value1 = "FF2200";
                }

                // {1:N0} prints the cost with group separators and no decimals, e.g. 12000 as
                // 12,000 under an English culture.
                infoLabel.text = string.Format("[{2}]{0}{1:N0}[-]", I18N.T("hero_job_2"), costConri, value1);
                infoLabel = this.getElement<UILabel>(_reload, "TopPanle/have");
                infoLabel.text = string.Format("{0}{1:N0}", I18N.T("hero_job_3"), haveConri);
                Transform unlockBtn = this.getElement<Transform>(_reload, "TopPanle/Btn_Unlock");
                UIEventListener.Get(unlockBtn).onClick = () => 
                {
                    // The balance is checked again at tap time; if it is short, the popup stays
                    // open and no request is sent.
                    if (DataMgr.Instance.UserData.AllianceConri
                        < int.Parse(ConfigMgr.Instance.getValue(jobIndex, "require", "hero_job")))
                    {
                        return;
                    }

                    JobDataMgr.Instance.UnlockJobRequest(jobIndex);
                    _reload.gameObject.SetActive(false);
                };
            };
        }
    }

    /// <summary>
    /// Fills the header for the centre post: hero name and icon, post title and description, then
    /// the attribute rows. It reads _jobTransforms[jobIndex], so a card must already have been
    /// drawn for this post; SetDepthAndPosition ensures this by calling CardInfo before it starts
    /// the tween whose completion calls this method.
    /// </summary>
    private void JobInof(int jobIndex)
    {
        HeroInfo heroInfo = null;
        if (_jobInfos.ContainsKey(jobIndex))
        {
            heroInfo = HeroMgr.Instance.heroGroup.Find(x => x.heroID == _jobInfos[jobIndex].heroID);
        }
        _heroName.text = string.Empty;
        UISprite frame = this.getElement<UISprite>(_jobTransforms[jobIndex], "heroIcon");
        if (heroInfo != null)
        {
            _heroName.text = heroInfo.heroName;
            frame.spriteName = HeroMgr.Instance.ShowHeroIcon(heroInfo.heroFace, 2);
        }

        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(jobIndex, "hero_job");

        // Titles of posts 1 to 3 take a castle name; when the player has too few castles, a fixed
        // text is used instead. E.g. with one castle, post 2 uses city_info_15.
        switch (jobIndex)
        {
            case 1:
                _jobName.text = string.Format(I18N.T(dic["job"]), DataMgr.Instance.CastlesInfo[0].Name);
                break;
            case 2:
                _jobName.text = string.Format(I18N.T(dic["job"]),
                    DataMgr.Instance.CastlesInfo.Count <= 1 ? I18N.T("city_info_15") : DataMgr.Instance.CastlesInfo[1].Name);
                break;
            case 3:
                _jobName.text = string.Format(I18N.T(dic["job"]),
                    DataMgr.Instance.CastlesInfo.Count <= 2 ? I18N.T("city_info_16") : DataMgr.Instance.CastlesInfo[2].Name);
                break;
            default:
                _jobName.text = I18N.T(dic["job"]);
                break;
        }

        _jobDes.text = string.Format("{0}{1}", _jobName.text, I18N.T("player_info_5"));
        _jobDesInfo.text = I18N.T(dic["comment"]);

        CreateJobDes(jobIndex);
    }

    /// <summary>
    /// Rebuilds the attribute rows for a post. It clears the grid and shows the unlock tip when no
    /// hero is found for the post. Otherwise it adds rows from the config's attribute_cz list, then
    /// from its attribute list, and repositions the grid.
    /// </summary>
    private void CreateJobDes(int jobIndex)
    {
        _currentJob = jobIndex;
        HeroInfo heroInfo = null; 
        if (_jobInfos.ContainsKey(jobIndex))
        {
            heroInfo = HeroMgr.Instance.heroGroup.Find(x => x.heroID == _jobInfos[jobIndex].heroID);
        }
        _jobDesGrid.transform.RemoveAllChildImmediate();
        _unlockJobTips.gameObject.SetActive(heroInfo == null);
        if (heroInfo != null)
        {
            // Remembered so UpDataJobAttri can tell whether a hero's attribute change affects
            // these rows.
            _currentHero = heroInfo.heroID;
            CreateJobDes((int)heroInfo.heroID, ConfigMgr.Instance.getValue(jobIndex, "attribute_cz", "hero_job"));
            CreateJobDes((int)heroInfo.heroID, ConfigMgr.Instance.getValue(jobIndex, "attribute", "hero_job"));
        }

        _jobDesGrid.Reposition();
    }

    /// <summary>
    /// Adds one row per '|'-separated key in jobLine. Each key's translated text must contain a
    /// colon, ASCII or full-width. The part before the colon becomes the row name. The part after
    /// it is a format string filled with the hero's value divided by 100, so a value of 1250 shows
    /// as 12.5.
    /// </summary>
    void CreateJobDes(int heroId, string jobLine)
    {
        if (string.IsNullOrEmpty(jobLine))
        {
            return;
        }
        var job = jobLine.Split('|');
        for (int i = 0, imax = job.Length; i < imax; i++)
        {
            int v = HaveCurrentPre(heroId, job[i]);
            Transform obj = _info.InstantiateObj();
            if (!obj)
            {
                // A failed clone stops the whole list, so later keys get no rows.
                return;
            }
            obj.transform.SetParent(_jobDesGrid.transform, false);
            UILabel label = this.getElement<UILabel>(obj.transform, "name");
            label.text = I18N.T(job[i]).Split(':', '：')[0] + "：";
            label = this.getElement<UILabel>(obj.transform, "value");
            label.text = string.Format(I18N.T(job[i]).Split(':', '：')[1], v * 0.01f);
        }
    }

    /// <summary>
    /// Returns 0 when the property has no type in the hero_attribute table; otherwise the type is
    /// parsed as an integer and HeroMgr supplies the hero's value.
    /// </summary>
    private static int HaveCurrentPre(int heroId, string propName)
    {
        int v = 0;
        string type = ConfigMgr.Instance.getValue(propName, "type", "hero_attribute", true);
        if (string.IsNullOrEmpty(type))
        {
            return v;
        }
        int typeT = int.Parse(type);

        v = HeroMgr.Instance.HaveCurrentPre(heroId, propName, typeT);
        return v;
    }

    #endregion

    #region Drag Card

    private void DragCard(GameObject go, Vector2 delta)
    {
        float v = delta.x / _width;
        if (v > 0)
        {
            RightClick();
        }
        else
        {
            LeftClick();
        }
    }

    void StrDragViewPanel()
    {
        _pushPos = Input.mousePosition;
    }

    /// <summary>
    /// A swipe that ends left of its start moves the cards left (next post), and one that ends to
    /// the right moves them right (previous post). A swipe with no horizontal change, a running
    /// guide or a running tween does nothing.
    /// </summary>
    void EndDragViewPanel()
    {
        if (!_canDrag || GuideMgr.Instance.IsGuideing)
        {
            return;
        }
        _releasePos = Input.mousePosition;
        if (_releasePos.x < _pushPos.x)
        {
            LeftClick();
        }
        else if (_releasePos.x > _pushPos.x)
        {
            RightClick();
        }
    }

    private void DragCardBind(Transform card)
    {
        UIEventListener.Get(card).onDragStart = StrDragViewPanel;
        UIEventListener.Get(card).onDragEnd = EndDragViewPanel;
    }

    #endregion

    #region Change Role

    /// <summary>
    /// Maps a card name to a dimming level: the centre (±3) gets no mask, the next slot (±2) a
    /// light mask and the outer slot (±1) the heaviest.
    /// </summary>
    private static readonly Dictionary<string, int> NumDepth = new Dictionary<string, int>
        {
            {"3", 0},
            {"-3", 0},
            {"2", 1},
            {"-2", 1},
            {"1", 2},
            {"-1", 2}
        };

    /// <summary>
    /// Renames a card, which records its slot for SetDepthAndPosition and the click methods, and
    /// sets its Mask alpha from NumDepth; names not in the table leave the alpha unchanged.
    /// </summary>
    private void SetTransName(Transform trans, string nm)
    {
        if (trans)
        {
            trans.name = nm;
            UIWidget maskBg = this.getElement<UIWidget>(trans, "Mask");
            if (maskBg)
            {
                var transform = maskBg.transform;
                transform.SetActive(true);
                int value;
                if (NumDepth.TryGetValue(nm, out value))
                {
                    switch (value)
                    {
                        case 0:
                            maskBg.alpha = 0f;
                            break;
                        case 1:
                            maskBg.alpha = 0.3137255f;
                            break;
                        case 2:
                            maskBg.alpha = 0.5882353f;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves one card to its slot. With dir 0, the current name is the slot and jobIndex is the
    /// card's post. With dir ±1, index is the old name shifted by dir, jobIndex is the new centre
    /// post, and the card's post is derived from its slot's distance to the centre.
    /// </summary>
    private void SetDepthAndPosition(Transform role, int dir, int index, int jobIndex)
    {
        _canDrag = false;

        int indexDepth = 0;
        int indexJob = jobIndex;
        if (dir != 0)
        {
            // A card pushed past the centre crosses to the other side's inner slot: in LeftClick,
            // the centre card "3" gets index 4 > 3 and becomes -2.
            if (index * dir > _half)
            {
                indexDepth = -dir * (_half - 1);
            }
            else if (index > -1 && index < 1)
            {
                indexDepth = _roleList.Count % 2 != 1 ? dir * 2 : dir;
            }
            else
            {
                indexDepth = index;
            }

            // A card d slots from the centre shows the centre post plus d on the right and minus d
            // on the left. E.g. centre post 2 and name -1 give 2 - (3 - 1) = 0, which the wrap
            // below turns into 10.
            if (Math.Abs(indexDepth) != _half)
            {
                indexJob = indexDepth <= 0 ? indexJob - (_half + indexDepth) : indexJob + (_half - indexDepth);
            }

            // Wraps the post into 1..10, e.g. 0 becomes 10 and 12 becomes 2.
            indexJob = indexJob >= 1 ? indexJob : 10 + indexJob;
            indexJob = indexJob <= 10 ? indexJob : indexJob - 10;

            SetTransName(role, indexDepth.ToString());
        }
        else
        {
            indexDepth = int.Parse(role.name);
        }

        // Right names give (_half - d) * 83 and left names -(_half + d) * 83, so names 3, 2 and 1
        // sit at 0, 83 and 166, and names -2 and -1 sit at -83 and -166.
        int pos = indexDepth >= 0 ? (_half - indexDepth)*_movX : -(_half + indexDepth)*_movX;

        indexDepth = Math.Abs(indexDepth);
        UIWidget[] widgets = cardWidgets[role];
        for (var i = 0; i < widgets.Length; i++)
        {
            // Depth is 10 per slot level plus the widget index, so the centre card (level 3) draws
            // above its neighbours; each card's own layering stays separate while it has at most
            // 10 widgets.
            widgets[i].depth = 10*indexDepth + i;
        }

        // Scale is 1.0 at the centre, 0.9 one slot out and 0.8 at the edge.
        Vector3 scale = new Vector3(1f + 0.1f*(indexDepth - 3), 1f + 0.1f*(indexDepth - 3), 1f + 0.1f*(indexDepth - 3));
        role.DOScale(scale, 0.2f);
        // CardInfo runs before the tween, so _jobTransforms already holds this card when the
        // completion calls JobInof.
        CardInfo(indexJob, role);
        role.DOLocalMoveX(pos, 0.2f).SetEase(Ease.OutQuint)
            .OnComplete(() =>
            {
                _canDrag = true;
                widgets[6].gameObject.SetActive(true);
                if (indexDepth == _half)
                {
                    widgets[6].gameObject.SetActive(false);
                    this.JobInof(indexJob);
                }
            });
    }

    /// <summary>
    /// Advances the centre post (10 wraps to 1) and shifts every card one slot left, taking each
    /// card's current slot from its name; ignored while a move is running.
    /// </summary>
    public void LeftClick()
    {
        if (!_canDrag)
        {
            return;
        }

        _job = (_job = _job + 1) <= 10 ? _job : 1;
        for (int i = 0, imax = _roleList.Count; i < imax; i++)
        {
            Transform role = _roleList[i];
            int j = int.Parse(role.name);
            SetDepthAndPosition(role, +1, ++j, _job);
        }
    }

    /// <summary>
    /// Mirror of LeftClick: the centre post goes back one (1 wraps to 10) and each card moves one
    /// slot right.
    /// </summary>
    public void RightClick()
    {
        if (!_canDrag)
        {
            return;
        }

        _job = (_job = _job - 1) >= 1 ? _job : 10;
        for (int i = 0, imax = _roleList.Count; i < imax; i++)
        {
            Transform role = _roleList[i];

            int j = int.Parse(role.name);
            SetDepthAndPosition(role, -1, --j, _job);
        }
    }

    #endregion

    /// <summary>
    /// Rebuilds the attribute rows only when the changed hero is the one currently shown.
    /// </summary>
    private void UpDataJobAttri(CoreEvent<int> e)
    {
        if (_currentHero == e.Data)
        {
            CreateJobDes(_currentJob);
        }
    }
}
