/*
 * Drives one draggable magic card in the hand. Init fills its labels, icon and frame from config
 * tables. Pressing claims the shared have_Card_Draged flag so only one card drags at a time, tilts
 * the card, spawns a preview clone under the clone parent and attaches the shared selection
 * marker. OnDrag switches between preview and targeting each time the card crosses local y 163. On
 * drop, ReleaseCard either casts or rolls the card back, depending on the drop height and
 * magicplay_Type. ERoll_Card carries the real card on press and on dragging back below the line,
 * and the id-0 _info otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardsDragItem : UIDragDropItem
{
	private const float ScaleShow = 0.9f;   // 		长度0.9 周围UI排斥
	private const float ScaleDrag = 1.35f;  // 		长度1.35 遮盖释放按钮
	private Transform _mShowEffect;  	//图标闪光效果
	private UILabel _mLblMagicCont;  //魔法消耗量提示
	private UILabel _mLblDes;        //卡牌描述
	private UILabel _targert;        //目标类型
	private UILabel _mLblName;       //卡牌名称
	private UISprite _mSprType;      //卡牌框
	private UISprite _mSprIcon;    	 //卡牌图标
	private MagicCard _mCardinfo;    //卡牌信息

	private Transform _mCloneParent; //卡牌展示父类
	private bool _isAlreadyClone; 	 //已经克隆
	private Transform _mCloneshow;    //克隆体
	private Transform _mCardSelected;  //卡牌释放标示
	private int _cardid;             //卡牌ID
	private bool _isEnter163Changed; //单次自身进入163
	private bool _isOut163Changed;   //单次自身出163
	/// <summary>
	/// Placeholder with id 0 (set in Init), sent with ERoll_Card in place of the real card when
	/// crossing the line, on release and on button release.
	/// </summary>
	private readonly MagicCard _info = new MagicCard(); //防止滑动是报信息提示
	private bool _cardPressed;       //卡牌出发
	/// <summary>
	/// Scale the card tweens back to after a drag; Inits multiplies it by Constants.Screen_Scale on
	/// each call.
	/// </summary>
	private float _scaleReady = 0.75F;// 复制体大小
	private Transform _highBox;  //选中标签
	//卡牌点击移动以及设置复制体
	public void Init(MagicCard info, Transform cloneParent)
	{
        Log.W("法术释放log1");
		_mCardinfo = info;
        _info.id = 0;
        _mCloneParent = cloneParent;
		_cardid = info.id;
		Inits(info.id);
        Log.W("法术释放log2");
	}
	
	//初始化
	private void  Inits(int id)
	{

        Log.W("法术释放log3");
        _scaleReady *= Constants.Screen_Scale;
		    _mLblMagicCont = transform.FindChild("Lbl_MagicCont").GetComponent<UILabel>();
	      _mLblDes = transform.FindChild("Lbl_des").GetComponent<UILabel>();
	      _mLblName = transform.FindChild("Lbl_Name").GetComponent<UILabel>();
	      _mSprType = transform.FindChild("spr_bg").GetComponent<UISprite>();
	      _targert = transform.FindChild ("Lbl_Targert").GetComponent <UILabel>();
	  	  // The icon child is picked by the card's atlas number; for example, atlas 2 selects
	  	  // child spr_icon2.
	  	  _mSprIcon = transform.FindChild (string.Format("spr_icon{0}",  FGetTableValue.Get_magic_skill_Str (_mCardinfo.id, "atlas"))).GetComponent<UISprite>();
        if (_mSprIcon != null){
          _mSprIcon.spriteName = FGetTableValue.Get_magic_skill_Str (_mCardinfo.id, "icon");
          _mSprIcon.gameObject.SetActive(true);
        }
        else{
          Log.E("卡牌icon图集{0}为错误图集编号",FGetTableValue.Get_magic_skill_Str (_mCardinfo.id, "atlas"));
        }
        transform.FindChild("spr_Lock").gameObject.SetActive(false);
        transform.FindChild("spr_Lock_bg").gameObject.SetActive(false);
        // The card's own press is also routed to ButtonClick, alongside the OnPress override.
        UIEventListener.Get(transform).onPress = ButtonClick;
		
	      // Config key for this card level is id * 1000 + level, so card 12 at level 3 reads row
	      // 12003.
	      int _level_id = _mCardinfo.id * 1000 + _mCardinfo.level;
	      _mCardinfo.consumption = int.Parse(ConfigMgr.Instance.getValue(_level_id, "consumption", "magic_exp"));
	      _mLblMagicCont.text = _mCardinfo.consumption.ToString();
        // Costs of 10 or more, i.e. two digits, shrink the cost label to 0.8 scale.
        if (_mCardinfo.consumption >= 10)
        {
            _mLblMagicCont.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }

	    string s_desc = string.Empty;
		  _mCardinfo.Arrtibute = ConfigMgr.Instance.getValue(_level_id, "change", "magic_exp");
		  // When change is "0", the description slot gets value_1 converted to a time string;
		  // otherwise the change value itself is inserted.
		  if (_mCardinfo.Arrtibute == "0") {
					string s = UnityEngineExtends.Convert_time (
		            int.Parse (ConfigMgr.Instance.getValue (_mCardinfo.id * 1000 + _mCardinfo.level, "value_1", "magic_exp")));
					s_desc = string.Format (I18N.T (FGetTableValue.Get_magic_skill_Str (_mCardinfo.id, "key_description")), s);
			} else {
					s_desc = string.Format (I18N.T (FGetTableValue.Get_magic_skill_Str (_mCardinfo.id, "key_description")), _mCardinfo.Arrtibute);
			}

    	_mLblDes.text = string.Format("[000000]{0}[-]", s_desc);
    	_mLblName.text = I18N.T(FGetTableValue.Get_magic_skill_Str(_mCardinfo.id, "key_name"));
    	_mSprType.spriteName = FGetTableValue.Get_magic_skill_Str(_mCardinfo.id, "frame");
	    // The target label key is the buff_effect target value plus 7; for example, target 2 gives
	    // magic_name_guide_9.
	    _targert.text = I18N.T (("magic_name_guide_" + (7 + int.Parse(ConfigMgr.Instance.getTable ("buff_effect")[_mCardinfo.id.ToString()]["target"]))));
	
	    List<int> ls = FGetTableValue.Get_magic_skill_Color(_mCardinfo.id, "colour_top");
		List<int> ls1 = FGetTableValue.Get_magic_skill_Color (_mCardinfo.id, "colour_bottom");
		// Config colours are 0-255 integers, divided by 255 into Unity's 0-1 range.
		_mLblName.gradientTop=new Color(ls[0]/255F, ls[1]/255F, ls[2]/255F);
		_mLblName.gradientBottom=new Color(ls1[0]/255F, ls1[1]/255F, ls1[2]/255F);

		// Only normal and magic_Weak cards get a shine effect. Other types leave _mShowEffect
		// null, which OnDrag and Set_Show_Effect_Static check for.
		switch (_mCardinfo.magicplay_Type) {
        case Magic_play_type.normal :
			_mShowEffect = UnityEngineExtends.InstantiateObj(KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName12], transform.position,transform.rotation);
				_mShowEffect.GetComponent<UISpriteAnimation>().PixSnap=false;
            UIUsefulTool.SetGridChild(_mShowEffect, transform, 0.55f, new Vector3(9.6F, 0, 0), true);
            break;
        case Magic_play_type.magic_Weak :
			_mShowEffect = UnityEngineExtends.InstantiateObj(KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName13], transform.position,transform.rotation);
				_mShowEffect.GetComponent<UISpriteAnimation>().PixSnap=false;
            UIUsefulTool.SetGridChild(_mShowEffect, transform, 0.55f, new Vector3(9.6F, 0, 0), true);
            break;
		}

        Log.W("法术释放log4");
	}

	//按压
	protected override void OnPress(bool isPressed)
	{
        LogUtil.Debug("OnPress isPressed {0}", isPressed);
		//卡牌拖拽判断
		if (isPressed) {
            LogUtil.Debug("cards 手指按下 have_Card_Draged {0} _cardPressed {1}", NetMgr.Instance.UINetMagicMsg.have_Card_Draged,_cardPressed);
            // Another card already holds the shared drag flag, so this press is dropped entirely,
            // including base.OnPress and cloning.
            if (NetMgr.Instance.UINetMagicMsg.have_Card_Draged && !_cardPressed)
            {
              return;
            }
            else
            {
              NetMgr.Instance.UINetMagicMsg.have_Card_Draged = true;
              _cardPressed = true;
            }
        }

        else 
		{
			// Only the card that claimed the shared flag clears it on release.
			if(true == _cardPressed)
				NetMgr.Instance.UINetMagicMsg.have_Card_Draged = false;
			_highBox = transform.FindChild("HighBox");
			if(_highBox!=null)
				_highBox.gameObject.SetActive(true);
		}
		base.OnPress(isPressed);
		// Whichever of this block or ReleaseCard first sees _cardPressed true clears it and undoes
		// the +6 depth. OnDragDropRelease returns early once the flag is false.
		if (!isPressed && _cardPressed)
		{
			_cardPressed = false;
			chang_transfor_depth(-6);
		}
		// _isAlreadyClone blocks a second clone until set_isAlreadyClone runs, 0.2 s after
		// ReleaseCard or at once from ButtonClick.
		if (isPressed && !_isAlreadyClone) {

			//拖拽出去的卡牌会发生动作冲突  所以拖动后就不能再点击了
			EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(EventName.ERoll_Card,_mCardinfo));
			transform.localRotation = Quaternion.Euler (20, 0, 0);
			
			Transform _cloneCard = UnityEngineExtends.InstantiateObj (KindomSceneMgr.Instance.mCardsItem);
			UnityEngineExtends.DestroyComponent (_cloneCard.GetComponent<BoxCollider> ());
			_cloneCard.gameObject.AddComponent<UICardsItem> ().Init (_mCardinfo);
			UIUsefulTool.SetGridChild (_cloneCard, _mCloneParent, 0.7f);
			_mCloneshow = _cloneCard;
			_mCloneshow.transform.localScale = new Vector3 (ScaleShow, ScaleShow, ScaleShow);
			_mCloneshow.transform.GetComponent<UIButton>().defaultColor = new Color (255F, 255F, 255F, 255F);
			_isAlreadyClone = true;

			Show_Effect ();
            // Raises the card's widgets by 6 depth while held; each +6 must be matched by exactly
            // one -6 or the stacking drifts.
            chang_transfor_depth(6);
            
				
		}
	}
	
	//设置显示的动画效果
	private void  Show_Effect()
	{

        Log.W("法术释放log10");
	    // The selection marker is a shared scene effect, not a copy. Its Tween_Circle is reset,
	    // and a new Tween_Circle is added to this card, which set_isAlreadyClone later removes.
	    _mCardSelected = KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName10];
	    _mCardSelected.transform.FindChild("star").gameObject.SetActive(false);
	    _mCardSelected.GetComponent<Tween_Circle>().reset_GO();
	    gameObject.AddComponent<Tween_Circle>().reset_GO();
	}
	//释放卡牌
	public void ReleaseCard(bool release = true)
	{    NetMgr.Instance.UINetMagicMsg.have_Card_Draged = false;
	    _cardPressed = false;
		_mCloneshow.DestroyObj ();
		EventMgr.Instance.DispatchEvent (new CoreEvent<MagicCard> (EventName.ERoll_Card, _info));
			//拖拽切换摄像机到释放状态
		if (_mCardSelected) {
			_mCardSelected.SetActive (false);
			_mCardSelected.GetComponent<Tween_Circle> ().Reset_Des ();
		} else {
			Log.ETag("magic","_mCardSelected is null");
		}
		transform.localRotation = Quaternion.Euler (0, 0, 0);

		//拖拽距离大于上边界，释放魔法
		if (transform.localPosition.y >= 163f) {
        // 技能发送结果逻辑
        switch (_mCardinfo.magicplay_Type)
            {
            case Magic_play_type.normal:
				// With release false, castable types get neither a cast nor the rollback in
				// Cannot_Release_Skill.
				if (release)
                	ReleaseSkill ();
                break;
            case Magic_play_type.error_Targert:
				UIMgr.Instance.AddMainUINotify (I18N.T ("magic_prompt_1"));
                Cannot_Release_Skill();
                break;
            case Magic_play_type.noEnough_Magic:
				UIMgr.Instance.AddMainUINotify (I18N.T ("magic_prompt_2"));
                Cannot_Release_Skill();
                break;
            case Magic_play_type.magic_Weak:
				if (release)
                	ReleaseSkill ();
                break;
            case Magic_play_type.no_Effect:
				UIMgr.Instance.AddMainUINotify (I18N.T ("magic_prompt_3"));
                Cannot_Release_Skill();
                break;
			case Magic_play_type.outside_targert:
				UIMgr.Instance.AddMainUINotify (I18N.T ("magic_name_48"));
				Cannot_Release_Skill();
				break;
				
				}
        }
        //拖拽距离小于上边界，不释放魔法
        else Cannot_Release_Skill();
        // Delaying the reset means a new press within 0.2 s creates no new clone.
        Invoke("set_isAlreadyClone", 0.2f);
        _mCardSelected = null;
        chang_transfor_depth(-6);
    }
    protected override void OnDragDropRelease(GameObject surface)
    {
        LogUtil.Debug("OnDragDropRelease");
      // Drops that did not start from this card's accepted press are ignored.
      if (!_cardPressed)
      {
        LogUtil.Debug("no card pressed");
        return;
      }
      base.OnDragDropRelease(surface);
      ReleaseCard();
    }
    //拖拽中
    protected virtual void OnDrag(Vector2 delta)
    {
      if (!_cardPressed)
      {
        Log.ETag("magic", "no card pressed");
        return;
      }
		base.OnDrag (delta);
		//拖拽时将魔法释放的图标闪光隐藏
		if(_mShowEffect!=null)
			UnityEngineExtends.SetActive(_mShowEffect, false);
		_highBox = transform.FindChild("HighBox");
		if(_highBox!=null)
			_highBox.gameObject.SetActive(false);
		//可能为空
		if(_mCardSelected == null)
		{
			Log.ETag("magic", "_mCardSelected is null");
			return;
		}

		// The selection marker follows the card in world space while dragging.
		_mCardSelected.position = transform.position;
		//拖拽超过上边界 切换摄像机显示魔法目标
		if (transform.localPosition.y >= 163f) {
			// The two flags make each crossing fire once: entering sets _isEnter163Changed and
			// clears _isOut163Changed, and the lower branch does the reverse. Both start false, so
			// the first drag below the line also runs the lower branch once.
			if (!_isEnter163Changed)
            {
                // Grows to 1.35 over 0.5 s, shows the marker and hides the preview clone.
                iTween.ScaleTo(gameObject, new Vector3(ScaleDrag, ScaleDrag, ScaleDrag), 0.5f);
				_mCardSelected.gameObject.SetActive (true);
				_mCloneshow.gameObject.SetActive (false);
				EventMgr.Instance.DispatchEvent (new CoreEvent<MagicCard> (EventName.ERoll_Card, _info));
				_isEnter163Changed = true;
				_isOut163Changed = false;
			}
        }
        //拖拽未超过上边界 切回原来的魔法剑拖拽状态
        else
        {
			if (!_isOut163Changed) {
                iTween.ScaleTo(gameObject, new Vector3(_scaleReady, _scaleReady, _scaleReady), 0.5f);
				_mCardSelected.gameObject.SetActive (false);
				_mCloneshow.gameObject.SetActive (true);
				EventMgr.Instance.DispatchEvent (new CoreEvent<MagicCard> (EventName.ERoll_Card, _mCardinfo));
				_isEnter163Changed = false;
				_isOut163Changed = true;
			}
		}
	}
	//释放魔法
	private void ReleaseSkill()
	{
		//播放魔法释放特效
		KindomSceneMgr.Instance.mUI_effect [KindomSceneMgr.Instance.AssetName9].SetActive (false);
		// Turning the shared release effect off and back on around the move restarts it at the
		// card's position.
		KindomSceneMgr.Instance.mUI_effect [KindomSceneMgr.Instance.AssetName9].transform.position = transform.position;
		KindomSceneMgr.Instance.mUI_effect [KindomSceneMgr.Instance.AssetName9].SetActive (true);

	    LogUtil.Debug("Release_Skill {0}", GuideDramaMgr.IsGuideDramaing);
	    if (GuideDramaMgr.IsGuideDramaing == false)
	    {
	        //施法发送(魔法ID ,联盟编号,领地X,领地Y)
	        if (NetMgr.Instance.UINetMagicMsg.magic_targert_castleID != 0)
	        {
	            // A request is sent only outside the guide drama and only when a target castle id
	            // is set; id 0 logs an error instead.
	            NetMgr.Instance.UINetMagicMsg.Skill_release_Request(_cardid, NetMgr.Instance.UINetMagicMsg.magic_targert_castleID, DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y);
	        }
	        else
	        {
	            Log.E("目标联盟城堡不存在 X{0}  y{1}", DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y);
	        }

	    }

        iTween.ScaleTo(gameObject, new Vector3(_scaleReady, _scaleReady, _scaleReady), 0.5f);

        gameObject.SetActive(false);

        _mCloneshow.DestroyObj();
	    #region 神迹副本抽到魔法牌
        // In the guide drama no request is sent; the drawn card and current step are raised as
        // events, and touch blocking is set to 0.
        if (GuideDramaMgr.IsGuideDramaing)
        {
            EventSysteam.Raise_RaiseCard(_cardid);
            EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
            UIMgr.Instance.BlockingScreenTouch(0);
        }
	    #endregion
	}
	//不能释放信息提示
	private void Cannot_Release_Skill()
	{
	    iTween.ScaleTo(gameObject, new Vector3(_scaleReady, _scaleReady, _scaleReady), 0.5f);
		// Rollback notifies both EventMgr listeners and EventSysteam with the card id.
		EventMgr.Instance.DispatchEvent (new CoreEvent<int> (EventName.ERollback_Card, _cardid));
		EventSysteam.Raise_RePosCard (_cardid);
		// The shine returns after 0.5 s, the same length as the scale tween back.
		Invoke ("Set_Show_Effect_Static", 0.5f);
	}

	public void Set_Show_Effect_Static()
	{
		if(_mShowEffect !=null)
			UnityEngineExtends.SetActive (_mShowEffect, true);
	}

	//已经克隆
	private void set_isAlreadyClone()
	{
		// Clears the clone guard and removes this card's Tween_Circle, so the tilt stops and
		// rotation is reset.
		_isAlreadyClone=false;
		Tween_Circle com = transform.GetComponent<Tween_Circle>();
		if (com != null) 
		{
		    UnityEngineExtends.DestroyComponent(com);
		}
		transform.localRotation=Quaternion.identity;
	}

	private void chang_transfor_depth(int cont)
	{
		// Shifts all six widgets by the same amount, so their relative order stays intact.
		_mLblMagicCont.depth += cont;
		_mLblDes.depth += cont;
		_mLblName.depth += cont;
		_mSprType.depth += cont;
		_mSprIcon.depth += cont;
        _targert.depth += cont;
	}

    public void ButtonClick(GameObject go, bool ispress)
    {
        // On release the clone, marker and tilt are torn down at once, without the 0.2 s delay
        // that ReleaseCard uses.
        if (!ispress)
        {
			UnityEngineExtends.DestroyObj (_mCloneshow);
            if (_mCardSelected != null)
                _mCardSelected.SetActive(false);
            _mCardSelected = null;
            set_isAlreadyClone();
            transform.localRotation = Quaternion.Euler(0, 0, 0);
            EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(EventName.ERoll_Card, _info));
        }
        // Press state is forwarded on both press and release.
        EventSysteam.Press_CardHandle(ispress);
    }
}
