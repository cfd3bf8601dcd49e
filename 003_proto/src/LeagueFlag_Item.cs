/*
 * Renders an alliance flag from a LeagueFlagInfo: a logo sprite, four flag textures under Flag1,
 * and particle effects under Effect. Init and InitFields first derive a scale offset from the
 * hierarchy, cache the child components and attach a ParticleScaler to each effect, storing the
 * effects in a dictionary keyed from 401 upward. InitFields then applies the info. Update_Flag_All
 * repaints every part from new info, while Update_flag_item repaints one part chosen by a type
 * code. Update_Flag_FX keeps the effect named by flag_value_id[6] active, and Update hides the
 * Effect container while three ancestors sit high enough.
 */
using System.Collections.Generic;
using UnityEngine;
public class LeagueFlag_Item : MonoBehaviour
{
    private Transform m_Flag1;
	private UISprite _mSprLogo;//logo
	/// <summary>
	/// Indexes 0 to 3 hold the children flag1 to flag4.
	/// </summary>
	private readonly UITexture[] _mTexFlag = new UITexture[4];//flag

    private LeagueFlagInfo _mInfo = new LeagueFlagInfo();
    /// <summary>
    /// Keys are effect ids starting at 401, filled by Set_Fx_RenQ_And_Scale.
    /// </summary>
    private readonly Dictionary<int, Transform> _listEffect = new Dictionary<int, Transform>();
	private float _mScaleOffSet = 1.0f;

    /// <summary>
    /// Mirrors whether the Effect container is active, so Update only calls SetActive when the
    /// state changes.
    /// </summary>
    private bool _show = true;
    private Transform _effect;
    void Awake()
    {
        // This may be null if there is no Effect child; Update checks it before use.
        _effect = transform.FindChild("Effect");
    }

    /// <summary>
    /// Unlike InitFields, this applies no flag data, so nothing is painted until Update_Flag_All or
    /// Update_flag_item is called.
    /// </summary>
    public void Init(int renderQueue = 3300)
    {
		// The scale has to be known before the effects are set up, because each ParticleScaler
		// receives it.
		Get_Flag_Scale();

        _mSprLogo = transform.FindChild("logo").GetComponent<UISprite>();
		m_Flag1 = transform.FindChild ("Flag1");
		for (int i = 0; i < 4; i++) 
		{
			_mTexFlag[i] = m_Flag1.transform.FindChild("flag" + (i + 1)).GetComponent<UITexture>();
		}

		Set_Fx_RenQ_And_Scale (renderQueue);
    }

    public void InitFields(LeagueFlagInfo info, int renderQueue = 3300)
    {
		Get_Flag_Scale();
        _mInfo = info;
        _mSprLogo = transform.FindChild("logo").GetComponent<UISprite>();
		m_Flag1 = transform.FindChild ("Flag1");
		for (int i = 0; i < 4; i++) 
		{
			_mTexFlag[i] = m_Flag1.FindChild("flag" + (i + 1)).GetComponent<UITexture>();
		}
		Set_Fx_RenQ_And_Scale (renderQueue);
        Update_Flag();
    }
	/// <summary>
	/// Each effect is briefly activated so the render queue can be applied, then deactivated;
	/// afterwards the selected one is re-enabled. An effect must already have been chosen by
	/// Update_Flag_FX, since the starting id 0 is not a key.
	/// </summary>
	public void Set_Fax_RendQ(int renderQueue)
	{
		
		foreach (Transform tran in _listEffect.Values) 
		{
			tran.SetActive(true);
			tran.SetMaterialRenderQueue (renderQueue);
			tran.SetActive(false);
		}
		_listEffect [_preEffectId].SetActive (true);
	}
	/// <summary>
	/// Works like Set_Fax_RendQ but sets sort order, with the same need for a selected effect.
	/// </summary>
	public void Set_Fax_SortOrder(int order)
	{
		foreach (Transform tran in _listEffect.Values) 
		{
			tran.SetActive(true);
			tran.SetMaterialRenderQueue_Sort(order);
			tran.SetActive(false);
		}
		_listEffect [_preEffectId].SetActive (true);
	}

	private void Set_Fx_RenQ_And_Scale(int renderQueue)
	{
		// The "num" column of table row 401 gives the effect count. For example, num 3 maps keys
		// 401, 402 and 403 to Effect/FX_UIFlag001, 002 and 003.
		int id = 401;
		var num = int.Parse(FGetTableValue.Get_Union_Flag_string(id, "num"));
		for (var i = 0; i < num; i++)
		{
			_listEffect[id] = transform.FindChild("Effect/FX_UIFlag00" + (i + 1));
			// The particles get the offset plus 0.2, e.g. 1.0 becomes 1.2.
			_listEffect[id].gameObject.AddComponent<ParticleScaler>().Init(_mScaleOffSet+0.2f, renderQueue);
			id++;
		}
	}

	/// <summary>
	/// Picks the parent's x scale only when the own scale is at least 1 and the parent's is below
	/// 1. For example, own 1.5 with parent 0.8 gives 0.8, own 1.5 with parent 1.2 gives 1.5, and
	/// own 0.6 gives 0.6.
	/// </summary>
	private void Get_Flag_Scale()
	{
		if (transform.localScale.x >= 1) 
		{
			if (transform.parent != null) 
			{
				if (transform.parent.localScale.x < 1) 
				{
					_mScaleOffSet = transform.parent.localScale.x;
				}
				else
				{
					_mScaleOffSet = transform.localScale.x;
				}
			}
			else
			{
				_mScaleOffSet = transform.localScale.x;
			}
		}
		else 
		{
			_mScaleOffSet = transform.localScale.x;
		}
	}

