/*
 * Drives speech bubbles over five arena figures. Each frame, Update calls TipCrtl; when CanShowTip
 * is set and no bubble round is running, it counts down _curDelayShowTime and then starts the
 * ShowCommonTip coroutine. That coroutine shows either a celebration round or one common bubble,
 * blocks further rounds for the wait time, then hides everything. Before tips are enabled, callers
 * set ShowItemArr (indexed 0–4), GradeID and IsAtCurGrade. ResetTime restarts the countdown.
 * _tipIndexList and _lastTipList rotate bubble indices so the same common bubble is not shown
 * twice in a row.
 */
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.publicTools;
using game.common;
using Assets.Scripts.game.common.ui;
using game.modules.arena;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using utils;

namespace Assets.Scripts.game.modules.Arena.Main{
	public class UIAreanTipController : MonoBehaviour {
		/// <summary>
		/// Initial countdown that ResetTime applies before the first round.
		/// </summary>
		private const float _delayShowTipTime = 5f;
		/// <summary>
		/// Countdown left after a celebration round; at 0 the next round starts as soon as
		/// switching is allowed again.
		/// </summary>
		private const float _delaySpacialWaitTime = 0f;
		private const float _commonWaitTime = 5f;
		private const float _spacialWaitTime = 4f;

		private float _curDelayShowTime = 0f;

		/// <summary>
		/// False while the coroutine waits, so TipCrtl starts no overlapping round.
		/// </summary>
		private bool _canSwitchTips = true;
		private bool _canShowTips = false;
		private int _gradeId = -1;
		private AreaItem[] _showItemArr;
		/// <summary>
		/// Holds the index of the bubble shown last; that index stays out of _tipIndexList so the
		/// next common pick differs.
		/// </summary>
		private List<int> _lastTipList = new List<int>();
		private List<UIAreanTipItem> tipsList = new List<UIAreanTipItem>();
		/// <summary>
		/// Pool of bubble indices, matching the children UIArenaBubblePrefab_0 to _4 found in
		/// Awake.
		/// </summary>
		private List<int> _tipIndexList = new List<int>(){0,1,2,3,4};
		private int[] _celebrateRate;
		private int _totalcelcbrateRate;
		private int _playerRank;
		private bool _isAtCurGrade = false;


		private List<PvpRankingTitleObj> _rankingTitleObjs;

		private IEnumerator _enumerator = null;	

		public bool CanShowTip{
			set{
				_canShowTips = value;
			}
			get{
				return _canShowTips;
			}
		}

		public int GradeID{set{
				_gradeId = value;
			}
		}
			
		public AreaItem[] ShowItemArr{
			set{
				_showItemArr = value;
			}
		}	

		public int PlayRank{
			set{
				_playerRank = value;
			}
			get{
				return _playerRank;
			}
		}
		public bool IsAtCurGrade{
			set{
				_isAtCurGrade = value;
			}
		}

		void Awake () 
		{
			for(int i = 0; i < _tipIndexList.Count ; i++){
				// A tip component is added at runtime to each bubble child, and each bubble starts
				// hidden.
				tipsList.Add(PublicTools.FindChild(gameObject, "UIArenaBubblePrefab_"+i).AddComponent<UIAreanTipItem>());
				tipsList[i].gameObject.SetActive(false);
			}

			_celebrateRate = StaticData.GetData<CommonObj> (1).pvp_celebrate_rate;
			_rankingTitleObjs = StaticData.GetList<PvpRankingTitleObj> ();
		}

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			TipCrtl ();
		}

		void OnDisable()
		{
			if(_enumerator!=null)
			{
				StartCoroutineManager.Stop(_enumerator);
				_enumerator = null;
			}
		}

		void OnDestroy(){
			tipsList = null;
		}

		private void TipCrtl(){
			if( _canShowTips){
				if(_canSwitchTips){
					if(_curDelayShowTime > 0){
						_curDelayShowTime -= Time.deltaTime;
					}else{
						// The enumerator is kept so OnDisable can stop it; if it is stopped
						// mid-wait, _canSwitchTips stays false until ResetTime sets it back.
						_enumerator = ShowCommonTip ();
						StartCoroutineManager.Start (_enumerator);
					}
				}
			}
		}

		//显示普通的两个tip
		private IEnumerator ShowCommonTip(){
			HideAllTipObj ();
			float waitTime = 0f;
			// The celebration plays only when the grade key exists, the player is at this grade
			// and the stored value is 0; writing 1 makes it play once per grade key.
			if(LocalAccountServerData.HasKey(_gradeId.ToString()) && _isAtCurGrade){
				int value = LocalAccountServerData.GetInt (_gradeId.ToString ());
				if(value == 0){
					LocalAccountServerData.SetInt (_gradeId.ToString (), 1);
					RandomspecialTip ();
					waitTime = _spacialWaitTime;
				}else{
					RandomCommonTip ();
					waitTime = _commonWaitTime;
				}
			}else{
				RandomCommonTip ();
				waitTime = _commonWaitTime;
			}

			_canSwitchTips = false;
			yield return Yielders.WaitForSeconds(waitTime);
			_canSwitchTips = true;

			HideAllTipObj ();
		}

