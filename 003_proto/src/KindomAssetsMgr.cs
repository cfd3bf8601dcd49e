/*
 * Loads the kingdom scene's assets through a chain of asynchronous bundle requests and stores the
 * results on the KindomSceneMgr singleton. LoadKingdomAssets starts two requests: the lightmap
 * bundle, and the effect prefabs from kingdomprefabs.ab. The effect callback then requests
 * fourteen scene-part prefabs from the same bundle. Each callback reports to ScenseIsReady, which
 * counts reports in the shared loadCont and, on the third, marks the load done and may enter the
 * scene; the scene-part callback reports only while isLoading is set. An empty result from any
 * request restarts the whole chain through OnLoadKindomAssetsError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class KindomAssetsMgr  {
	/// <summary>
	/// Guards against starting the chain twice. LoadKingdomAssets sets it, and only Reset or a
	/// failed request clears it, so it stays set after a successful load.
	/// </summary>
	private bool loading = false;
	public KindomAssetsMgr()
	{
		
	}

	/// <summary>
	/// Any failed bundle clears the busy flag and restarts the whole chain, including parts that
	/// already loaded. Retries keep going until the load is marked done. The count is reset
	/// here, so the restarted chain counts its parts from zero.
	/// </summary>
	private void OnLoadKindomAssetsError(string prefab)
	{
		loading = false;
		if (!KindomSceneMgr.Instance.KingdomAssetsLoadDone)
		{
			KindomSceneMgr.Instance.loadCont = 0;
			LoadKingdomAssets();
		}
	}

	/// <summary>
	/// Clears only the re-entry guard; loadCont and the singleton's done flag are left unchanged.
	/// </summary>
	public void Reset()
	{
		loading = false;
	}

	public void LoadKingdomAssets()
	{
		// Returns without loading whenever a chain has started and has neither failed nor been
		// Reset, including after it has finished.
		if (loading)
		{
			Log.ETag("kingdom", "the KingdomAssets has Loaded");
			return;
		}
		loading = true;
		Log.I("logic", "start LoadKingdomAssets");

		// Both requests are issued back to back. The count in ScenseIsReady does not depend on
		// which callback arrives first.
		LoadKindomSceneEffect();

		AssetsMgr.Instance.GetAsset(AfterLoadKindomLightMaps, "kingdomlightmap.ab",
							 new string[] {KindomSceneMgr.Instance.lightMap1});


	}
	//魔法特效(只加载使用的)
	private void LoadKindomSceneEffect()
	{
		Log.DTag("assets", "load kingdomprefabs.ab");
		Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("magic_skill");
		// The first 20 slots hold fixed effect names, and each key of the magic_skill table adds
		// one more slot. For example, a table with 5 keys gives an array of 25, with slots 20 to
		// 24 filled from getValue.
		int index = 20;
		string[] magicEffectStr = new string[index + table.Count];
		magicEffectStr[0] = "ShiFaQuYuY";
		magicEffectStr[1] = "FX_Debuff";
		magicEffectStr[2] = "FX_GainBuff";
		magicEffectStr[3] = "FX_Burning";
		magicEffectStr[4] = "FX_City_Smoke";
		magicEffectStr[5] = "FX_LMBurning";
		magicEffectStr[6] = "FX_LMSmoking";
		magicEffectStr[7] = "FX_wordmapBorder_L";	//左
		magicEffectStr[8] = "Fx_wordmapBorder_B0";	//右前
		magicEffectStr[9] = "Fx_wordmapBorder_B1";//左前
		magicEffectStr[10] = "FX_HePingBuff";	//和平季 动态特效
		magicEffectStr[11] = "Effect_LairCreate";//巢穴创建特效
		magicEffectStr[12] = "BuildEffect_ManzhuCreate"; //主城创建
		magicEffectStr[13] = "Magic_Effect_FireDragon_0";//火龙呼吸
		magicEffectStr[14] = "Magic_Effect_IceDragon_0";//冰龙呼吸
		magicEffectStr[15] = "FX_JDBreak";	//紫圣泽特效
		magicEffectStr[16] = "Magic_Effect_10017_2";	//外城破陷地裂特效
		magicEffectStr[17] = "Magic_Effect_10022_2";	//魔法冰特效
		magicEffectStr[18] = "FX_city_shengdan";	//城市圣诞树特效
		magicEffectStr[19] = "FX_city_xinchun";	//城市新春灯笼特效
		foreach (var k in table.Keys)
		{
			magicEffectStr[index] = ConfigMgr.Instance.getValue(k, "buffcom", "buff_effect", true);
			index++;
		}
		// The callback, LoadKindomSceneBuild, registers these effects and then starts the
		// scene-part request.
		AssetsMgr.Instance.GetAsset(LoadKindomSceneBuild, "kingdomprefabs.ab",
						magicEffectStr);
	}


	//加载光照贴图
	private void AfterLoadKindomLightMaps(List<Texture2D> gos)
	{
		// An empty list is treated as failure and restarts the whole chain.
		if (gos.Count < 1)
		{
			Log.ETag("assets", "kingdomlightmap.ab load fail");
			OnLoadKindomAssetsError("kingdomlightmap.ab");
			return;
		}
		// Texture i becomes the far map of lightmap slot i. Only one name is requested, so
		// normally only slot 0 is written.
		for (int i = 0; i < gos.Count; i++)
		{
			LightmapData lightmapData = new LightmapData();
			lightmapData.lightmapFar = gos[i];
			KindomSceneMgr.Instance.KingdomLightMap[i] = lightmapData;

	  
		}
		Log.DTag("assets", "kingdomlightmap.ab load suc,计数:{0}", KindomSceneMgr.Instance.loadCont);
		// One of the three reports ScenseIsReady waits for.
		ScenseIsReady();
	}

	//加载王国
	private void LoadKindomSceneBuild(List<GameObject> gos)
	{
		if (gos.Count == 0)
		{
			Log.ETag("logic", "kingdomprefabs.ab load fail");
			OnLoadKindomAssetsError("kingdomprefabs.ab");
			return;
		}

		//魔法特效

		for (int i = 0; i < gos.Count; i++)
		{
			gos[i].tag = "Effect";
			// Registers each effect under its trimmed name and skips any name already present, so
			// the first registration wins.
			if (!KindomSceneMgr.Instance.mScene_effect.ContainsKey(gos[i].name))
				KindomSceneMgr.Instance.mScene_effect.Add(gos[i].name.Trim(), gos[i].transform);
			// Objects at positions 0 to 14 get render queue 4500 on the whole object. Later ones
			// get 3000 on a bottom child and 4500 on a top child, and fall back to 4500 on the
			// whole object if that throws.
			if (i <= 14)
			{
				gos[i].transform.SetMaterialRenderQueue(4500);
			}
			else//斯特恩的珍宝
			{
				try
				{
					gos[i].transform.FindChild("bottom").SetMaterialRenderQueue(3000);
					gos[i].transform.FindChild("top").SetMaterialRenderQueue(4500);
				}
				catch
				{
					gos[i].transform.SetMaterialRenderQueue(4500);
				}
			}
			gos[i].transform.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		// Reports the effect load before the scene-part request starts, so this count does not
		// wait for the parts.
		ScenseIsReady();
		Log.DTag("logic", "kingdomprefabs.ab load suc,计数:{0}", KindomSceneMgr.Instance.loadCont);

		// AfterLoadKindomSceneBuild reads the results by position in this listed order. Adding,
		// removing or reordering a name here must be matched there.
		AssetsMgr.Instance.GetAsset(AfterLoadKindomSceneBuild, "kingdomprefabs.ab",
							new string[] {KindomSceneMgr.Instance.AssetName1,
										 KindomSceneMgr.Instance.AssetName2,
										 KindomSceneMgr.Instance.AssetName3,
										 KindomSceneMgr.Instance.AssetName4,
										  KindomSceneMgr.Instance.AssetName5,
										   KindomSceneMgr.Instance.AssetName6,
										   KindomSceneMgr.Instance.AssetName7,
										   KindomSceneMgr.Instance.AssetName11,
										   KindomSceneMgr.Instance.AssetName15,
										   KindomSceneMgr.Instance.AssetName16,
										   KindomSceneMgr.Instance.AssetName17,
										   KindomSceneMgr.Instance.AssetName18,
										   KindomSceneMgr.Instance.AssetName19,
										   KindomSceneMgr.Instance.AssetName20
							});

	}
	private void AfterLoadKindomSceneBuild(List<GameObject> gos)
	{
		// Only an empty list counts as failure, although indices up to 13 are read below.
		if (gos.Count < 1)
		{
			Log.ETag("logic", "load kindomscene Build Fail");
			OnLoadKindomAssetsError("kingdomprefabs.ab");
			return;
		}
		Log.I("assets", "AfterLoadKindomSceneBuild");
		{
			KindomSceneMgr.Instance.mKingdom01 = gos[0].transform;
			KindomSceneMgr.Instance.LoadTMShader(KindomSceneMgr.Instance.mKingdom01);

			//d添加静态合并
			KindomSceneMgr.Instance.mKingdom01.transform.FindChild("ShowParent/Mountain").gameObject.AddComponent<combineMesh>().Init(150);
			KindomSceneMgr.Instance.mKingdom01.transform.FindChild("ShowParent/Tree").gameObject.AddComponent<combineTree>();
			KindomSceneMgr.Instance.mKingdom01.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//王国部件1
		{
			KindomSceneMgr.Instance.mMeshLand = gos[1].transform;
			KindomSceneMgr.Instance.mMeshLand.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//镜子
		{
			KindomSceneMgr.Instance.mTree_Monster_Boot = gos[2].transform;
			KindomSceneMgr.Instance.mTree_Monster_Boot.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
			KindomSceneMgr.Instance.mTree_Monster_Boot.gameObject.AddComponent<Sprites_alatls>().Init();
		}//树靴子
		{
			KindomSceneMgr.Instance.mroadpath = gos[3].transform;
			KindomSceneMgr.Instance.mroadpath.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//路径
		{
			KindomSceneMgr.Instance.m_Alliance_Root = gos[4].transform;
			KindomSceneMgr.Instance.m_Alliance_Root.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//联盟建筑
		{
			KindomSceneMgr.Instance.mKingdom02 = gos[5].transform;
			KindomSceneMgr.Instance.LoadTMShader(KindomSceneMgr.Instance.mKingdom02);
			{ //d添加静态合并
				// Failures while adding the combine components to the second kingdom part are
				// reported, and loading continues.
				try
				{
					KindomSceneMgr.Instance.mKingdom02.transform.FindChild("ShowParent/Mountain").gameObject.AddComponent<combineMesh>().Init(150);
					KindomSceneMgr.Instance.mKingdom02.transform.FindChild("ShowParent/Tree").gameObject.AddComponent<combineTree>();
				}
				catch(System.Exception error)
				{
					GalveniaSDK.ReportException(error, "combineMesh init and add combineTree");
				}

			}
			KindomSceneMgr.Instance.mKingdom02.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		{
			KindomSceneMgr.Instance.mMeshLand1 = gos[6].transform;
			KindomSceneMgr.Instance.mMeshLand1.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//镜子
		{
			KindomSceneMgr.Instance.mbuffpath = gos[7].transform;
			KindomSceneMgr.Instance.mbuffpath.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		{

			KindomSceneMgr.Instance.mMeshLandGreen = gos[8].transform;
			gos[8].transform.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//镜子

		{
			KindomSceneMgr.Instance.mMeshLandRed = gos[9].transform;
			gos[9].transform.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}//镜子
		{
			KindomSceneMgr.Instance.m_Relic_Build = gos[10].transform;
			KindomSceneMgr.Instance.m_Relic_Build.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		{ //封印祭坛
			KindomSceneMgr.Instance.m_SealAltar = gos[11].transform;
			KindomSceneMgr.Instance.LoadShader<MeshRenderer>(KindomSceneMgr.Instance.m_SealAltar);
			KindomSceneMgr.Instance.m_SealAltar.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		{ //圣座
			KindomSceneMgr.Instance.m_OrdTower = gos[12].transform;
			KindomSceneMgr.Instance.LoadShader<MeshRenderer>(KindomSceneMgr.Instance.m_OrdTower);
			KindomSceneMgr.Instance.m_OrdTower.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}

		{ //圣地
			KindomSceneMgr.Instance.m_HolyPlace = gos[13].transform;
			KindomSceneMgr.Instance.m_HolyPlace.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
		}
		
		// If InitKingDomView throws, the error is reported and both Scene_AlReady and the third
		// ready count are skipped.
		try
		{
			InitKingDomView();
			KindomSceneMgr.Instance.Scene_AlReady = true;
			Log.DTag("login", "InitKingDomView Scene_AlReady:{0}", KindomSceneMgr.Instance.Scene_AlReady);


			// The third count is given only while isLoading is set, and ScenseIsReady clears that
			// flag once the count completes.
			if (KindomSceneMgr.Instance.isLoading)
			{
				Log.DTag("assets", "王国所需的模型预制加载成功,计数:{0}", KindomSceneMgr.Instance.loadCont);
				ScenseIsReady();
			}

			Log.DTag("logic", "load kindomscene Build suc");
		}
		catch (System.Exception error)
		{
			GalveniaSDK.ReportException(error, "InitKingDomView fail");
		}
	}
	//场景准备就绪(需要王国的模型预制 光影贴图 和场景登录)
	private void ScenseIsReady()
	{
		KindomSceneMgr.Instance.loadCont++;
		// Three reports are needed: lightmaps, effects and scene parts. With loadCont at 2, this
		// call raises it to 3 and finishes the load.
		if (KindomSceneMgr.Instance.loadCont == 3)
		{
			PlayerPrefs.SetString("GameVersion", VersionMgr.VERSION);
			KindomSceneMgr.Instance.isLoading = false;
			KindomSceneMgr.Instance.KingdomAssetsLoadDone = true;

			UIMgr.SetLodingPlayStart(lodingState.KingdomLoadDone);
			// Reset to 0 so that a later load counts from the start.
			KindomSceneMgr.Instance.loadCont = 0;
			Log.I("login", "ScenseIsReady isEnterKingdomScene {0}", KindomSceneMgr.Instance.isEnterKingdomScene);
			if (KindomSceneMgr.Instance.isEnterKingdomScene)
			{

				// EnterKindomSceneEx is used only while a guide drama is running and
				// GuideDramaAmendMgr.IsGuideDAing is false; every other case uses
				// EnterKindomScene.
				if (GuideDramaMgr.IsGuideDramaing  && !GuideDramaAmendMgr.IsGuideDAing)
				{
					KindomSceneMgr.Instance.EnterKindomSceneEx();
				}
				else
				{
					KindomSceneMgr.Instance.EnterKindomScene();
				}
			}

		}
	}

	/// <summary>
	/// 场景控制
	/// </summary>
	private void InitKingDomView()
	{
		Log.I("kingdom", "KingdomSceneMgr  InitKingDomView()");
		// Runs outside the try blocks, so an exception here reaches the caller's catch and stops
		// the rest of the view setup.
		KindomSceneMgr.Instance.m_CameraDrag.ChangeCameraDrag();

		// Each later step has its own try, so a failing step is reported and the next one still
		// runs.
		try
		{ KindomSceneMgr.Instance.Init_ContGameObject(); }
		catch (System.Exception error)
		{ GalveniaSDK.ReportException(error, "Init_ContGameObject fail"); }

		try
		{
			Log.I("kingdom", "InitLand {0}", KindomSceneMgr.Instance.m_Vec_TiaoZhuang);
			KindomSceneMgr.Instance.InitLand(KindomSceneMgr.Instance.m_Vec_TiaoZhuang);
		}
		catch (System.Exception error) { GalveniaSDK.ReportException(error, "InitLand fail " + KindomSceneMgr.Instance.m_Vec_TiaoZhuang); }

		try
		{ KindomSceneMgr.Instance.GetLandLightPrefab(); }
		catch (System.Exception error) { GalveniaSDK.ReportException(error, "GetLandLightPrefab fail"); }

	}


}