	private void Update_Flag()
    {
        Update_Logo_Shape();
        Update_Logo_Color();
        Update_Flag_Shape();
        Update_Flag_color();
        Update_Flag_FX();
    }

    public void Update_Flag_All(LeagueFlagInfo info)
    {
        _mInfo = info;
        Update_Flag();
    }

    public void Update_flag_item(LeagueFlagInfo info, int type)
    {
        _mInfo = info;
        switch (type)
        {
            case 1:
                Update_Logo_Shape();
                break;
            case 2:
                Update_Logo_Color();
                break;
            case 3:
                Update_Flag_Shape();
                break;
            case 4:
                Update_Flag_color();
                break;
            case 5:
                Update_Flag_FX();
                break;
        }
    }

    /// <summary>
    /// Entry 4 of flag_value_id selects the table row whose "res" column is the logo sprite name.
    /// </summary>
    private void Update_Logo_Shape()
    {
        _mSprLogo.spriteName = FGetTableValue.Get_Union_Flag_string(_mInfo.flag_value_id[4], "res");
    }

    private void Update_Logo_Color()
    {
        // Channels stored as 0 to 255 are scaled to 0 to 1, e.g. (255, 128, 0) becomes (1, about
        // 0.502, 0).
        _mSprLogo.color = new Color(_mInfo.Logo_color[0] / 255f, _mInfo.Logo_color[1] / 255f, _mInfo.Logo_color[2] / 255f);
    }

    private void Update_Flag_Shape()
    {
		// Entry 0 gives the base name; the masks for the four pieces are looked up as "{res}_1" to
		// "{res}_4".
		string value = FGetTableValue.Get_Union_Flag_string(_mInfo.flag_value_id[0], "res");
		for (int i = 0; i < 4; i++) 
		{
			Material mat;
			// Piece 0 takes its shader from texture 1 and the others from texture 0. Each piece
			// gets its own new material so the masks are not shared.
			if (i == 0) 
			{
				mat = new Material (_mTexFlag[1].material.shader);
			}
			else
			{
				mat = new Material (_mTexFlag[0].material.shader);
			}
			string key = string.Format("{0}_{1}", value, i + 1);
			// If the key is missing, an error is logged and the material is still assigned,
			// without a mask.
			if (ResourceMgr.Instance.Dic_TexTure.ContainsKey (key)) 
			{
				mat.SetTexture ("_Mask", ResourceMgr.Instance.Dic_TexTure[key]);
			}
			else
			{
				Log.ETag("league","Dic_TexTure 中不包含:{0}", key);
			}
			_mTexFlag[i].material = mat;
		}
        m_Flag1.SetActive(false);
        m_Flag1.SetActive(true);
    }

    private void Update_Flag_color()
    {
        // Entry 1 picks the colour pattern for pieces 0 to 3: 201 uses colour 1 on all, 202 uses
        // 1,2,1,2, 203 uses 1,1,2,2 and 204 uses 1,2,2,1. Any other code leaves the colours
        // unchanged.
        switch (_mInfo.flag_value_id[1])
        {
            case 201:
                for (int i = 0; i < 4; i++)
                {
                    _mTexFlag[i].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                }
                
                break;
            case 202:
                _mTexFlag[0].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                _mTexFlag[1].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                _mTexFlag[2].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                _mTexFlag[3].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                break;
            case 203:
                _mTexFlag[0].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                _mTexFlag[1].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                _mTexFlag[2].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                _mTexFlag[3].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                break;
            case 204:
                _mTexFlag[0].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                _mTexFlag[1].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                _mTexFlag[2].color = new Color(_mInfo.bg_color2[0] / 255f, _mInfo.bg_color2[1] / 255f, _mInfo.bg_color2[2] / 255f);
                _mTexFlag[3].color = new Color(_mInfo.bg_color1[0] / 255f, _mInfo.bg_color1[1] / 255f, _mInfo.bg_color1[2] / 255f);
                break;
        }
    }

    /// <summary>
    /// 0 means no effect has been shown yet, so there is nothing to hide.
    /// </summary>
    private int _preEffectId;
    private void Update_Flag_FX()
    {
        // If flag_value_id[6] is not a key, the indexer throws and the error is logged. By then
        // the previous effect is already hidden and _preEffectId already holds the new id.
        try
        {
            if (_preEffectId != 0)
                _listEffect[_preEffectId].SetActive(false);
            _preEffectId = _mInfo.flag_value_id[6];
            _listEffect[_preEffectId].SetActive(true);
        }
        catch (System.Exception e)
        {
            Log.ETag("fatal","exception msg {0}",e.Message);
        }
    }
    void Update()
    {
        // The parent, grandparent and great-grandparent must all exist. Their local y values are
        // summed, e.g. 10 + 15 + 0 = 25, which is above 20, so the effects are hidden.
        float vy = transform.parent.localPosition.y + transform.parent.parent.localPosition.y + transform.parent.parent.parent.localPosition.y;

        if (vy > 20)
        {
            if (_show && _effect)
            {
                _effect.gameObject.SetActive(false);
                _show = false;
            }
        }
        else
        {
            if (!_show && _effect)
            {
                _effect.gameObject.SetActive(true);
                _show = true;
            }
        }        
    }
}
