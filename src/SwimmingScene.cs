/*
 * Builds and recycles the 3D layout of a swimming race, with one copy of the same track prefab for
 * the player and one for the NPC, each placed at a start pose read from the current common config.
 * Init creates the tracks, start anchors, pool scene and ground lines once, places them with
 * SetPos, then calls ChangeTurn. ChangeTurn first returns last round's barriers and duckweed items
 * to their pools. It then places one barrier and one duckweed item for each level id in the user
 * and AI island arrays, relative to marker children of the matching track. Barriers are pooled per
 * prefab name, and duckweed items share one pool that both sides draw from. Dispose returns in-use
 * items to the pools, then destroys the pooled items and the scene objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules.dailyactivity.swimmingpool;
using game.modules;
using Assets.Scripts.lib.publicTools;

public class SwimmingScene
{
	/// <summary>
	/// Pool scene root created in Init, exposed through SceenObj and destroyed in Dispose.
	/// </summary>
	GameObject _sceneObj;
	/// <summary>
	/// Track instance whose children, named "P_Map_Main_Pool_Red_" plus an index, act as position
	/// markers for the player's barriers and duckweed; _npcTrack plays the same role for the NPC.
	/// </summary>
	private GameObject _playerTrack;
	private GameObject _npcTrack;
	/// <summary>
	/// Empty anchors posed by SetPos; each one parents its side's ground line, so destroying an
	/// anchor also removes that line.
	/// </summary>
	public GameObject _playerStart;
	public GameObject _npcStart;

	private GameObject _npcLine;
	private GameObject _playerLine; 

	/// <summary>
	/// Duckweed items in use this round, in the order of island_id_user, so entry i belongs to the
	/// player's i-th island; HideLastObj and SetIslandId index into it.
	/// </summary>
	private List<SwimmingDuckWeekItem> _playerDuckweedList = new List<SwimmingDuckWeekItem>();
	private List<SwimmingDuckWeekItem> _npcDuckweedList = new List<SwimmingDuckWeekItem>();

	/// <summary>
	/// Barrier pool keyed by prefab name. InitTurnData returns items through the indexer on their
	/// prefabName, so that name must be one of the keys added in Init or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<String, List<SwimmingBarrierItem>> _barrierItemDic = new Dictionary<String, List<SwimmingBarrierItem>>();
	/// <summary>
	/// Barriers placed this round, in island order; InitTurnData moves them back into
	/// _barrierItemDic.
	/// </summary>
	private List<SwimmingBarrierItem> _curPlayerUseBarrierList = new List<SwimmingBarrierItem>();
	private List<SwimmingBarrierItem> _curNpcUseBarrierList = new List<SwimmingBarrierItem>();

	/// <summary>
	/// Inactive duckweed items shared by both sides; ChangeTurn takes them from the front before it
	/// instantiates new ones.
	/// </summary>
	private List<SwimmingDuckWeekItem> _duckWeekPoolList = new List<SwimmingDuckWeekItem>();

	public GameObject SceenObj
	{
		get
		{
			return _sceneObj;
		}
	}

	public List<SwimmingDuckWeekItem> PlayerDuckWeekItemList
	{
		get
		{
			return _playerDuckweedList;
		}
	}

	public List<SwimmingDuckWeekItem> NpcDuckWeekItemList
	{
		get
		{
			return _npcDuckweedList;
		}
	}

	/// <summary>
	/// ID of the level the player is on, set by SetIslandId and reset to 0 by Init.
	/// </summary>
	public int curIslandId = 0;
	
	/// <summary>
	/// Must run before SetPos and ChangeTurn, because those use the tracks and anchors it creates.
	/// The dictionary keys are added with Add, so a second Init without Dispose, which clears the
	/// dictionary, throws on a duplicate key.
	/// </summary>
	public void Init()
	{
		curIslandId = 0;

		_playerTrack = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_Spacing.prefab", null);
		_playerTrack.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);

		_npcTrack = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_Spacing.prefab", null);
		_npcTrack.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);

		_playerStart = new GameObject("playerStart");
		_playerStart.transform.SetParent (jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
		_npcStart = new GameObject("npcStart");
		_npcStart.transform.SetParent (jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
		
		_sceneObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool.prefab", null);
		_sceneObj.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);

		_npcLine = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_POOL_Ground.prefab", null);
		_npcLine.transform.SetParent (_npcStart.transform, false);
		// The ground line sits 15.96 units along its anchor's local z; the player's copy below is
		// 0.05 lower on y than the NPC's.
		_npcLine.transform.localPosition = new Vector3 (0, 0, 15.96f);
		
		_playerLine = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_POOL_Ground.prefab", null);
		_playerLine.transform.SetParent (_playerStart.transform, false);
		_playerLine.transform.localPosition = new Vector3 (0, -0.05f, 15.96f);

		// Keys must match island_model_colour values from config; an island whose colour is not
		// listed here gets no barrier in ChangeTurn.
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier02_Green", new List<SwimmingBarrierItem>());
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier02_Red", new List<SwimmingBarrierItem>());
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier02_Bluer", new List<SwimmingBarrierItem>());
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier01_Green", new List<SwimmingBarrierItem>());
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier01_Red", new List<SwimmingBarrierItem>());
		_barrierItemDic.Add("P_Map_Main_Pool_Barrier01_Bluer", new List<SwimmingBarrierItem>());

		// SetPos must come first, since ChangeTurn reads the world positions of track markers, and
		// those depend on where the tracks are placed.
		SetPos();
		ChangeTurn();
	}

	public void ChangeTurn()
	{
		//删除上一局的
		InitTurnData();

		//创建当前的
		DailyPoorCommonObj curCommonData = SwimmingManager.Instance.CurPoorCommonObj;

		// Player side: look up each island's level row, place its barrier and its duckweed item on
		// _playerTrack.
		for(int i = 0; i < curCommonData.island_id_user.Length; i ++) {
			int dailyPoolLevelId = curCommonData.island_id_user[i];
			DailyPoolLevelObj dailyPoolLevelObj = StaticData.GetData<DailyPoolLevelObj>(dailyPoolLevelId);

			int[] obstacleIndex = dailyPoolLevelObj.obstacle_prefab_index;
			//障碍物参照物
			Vector3 barrierReferenceVector = Vector3.zero;
			// With two obstacle indices the barrier goes at the midpoint of both markers, so
			// markers at (0,0,10) and (0,0,14) give (0,0,12); otherwise it goes at the single
			// marker.
			if(obstacleIndex.Length > 1) {
				GameObject ref1 = PublicTools.FindChild(_playerTrack, "P_Map_Main_Pool_Red_" + obstacleIndex[0]);
				GameObject ref2 = PublicTools.FindChild(_playerTrack,"P_Map_Main_Pool_Red_" + obstacleIndex[1]);
				barrierReferenceVector = (ref1.transform.position + ref2.transform.position) / 2;
			}
			else {
				GameObject ref1 = PublicTools.FindChild(_playerTrack,"P_Map_Main_Pool_Red_" + obstacleIndex[0]);
				barrierReferenceVector = ref1.transform.position;
			}

			List<SwimmingBarrierItem> swimmingBarrierList = null;
			// Reuses the first pooled barrier of this colour, else instantiates the prefab whose
			// path is built from the colour name; i is passed as the island's order index.
			if(_barrierItemDic.TryGetValue(dailyPoolLevelObj.island_model_colour, out swimmingBarrierList)) {
				if(swimmingBarrierList.Count > 0) {
					SwimmingBarrierItem swimmingBarrierItem = swimmingBarrierList[0];
					swimmingBarrierItem.InitData(dailyPoolLevelObj, barrierReferenceVector, i);
					swimmingBarrierItem.gameObject.SetActive(true);
					swimmingBarrierList.RemoveAt(0);
					_curPlayerUseBarrierList.Add(swimmingBarrierItem);
				}
				else {
					GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + dailyPoolLevelObj.island_model_colour + ".prefab", null);
					go.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
					SwimmingBarrierItem swimmingBarrierItem = go.AddComponent<SwimmingBarrierItem>();
					swimmingBarrierItem.InitData(dailyPoolLevelObj, barrierReferenceVector, i);
					_curPlayerUseBarrierList.Add(swimmingBarrierItem);
				}
			}

			//创建浮萍参照物
			GameObject poolReferenceGo = PublicTools.FindChild(_playerTrack, "P_Map_Main_Pool_Red_" + dailyPoolLevelObj.pool_prefab_index);
			// Reuses a pooled duckweed item when one exists, else creates a new one from the pool
			// prefab and adds the component.
			if (_duckWeekPoolList.Count > 0)
			{
				SwimmingDuckWeekItem playerDuckWeekItem = _duckWeekPoolList[0];
				playerDuckWeekItem.gameObject.SetActive(true);
				playerDuckWeekItem.InitData(dailyPoolLevelObj, poolReferenceGo.transform);
				_playerDuckweedList.Add(playerDuckWeekItem);
				_duckWeekPoolList.RemoveAt(0);
			}
			else
			{
				GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_Null.prefab");
				go.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
				SwimmingDuckWeekItem playerDuckWeekItem = go.AddComponent<SwimmingDuckWeekItem>();
				playerDuckWeekItem.InitData(dailyPoolLevelObj, poolReferenceGo.transform);
				_playerDuckweedList.Add(playerDuckWeekItem);
			}
		}

		// Same steps as the player loop, using _npcTrack and island_id_ai, with the results going
		// to the NPC lists.
		for (int i = 0; i < curCommonData.island_id_ai.Length; i++)
		{
			int dailyPoolLevelId = curCommonData.island_id_ai[i];
			DailyPoolLevelObj dailyPoolLevelObj = StaticData.GetData<DailyPoolLevelObj>(dailyPoolLevelId);

			int[] obstacleIndex = dailyPoolLevelObj.obstacle_prefab_index;
			//障碍物参照物
			Vector3 barrierReferenceVector = Vector3.zero;
			if (obstacleIndex.Length > 1)
			{
				GameObject ref1 = PublicTools.FindChild(_npcTrack,"P_Map_Main_Pool_Red_" + obstacleIndex[0]);
				GameObject ref2 = PublicTools.FindChild(_npcTrack,"P_Map_Main_Pool_Red_" + obstacleIndex[1]);
				barrierReferenceVector = (ref1.transform.position + ref2.transform.position) / 2;
			}
			else
			{
				GameObject ref1 = PublicTools.FindChild(_npcTrack,"P_Map_Main_Pool_Red_" + obstacleIndex[0]);
				barrierReferenceVector = ref1.transform.position;
			}

			List<SwimmingBarrierItem> swimmingBarrierList = null;
			if (_barrierItemDic.TryGetValue(dailyPoolLevelObj.island_model_colour, out swimmingBarrierList))
			{
				if (swimmingBarrierList.Count > 0)
				{
					SwimmingBarrierItem swimmingBarrierItem = swimmingBarrierList[0];
					swimmingBarrierItem.gameObject.SetActive(true);
					swimmingBarrierItem.InitData(dailyPoolLevelObj, barrierReferenceVector, i);
					swimmingBarrierItem.gameObject.SetActive(true);
					swimmingBarrierList.RemoveAt(0);
					_curNpcUseBarrierList.Add(swimmingBarrierItem);
				}
				else
				{
					GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + dailyPoolLevelObj.island_model_colour + ".prefab");
					go.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
					SwimmingBarrierItem swimmingBarrierItem = go.AddComponent<SwimmingBarrierItem>();
					swimmingBarrierItem.InitData(dailyPoolLevelObj, barrierReferenceVector, i);
					_curNpcUseBarrierList.Add(swimmingBarrierItem);
				}
			}

			//创建浮萍参照物
			GameObject poolReferenceGo = PublicTools.FindChild(_npcTrack, "P_Map_Main_Pool_Red_" + dailyPoolLevelObj.pool_prefab_index);
			if (_duckWeekPoolList.Count > 0)
			{
				SwimmingDuckWeekItem npcDuckWeekItem = _duckWeekPoolList[0];
				npcDuckWeekItem.gameObject.SetActive(true);
				npcDuckWeekItem.InitData(dailyPoolLevelObj, poolReferenceGo.transform);
				_npcDuckweedList.Add(npcDuckWeekItem);
				_duckWeekPoolList.RemoveAt(0);
			}
			else
			{
				GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool_Null.prefab");
				go.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.MainLayer.transform, false);
				SwimmingDuckWeekItem npcDuckWeekItem = go.AddComponent<SwimmingDuckWeekItem>();
				npcDuckWeekItem.InitData(dailyPoolLevelObj, poolReferenceGo.transform);
				_npcDuckweedList.Add(npcDuckWeekItem);
			}
		}

	}
	//设置起点
	void SetPos()
	{
		// begin_position arrays hold six integers scaled by 1000: indices 0–2 are the position,
		// 3–5 the Euler angles; for example 1500 becomes 1.5. The track and the anchor get the
		// same pose so the markers and the ground line line up.
		DailyPoorCommonObj curCommonData = SwimmingManager.Instance.CurPoorCommonObj;
		Vector3 playerPos = new Vector3((float)(curCommonData.begin_position_me[0])/1000, (float)(curCommonData.begin_position_me[1])/1000, (float)(curCommonData.begin_position_me[2])/1000);
		Quaternion playerRot = Quaternion.Euler((float)(curCommonData.begin_position_me[3])/1000, (float)(curCommonData.begin_position_me[4])/1000, (float)(curCommonData.begin_position_me[5])/1000);
		_playerStart.transform.position = playerPos;
		_playerStart.transform.rotation = playerRot;
		_playerTrack.transform.position = playerPos;
		_playerTrack.transform.rotation = playerRot;

		Vector3 npcPos = new Vector3((float)(curCommonData.begin_position_ai[0])/1000, (float)(curCommonData.begin_position_ai[1])/1000, (float)(curCommonData.begin_position_ai[2])/1000);
		Quaternion npcRot = Quaternion.Euler((float)(curCommonData.begin_position_ai[3])/1000, (float)(curCommonData.begin_position_ai[4])/1000, (float)(curCommonData.begin_position_ai[5])/1000);
		_npcStart.transform.position = npcPos;
		_npcStart.transform.rotation = npcRot;
		_npcTrack.transform.position = npcPos;
		_npcTrack.transform.rotation = npcRot;

	}

	public void HideLastObj()
	{
		// Reads the player's current duckweed index from the role controller. Duckweed and
		// barriers at that index or later are hidden, and earlier ones are left alone; with index
		// 2 and five islands, entries 2, 3 and 4 are hidden. The NPC side is untouched.
		int curIndex = SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex;
		for(int i = 0; i < _playerDuckweedList.Count; i ++) {
			if(i >= curIndex) {
				_playerDuckweedList[i].HideChildObj();
			}
		}

		for(int i = 0; i < _curPlayerUseBarrierList.Count; i ++) {
			if(i >= curIndex) {
				_curPlayerUseBarrierList[i].gameObject.SetActive(false);
			}
		}

	}
	/// <summary>
	/// 设置玩家所处岛屿的ID
	/// </summary>
	/// <param name="index"></param>
	public void SetIslandId(int index)
	{
		// Throws ArgumentOutOfRangeException when index falls outside the player's duckweed list.
		curIslandId = PlayerDuckWeekItemList[index].dailyPoolLevelObj.ID;
	}

	public void Dispose()
	{
		// Runs first so items still in use land in the pools, which the loops below then destroy.
		InitTurnData();

		Dictionary<String, List<SwimmingBarrierItem>>.Enumerator enumerator = _barrierItemDic.GetEnumerator();
		while(enumerator.MoveNext())
		{
			List<SwimmingBarrierItem> swimmingBarrierList = enumerator.Current.Value;
			for(int i = 0; i < swimmingBarrierList.Count; i ++) {
				MonoBehaviour.Destroy(swimmingBarrierList[i].gameObject);
			}

		}
		_barrierItemDic.Clear();


		for(int i = 0; i < _duckWeekPoolList.Count; i ++) {
			MonoBehaviour.Destroy(_duckWeekPoolList[i].gameObject);
		}
		_duckWeekPoolList.Clear();

		MonoBehaviour.Destroy(_playerTrack);
		MonoBehaviour.Destroy(_npcTrack);
		MonoBehaviour.Destroy(_npcStart);
		MonoBehaviour.Destroy(_playerStart);
		MonoBehaviour.Destroy(_sceneObj);
	}


	/// <summary>
	/// Deactivates every in-use barrier and duckweed item and moves it back to its pool, keeping
	/// the objects alive for the next ChangeTurn. It does nothing when the lists are empty.
	/// </summary>
	public void InitTurnData()
	{
		for(int i = 0; i < _curPlayerUseBarrierList.Count; i ++) {
			SwimmingBarrierItem swimmingBarrierItem = _curPlayerUseBarrierList[i];
			_barrierItemDic[swimmingBarrierItem.prefabName].Add(swimmingBarrierItem);
			swimmingBarrierItem.gameObject.SetActive(false); 
		}
		_curPlayerUseBarrierList.Clear();



		
		for (int i = 0; i < _curNpcUseBarrierList.Count; i++) 
		{
			SwimmingBarrierItem swimmingBarrierItem = _curNpcUseBarrierList[i];
			_barrierItemDic[swimmingBarrierItem.prefabName].Add(swimmingBarrierItem);
			swimmingBarrierItem.gameObject.SetActive(false);
		}
		_curNpcUseBarrierList.Clear();
		

		
		for (int i = 0; i < _playerDuckweedList.Count; i++)
		{
			SwimmingDuckWeekItem swimmingDuckItem = _playerDuckweedList[i];
			_duckWeekPoolList.Add(swimmingDuckItem);
			swimmingDuckItem.gameObject.SetActive(false);
		}
		_playerDuckweedList.Clear();


		
		for (int i = 0; i < _npcDuckweedList.Count; i++)
		{
			SwimmingDuckWeekItem swimmingDuckItem = _npcDuckweedList[i];
			_duckWeekPoolList.Add(swimmingDuckItem);
			swimmingDuckItem.gameObject.SetActive(false);
		}
		_npcDuckweedList.Clear();
	}
}