		//随机显示普通气泡，一共两个
		private void RandomCommonTip(){
			int tempIdex;
			int tempValue;
			// The first call seeds the history by moving one random index out of the pool without
			// showing it.
			if(_lastTipList.Count == 0){
				tempIdex = Random.Range(0,_tipIndexList.Count);
				tempValue = _tipIndexList[tempIdex];
				_lastTipList.Add(tempValue); 
				_tipIndexList.RemoveAt(tempIdex);
			}

			int randomIndex = Random.Range(0,_tipIndexList.Count);
			int randomValue = _tipIndexList[randomIndex];
			// An item whose icon is 0 gets the generic localized line instead of its own pvpsign.
			if(_showItemArr[randomValue].icon == 0){
				tipsList[randomValue].SetContent(TextCsv.Load("UI_pvp_autograph"));
			}else{	
				tipsList[randomValue].SetContent(_showItemArr[randomValue].pvpsign);
			}
			tipsList[randomValue].gameObject.SetActive(true);
			// Trace: pool [0,1,3,4], last [2], pick 3. The pool becomes [0,1,4] and then
			// [0,1,4,2], and last becomes [3]. Bubble 3 is out of the next draw.
			_tipIndexList.RemoveAt (randomIndex);
			_tipIndexList.Add (_lastTipList [0]);
			_lastTipList.Add (randomValue);
			_lastTipList.RemoveAt (0);
		}

		//随机显示一个高亮的bubble
		private void RandomspecialTip(){
			int specialNum = RandomNumByRateArr (_celebrateRate);
			// The weighted pick sets how many bubbles celebrate: index 0 shows 4, index 2 shows 2.
			RandomShowTipByNum(4 - specialNum);
		}

		public void HideAllTipObj(){
			if(null == tipsList){
				return;
			}

			for(int i = 0; i < tipsList.Count; i++){
				tipsList[i].gameObject.SetActive(false);
			}

			if(_lastTipList.Count > 0){
				int lastIndex = _lastTipList [0];
				tipsList[lastIndex].gameObject.SetActive(false);
			}
		}

		//随机显示TipItem num为随机显示的tip个数
		private void RandomShowTipByNum(int num){
			// Returns the last-shown index to the pool and clears the history, so the next common
			// round reseeds.
			if(_lastTipList.Count > 0){
				_tipIndexList.Add (_lastTipList [0]);
				_lastTipList.Clear ();
			}

			// Bubble 2 is never a candidate for celebration text.
			int[] copyIndexArr = new int[]{0,1,3,4};

			int[] result = new int[num];
			int testLenth = 4;
			// Partial Fisher–Yates: each pick moves the last remaining candidate into the chosen
			// slot and shrinks the range, so no index repeats.
			for(int j = 0 ; j < num ; j++){
				int index = Random.Range (0, testLenth);  
				result[j] = copyIndexArr[index];  
				copyIndexArr[index] = copyIndexArr[testLenth-1];  
				testLenth--;  
			}

			for(int i = 0; i < result.Length;i++){
				tipsList[result[i]].gameObject.SetActive(true);
				int rank = _showItemArr[result[i]].rank;
				tipsList[result[i]].SetContent(GetGradeTipText(rank));
			}
			_curDelayShowTime = _delaySpacialWaitTime;
		}

		private string GetGradeTipText(int rank){
			int tipID = 0;
			for(int i = 0; i < _rankingTitleObjs.Count; i++){
				// Uses the first title row, in list order, whose ranking_title is at least rank;
				// ranks of 0 or below get no text.
				if(rank > 0 && rank <= _rankingTitleObjs[i].ranking_title){
					tipID = _rankingTitleObjs[i].rank_celebrate;
					break;
				}
			}
			if(tipID > 0){
				PvpRankingSentenceObj pvpRankData = StaticData.GetData<PvpRankingSentenceObj> (tipID);
				int[] rateArr = pvpRankData.celebrate_rate;
				int num = RandomNumByRateArr(rateArr);
				return TextCsv.Load(pvpRankData.celebrate_test[num]);
			}
			return string.Empty;
		}

		////通过权重随机得到num
		private int RandomNumByRateArr(int[] rateArr){
			int weightTotal = 0;
			for(int i = 0; i < rateArr.Length; i++){
				weightTotal += rateArr[i];
			}

			int randomIndex = Random.Range (0, weightTotal);
			int tempWeight = 0;
			for(int i = 0; i < rateArr.Length; i++){
				tempWeight += rateArr[i];
				if(randomIndex < tempWeight){
					return i;
				}

			}
			return -1;
		}

		//主界面打开的时候重置时间
		public void ResetTime(){
			// Starts with the 5 s delay, but drops it to 0 when the grade's stored flag is still 0
			// so the celebration appears at once; switching is re-enabled either way.
			_curDelayShowTime = _delayShowTipTime;
			if(LocalAccountServerData.HasKey(_gradeId.ToString())){
				int value = LocalAccountServerData.GetInt (_gradeId.ToString ());
				if(value == 0){
					_curDelayShowTime = 0;
				}
			}
			_canSwitchTips = true;
		}
	}
}
