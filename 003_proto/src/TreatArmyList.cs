/*
 * Lists wounded troops for treatment, creating one Item per UserTroopInfo. Each Item fills its row
 * from the fight_arms config and keeps a slider and a text input in sync with HurtInfo.SelCount.
 * Every slider change recomputes resource and time costs and dispatches
 * EID_Treat_HurtInfo_Changed, while Repos lays out the grid and resets the scroll through
 * GameMgr's queue.
 */
using UnityEngine;
using Object=UnityEngine.Object;

public class TreatArmyList  : CsInsList<UserTroopInfo>
{
    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;
    public TreatArmyList(Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        // The scroll view must sit on listRoot's parent and the grid on listRoot; either may be
        // missing, which Repos checks.
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
    }

    #region Override///

    protected override ICsInsListItem<UserTroopInfo> CreateItem(UserTroopInfo data)
    {
        return new Item();
    }

    protected override void Repos()
    {
        GameMgr.Instance.Enqueue(null, 0);
        GameMgr.Instance.Enqueue(() =>
        {
            // Unity's bool checks skip components destroyed before the queued action runs.
            if (_grid)
                _grid.Reposition();
            if (_scroll)
                _scroll.ResetPosition();
        }, 0);
    }

    #endregion

    #region Item::

    public class Item : CommonInsListItem<UserTroopInfo>
    {
        UISlider _slider;
        UIInput _input;
        private bool _isSelAll = true;

        public UserTroopInfo TroopInfo
        {
            get { return Data; }
        }

        #region Override///

        public override bool Init(Transform trans)
        {
            bool isInit = false;
            // Returns false when base init fails, trans is null or the config row is missing; no
            // change handlers are attached then.
            if (!base.Init(trans) || trans == null) return isInit;//继承成功才继续初始化
            _slider = Finder.GetElement<UISlider>("NumSlider");
            var cfgTroop = ConfigMgr.Instance.getLine(Data.ID, "fight_arms");
            if (cfgTroop == null)
            {
                return isInit;
            }

            string key = "";

            trans.name = Data.ID.ToString();

            key = "pic";
            Finder.GetElement<UISprite>(key).spriteName = cfgTroop["icon"];

            key = "lbl_Name";
            Finder.GetElement<UILabel>(key).text = I18N.T(cfgTroop["key_name"]);

            key = "lbl_num";
            Finder.GetElement<UILabel>(key).text = string.Format("/{0}", Data.HurtNum);

            key = "pic/Rank/grade";
            Finder.GetElement<UISprite>(key).spriteName = string.Format("Spr_LianMeng_{0}", cfgTroop["lv"]);

            // Count is the upper bound used by both the slider fraction and input clamping.
            TroopInfo.HurtInfo.Count = TroopInfo.HurtNum;

            _input = Finder.GetElement<UIInput>("NumSlider/spr_Input");

            _slider.onChange.Add(new EventDelegate(ResSliderOnChange));
            _input.onChange.Add(new EventDelegate(InputValueOnChange));

            isInit = true;
            return isInit;
        }

        #endregion

        protected void ResSliderOnChange()
        {
            // Slider 0.5 with Count 20 gives SelCount 10.
            TroopInfo.HurtInfo.SelCount = UIUsefulTool.ConvertFloatToInt(_slider.value*TroopInfo.HurtInfo.Count);
            // The input is rewritten unless it is empty and focused, so a user clearing it to type
            // isn't overwritten.
            if (_input.value != string.Empty || (!_input.isSelected && _input.value == string.Empty))
            {
                _input.value = TroopInfo.HurtInfo.SelCount.ToString();
            }
            float need;
            int i = 0;
            for (; i < TroopInfo.HurtInfo.NeedRes.Length; ++i)
            {
                // ExpendSpeed lowers cost: per-unit need 5, 10 selected and ExpendSpeed 2000 give
                // 5 * 10 * 8000 / 10000 = 40, rounded up.
                need = TroopInfo.HurtInfo.GetPreNeedRes(i)*TroopInfo.HurtInfo.SelCount
                       *(10000 - DataMgr.CurCastleInfo.ExpendSpeed) / 10000f;
                TroopInfo.HurtInfo.NeedRes[i] = Mathf.CeilToInt(need);
            }

            // TreatSpeed shortens time: PreNeedTime 6, 10 selected and TreatSpeed 5000 give 60 *
            // 10000 / 15000 = 40.
            need = TroopInfo.HurtInfo.PreNeedTime * TroopInfo.HurtInfo.SelCount * 10000f
                   / (10000 + DataMgr.CurCastleInfo.TreatSpeed);
            TroopInfo.HurtInfo.NeedTime = Mathf.CeilToInt(need);

            //显示花费
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Treat_HurtInfo_Changed, true));
        }

        protected void InputValueOnChange()
        {
            if (_input.value == string.Empty)
            {
                _slider.value = 0;
                return;
            }
            var info = TroopInfo.HurtInfo;
            info.SelCount = int.Parse(_input.value);
            // Typing 30 with Count 20 clamps to 20 and rewrites the input, moving the slider to 1.
            if (info.SelCount > info.Count)
            {
                info.SelCount = info.Count;
                _input.value = info.Count.ToString();
            }
            _slider.value = (float)info.SelCount/(float)info.Count;
        }

        /// <summary>
        /// Alternates between Data.SliderValue and 0; the returned value is the state the next call
        /// will act on.
        /// </summary>
        public bool ToggleSelectAll()
        {
            //根据Toggle控件的状态进行处理不能用单击事件
            if (_isSelAll)
                _slider.value = Data.SliderValue;
            else
                _slider.value = 0;
            _isSelAll = !_isSelAll;
            return _isSelAll;
        }
    }

    #endregion
}
