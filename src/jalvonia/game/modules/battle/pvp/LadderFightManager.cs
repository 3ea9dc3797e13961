/*
 * Turns one ladder replay message into per-round animation data and hands hero data to the fight
 * as it plays. AnalyzeLadderFightData must run first: it resets the cursors, collects each side's
 * distinct heroes, and calls AnalyzeSeqData for each battle sequence. AnalyzeSeqData rewrites
 * every hero uid in the message into a slot index and sorts skill steps into ally and enemy lists.
 * StartLadderFight then resets the sequence cursor and opens the loading panel, and during the
 * fight the Get*PvpData methods advance a cursor for each side. IsInversion swaps which recorded
 * side every paired accessor reports as the attacker.
 */
using System;using game.common;
using System.Collections.Generic;
using game.data;
using game.modules.battle;
using AssemblyCSharp;
using jalvonia.game.common.ui;
using game.CsvObj;

namespace jalvonia.game.modules.battle.pvp{
	public class LadderFightManager
	{

		/// <summary>
		/// Created lazily on the first Instance access and shared by all callers afterwards.
		/// </summary>
		private static LadderFightManager _instance;
		/// <summary>
		/// When true, each paired accessor below swaps atk/def and mt1/mt2 data, so the fight is
		/// shown from the defender's side without changing what is stored.
		/// </summary>
		public bool IsInversion;
		bool _isWin;
		MsgPb.LadderReplay _ladderReplay;
		/// <summary>
		/// Index into bt_seqs read by AttackHeroMation and DefenceHeroMation; StartLadderFight sets
		/// it to 0.
		/// </summary>
		public int CurAttackOrder;
		/// <summary>
		/// Raw cursors into atk_hero_list and def_hero_list; AnalyzeLadderFightData sets both to
		/// -1, so the first Get call reads index 0.
		/// </summary>
		int _curAttack,_curDefence;
		/// <summary>
		/// Sum of damage to slots 6 and up for the sequence most recently analyzed; it restarts at
		/// the top of each AnalyzeSeqData call.
		/// </summary>
		int _enemyInjureHp;
		/// <summary>
		/// Nested by battle sequence, then round (BtOneSeq), then two lists (index 0 ally, index 1
		/// enemy), then one FlowData per skill cast.
		/// </summary>
		List<List<List<List<FlowData>>>> _flowDataList_list = new List<List<List<List<FlowData>>>> ();
		/// <summary>
		/// Every skill id cast in the replay, duplicates included, plus the held skill of each hold
		/// step.
		/// </summary>
		List<int> _skillIdList = new List<int>();
		/// <summary>
		/// The dictionaries only stop the same heroid from being added twice to the matching list,
		/// so each list keeps heroes in order of first appearance.
		/// </summary>
		Dictionary<int,bool> _attackHeroPvpDic = new Dictionary<int, bool> ();
		List<MsgPb.heropvp> _attackHeroPvpList = new List<MsgPb.heropvp>();
		Dictionary<int,bool> _defenceHeroPvpDic = new Dictionary<int, bool> ();
		List<MsgPb.heropvp> _defenceHeroPvpList = new List<MsgPb.heropvp>();
		public static LadderFightManager Instance {
			get{
				if( _instance == null ){
					_instance = new LadderFightManager ();
				}
				return _instance;
			}
		}

		public List<List<List<List<FlowData>>>> FlowDataList_list {
			get {
				return _flowDataList_list;
			}
		}

		/// <summary>
		/// Example: the attacker won, so _isWin is true; with IsInversion true this returns false,
		/// the result seen from the defender's side.
		/// </summary>
		public bool IsWin(){
			return IsInversion?!_isWin:_isWin;
		}
		public List<int> SkillIdList {
			get {
				return _skillIdList;
			}
		}


		public MsgPb.LadderReplay LadderReplay {
			get {
				return _ladderReplay;
			}
		}
		/// <summary>
		/// Throws if CurAttackOrder is outside bt_seqs; with inversion, mt2 is treated as the
		/// attacker.
		/// </summary>
		public MsgPb.heromation AttackHeroMation {
			get {
				if( IsInversion ) {
					return _ladderReplay.bt_seqs[ CurAttackOrder ].mt2;
				}else {
					return _ladderReplay.bt_seqs[ CurAttackOrder ].mt1;
				}
			}
		}
		public MsgPb.heromation DefenceHeroMation {
			get {
				if( IsInversion ) {
					return _ladderReplay.bt_seqs[ CurAttackOrder ].mt1;
				}else {
					return _ladderReplay.bt_seqs[ CurAttackOrder ].mt2;
				}
			}
		}
		/// <summary>
		/// Reads and writes go to the raw cursor of whichever side is shown as attacker, so setting
		/// this while IsInversion is true moves _curDefence.
		/// </summary>
		public int CurAttackIndex {
			get {
				return IsInversion?_curDefence:_curAttack;
			}
			set {
				if( IsInversion ) {
					_curDefence = value;
				}else {
					_curAttack = value;
				}
			}
		}
		public int CurDefenceIndex {
			get {
				return IsInversion?_curAttack:_curDefence;
			}
			set {
				if( IsInversion ) {
					_curAttack = value;
				}else {
					_curDefence = value;
				}
			}
		}

		public List<uint> Atk_hero_list {
			get {
				return IsInversion?_ladderReplay.def_hero_list:_ladderReplay.atk_hero_list;
			}
		}
		public List<uint> Def_hero_list {
			get {
				return IsInversion?_ladderReplay.atk_hero_list:_ladderReplay.def_hero_list;
			}
		}
		public List<MsgPb.heropvp> AttackHeroPvpList {
			get {
				return IsInversion?_defenceHeroPvpList:_attackHeroPvpList;
			}
		}
		public List<MsgPb.heropvp> DefenceHeroPvpList {
			get {
				return IsInversion?_attackHeroPvpList:_defenceHeroPvpList;
			}
		}


		/// <summary>
		/// Unlike most accessors, WinName and LoseName ignore IsInversion and only compare the
		/// winner id with atk_id.
		/// </summary>
		public string WinName{
			get{
				return _ladderReplay.succ_user_id==_ladderReplay.atk_id?_ladderReplay.atk_name:_ladderReplay.def_name;
			}
		}

		public string LoseName{
			get{
				return _ladderReplay.succ_user_id==_ladderReplay.atk_id?_ladderReplay.def_name:_ladderReplay.atk_name;
			}
		}
		public ulong AtkUserId{
			get{
				return IsInversion?_ladderReplay.def_id:_ladderReplay.atk_id;
			}
		}

		///解析战斗数据
		public void AnalyzeLadderFightData( MsgPb.LadderReplay ladderReplay ){
			// The -1 start pairs with the pre-increment in GetAttackPvpData and GetDefencePvpData.
			_curAttack = -1;
			_curDefence = -1;
			_ladderReplay = ladderReplay;
			_skillIdList.Clear();
			// Win is recorded from the attacker's side; IsWin applies the inversion when read.
			_isWin = ladderReplay.succ_user_id==ladderReplay.atk_id?true:false;
			_attackHeroPvpDic.Clear();
			_attackHeroPvpList.Clear();
			_defenceHeroPvpDic.Clear();
			_defenceHeroPvpList.Clear();
			_flowDataList_list.Clear();
			for( int i = 0;i < ladderReplay.bt_seqs.Count;i ++ ){
				var item = ladderReplay.bt_seqs[i];
				// Only the first pvp_data entry on each side is collected; a sequence whose
				// pvp_data is empty throws here.
				if( !_attackHeroPvpDic.ContainsKey( item.mt1.pvp_data[0].heroid ) ){
					_attackHeroPvpDic.Add( item.mt1.pvp_data[0].heroid , true );
					_attackHeroPvpList.Add( item.mt1.pvp_data[0] );
				}
				if( !_defenceHeroPvpDic.ContainsKey( item.mt2.pvp_data[0].heroid ) ){
					_defenceHeroPvpDic.Add( item.mt2.pvp_data[0].heroid , true );
					_defenceHeroPvpList.Add( item.mt2.pvp_data[0] );
				}	
				// Skill ids from all sequences go into one shared list, and this call also
				// rewrites the uids inside item in place.
				_flowDataList_list.Add( AnalyzeSeqData( item , _skillIdList ) );
			}
		}


		///开始竞技场的战斗
		public void StartLadderFight( EBattleType type ){			
			// Playback starts at the first battle sequence; the hero cursors stay where
			// AnalyzeLadderFightData left them.
			CurAttackOrder = 0;
			BattleManager.Instance.BattleType = type;
			//负责正式战斗的开始
			BattleLadderLoadingViewModel data = new BattleLadderLoadingViewModel ();
			// Level data is looked up by a fixed id and passed to the loading panel.
			data.levelObj = StaticData.GetData<CustomeLevelObj> (6000001);
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.ladderLoading, data);
		}



		/// <summary>
		/// Pre-increments the shown attacker's cursor, so repeated calls walk Atk_hero_list from
		/// index 0. Returns null if no collected hero matches the id, and throws once the list runs
		/// out.
		/// </summary>
		public MsgPb.heropvp GetAttackPvpData(){
			//友方对战即将开始  下标后移
			CurAttackIndex++;
			//取得英雄的ID
			MsgPb.heropvp heroPvpInfo = null;
			uint heroId = Atk_hero_list[CurAttackIndex];
			foreach( var item in AttackHeroPvpList ){ 
				if( item.heroid == heroId ){
					heroPvpInfo = item;
					break;
				}
			}
			return heroPvpInfo;
		}

		/// <summary>
		/// 根据攻击影NPC头像 获得数据  
		/// </summary>
		/// <returns>The attack pvp data by hero identifier.</returns>
		/// <param name="heroid">Heroid.</param>
		public MsgPb.heropvp GetAttackPvpDataByHeroId(int heroid){
			//取得英雄的ID
			MsgPb.heropvp heroPvpInfo = null;
			// Linear scan of the shown attacker's heroes; returns null when no heroid matches.
			foreach( var item in AttackHeroPvpList ){ 
				if( item.heroid == heroid ){
					heroPvpInfo = item;
					break;
				}
			}
			return heroPvpInfo;
		}


		/// <summary>
		/// 根据防御英雄头像 获得数据  
		/// </summary>
		/// <returns>The defence pvp datab y hero identifier.</returns>
		/// <param name="heroid">Heroid.</param>
		public MsgPb.heropvp GetDefencePvpDatabyHeroId(int heroid){
			//取得英雄的ID
			MsgPb.heropvp heroPvpInfo = null;
			// This reads the defence list with IsInversion applied, like GetDefencePvpData.
			foreach( var item in DefenceHeroPvpList ){
				if( item.heroid == heroid ){
					heroPvpInfo = item;
					break;
				}
			}
			return heroPvpInfo;
		}


		/// <summary>
		/// Same walk as GetAttackPvpData, over Def_hero_list with the shown defender's cursor; the
		/// two cursors advance independently.
		/// </summary>
		public MsgPb.heropvp GetDefencePvpData(){
			CurDefenceIndex++;
			//取得英雄的ID
			MsgPb.heropvp heroPvpInfo = null;
			uint heroId = Def_hero_list[CurDefenceIndex];
			foreach( var item in DefenceHeroPvpList ){ 
				if( item.heroid == heroId ){
					heroPvpInfo = item;
					break;
				}
			}
			return heroPvpInfo;
		}


		/// <summary>
		/// 解析具体技能对战数据
		/// </summary>
		/// <param name="autoBtSeq">Auto bt sequence.</param>
		/// <param name="skillIdList">Skill identifier list.</param>
		List<List<List<FlowData>>> AnalyzeSeqData(MsgPb.AutoBtSeq autoBtSeq, List<int> skillIdList){
			// The total restarts on every call, so after AnalyzeLadderFightData it holds only the
			// last sequence's sum.
			_enemyInjureHp = 0;
			List<List<List<FlowData>>> res = new List<List<List<FlowData>>>();

			int len1 = autoBtSeq.seqs.Count;
			for(int i=0;i<len1;i++ ){
				// Each round gets both lists even when one side casts nothing, so indexes 0 and 1
				// always exist.
				List<List<FlowData>> temp = new List<List<FlowData>>();
				temp.Add(new List<FlowData> ());
				temp.Add(new List<FlowData> ());
				MsgPb.BtOneSeq item1 = autoBtSeq.seqs[i];
				int len = item1.seqs.Count;
				for (int j = 0; j < len; j++) {
					MsgPb.BtHalfSeq item = item1.seqs [j];

					int len9 = item.buff_effect.Count;
					int i9;
					MsgPb.bufect bufect;

					for (i9 = 0; i9 < len9; i9++) {
						bufect = item.buff_effect [i9];
						// Rewrites the target uid into a slot index; each id field below is mapped
						// the same way before the skill data is stored, so afterwards the replay
						// holds slot indices rather than uids.
						bufect.targetid = getSourceByHeroUid (autoBtSeq, bufect.targetid);
					}

					int l;
					int j2;
					l = item.bufdel.Count;
					MsgPb.buffdel bufdelItem;
					for (j2 = 0; j2 < l; j2++) {
						bufdelItem = item.bufdel [j2];
						if( getSourceByHeroUid( autoBtSeq , bufdelItem.targetid ) != 1 && getSourceByHeroUid( autoBtSeq , bufdelItem.targetid ) != 7 ){
							SuperDebug.LogError( "有个小错误需要修正" );
						}
						bufdelItem.targetid = getSourceByHeroUid (autoBtSeq, bufdelItem.targetid);
					}

					int len5 = item.buff_add.Count;
					int i5;
					MsgPb.buffadd bufadd;
					for (i5 = 0; i5 < len5; i5++) {
						bufadd = item.buff_add [i5];
						bufadd.targetid = getSourceByHeroUid (autoBtSeq, bufadd.targetid);
					}

					int len3 = item.gene_anger.Count;
					int i3;
					MsgPb.anger_gene anger_geneAnger;
					for (i3 = 0; i3 < len3; i3++) {
						anger_geneAnger = item.gene_anger [i3];
						anger_geneAnger.targetid = getSourceByHeroUid (autoBtSeq, anger_geneAnger.targetid);
					}
					int len4 = item.relivelist.Count;
					for (int i4 = 0; i4 < len4; i4++) {
						item.relivelist [i4] = getSourceByHeroUid (autoBtSeq, item.relivelist [i4]);
					}

					int len2 = item.relives.Count;
					int i2;
					MsgPb.relive_effect relive_effectRelive;
					for (i2 = 0; i2 < len2; i2++) {
						relive_effectRelive = item.relives [i2];
						relive_effectRelive.targetid = getSourceByHeroUid (autoBtSeq, relive_effectRelive.targetid);
					}

					int len6 = item.smskillobjs.Count;
					for (int i6 = 0; i6 < len6; i6++) {
						item.smskillobjs [i6] = getSourceByHeroUid (autoBtSeq, item.smskillobjs [i6]);
					}

					int len7 = item.bskillobjs.Count;
					for (int i7 = 0; i7 < len7; i7++) {
						item.bskillobjs [i7] = getSourceByHeroUid (autoBtSeq, item.bskillobjs [i7]);
					}

						//动画标志位
					bool isAlly = false;
					if (autoBtSeq.first_atk_pos == 0) {
						if (item.userid == autoBtSeq.mt1.userid) {
							isAlly = true;
						}
					} else {
						if(item.userid == autoBtSeq.mt2.userid ){
							isAlly = true;
						}
					}
					// 统计技能信息  技能开始用是哪些
					int klen = item.skills.Count;
					for (int k = 0; k < klen; k++) {
						MsgPb.SkillSeq skillSeq = item.skills [k];
						skillIdList.Add( skillSeq.skill );
						if( skillSeq.is_hold ){//被冰冻
							SuperDebug.Log( "skillSeq.is_hold" );
							SuperDebug.Log( "from "+skillSeq.from+" targetid "+skillSeq.efs[0].targetid );
							// efs[0] is read before the empty-efs check further down, so a hold
							// step with no effects throws here.
							if( skillSeq.from == skillSeq.efs[0].targetid ){
								SuperDebug.LogError( "hold自己人了 skill : "+skillSeq.skill+" holdskill : "+skillSeq.holdskill );
							}
							skillIdList.Add( skillSeq.holdskill );
						}

						// from is mapped only after the hold check above, which compares raw uids.
						skillSeq.from = getSourceByHeroUid (autoBtSeq, skillSeq.from);
						int k_len = skillSeq.efs.Count;
						if( k_len <= 0 ){SuperDebug.LogError( "没有受伤角色是不对的  "+skillSeq.skill );}
						for (int k_i = 0; k_i < k_len; k_i++) {
							var ef = skillSeq.efs [k_i];

							ef.targetid = getSourceByHeroUid (autoBtSeq, ef.targetid);

							int f_len = ef.abdmg.Count;
							for( int f_i= 0;f_i < f_len;f_i ++ ){

								ef.abdmg[f_i].targetid = getSourceByHeroUid( autoBtSeq , ef.abdmg[f_i].targetid );

							}

							//我方伤怪物的血量
							if( ef.targetid >= 6 ){
								_enemyInjureHp += ef.hp_dec;
							}
						}
						{
							int slen = skillSeq.buf_pre.Count;
							int si;
							MsgPb.buffadd seqBufPre;
							for( si = 0 ; si < slen ; si++ ){
								seqBufPre = skillSeq.buf_pre[ si ];
								seqBufPre.targetid = getSourceByHeroUid( autoBtSeq , seqBufPre.targetid );
							}
						}
						{
							int slen = skillSeq.buf_back.Count;
							int si;
							MsgPb.buffadd seqBackPre;
							for( si = 0 ; si < slen ; si++ ){
								seqBackPre = skillSeq.buf_back[ si ];
								seqBackPre.targetid = getSourceByHeroUid( autoBtSeq , seqBackPre.targetid );
							}
						}
						{
							int slen = skillSeq.eft_pre.Count;
							int si;
							MsgPb.bufect seqPerfectPre;
							for( si = 0 ; si < slen ; si++ ){
								seqPerfectPre = skillSeq.eft_pre[ si ];
								seqPerfectPre.targetid = getSourceByHeroUid( autoBtSeq , seqPerfectPre.targetid );
								//我方伤怪物的血量
								if( seqPerfectPre.targetid >= 6 && seqPerfectPre.value_type == 3 ) {
									_enemyInjureHp += seqPerfectPre.value;
								}
							}
						}
						{
							int slen = skillSeq.eft_back.Count;
							int si;
							MsgPb.bufect seqPerfectBack;
							for( si = 0 ; si < slen ; si++ ){
								seqPerfectBack = skillSeq.eft_back[ si ];
								seqPerfectBack.targetid = getSourceByHeroUid( autoBtSeq , seqPerfectBack.targetid );
								//我方伤怪物的血量
								if( seqPerfectBack.targetid >= 6 && seqPerfectBack.value_type == 3 ) {
									_enemyInjureHp += seqPerfectBack.value;
								}
							}
						}
						{
							int slen = skillSeq.bufdel_pre.Count;
							int si;
							MsgPb.buffdel seqBuffdel;
							for( si = 0 ; si < slen ; si++ ){
								seqBuffdel = skillSeq.bufdel_pre[ si ];
								seqBuffdel.targetid = getSourceByHeroUid( autoBtSeq , seqBuffdel.targetid );
							}
						}
						{
							int slen = skillSeq.bufdel_back.Count;
							int si;
							MsgPb.buffdel bufdelBack;
							for( si = 0 ; si < slen ; si++ ){
								bufdelBack = skillSeq.bufdel_back[ si ];
								bufdelBack.targetid = getSourceByHeroUid( autoBtSeq , bufdelBack.targetid );
							}
						}
						{
							int slen = skillSeq.kill_gene_anger.Count;
							int si;
							MsgPb.anger_gene seqAngerGene;
							for( si = 0 ; si < slen ; si++ ){
								seqAngerGene = skillSeq.kill_gene_anger[ si ];
								seqAngerGene.targetid = getSourceByHeroUid( autoBtSeq , seqAngerGene.targetid );
							}
						}

						int lllenS = skillSeq.relivelist.Count;

						for( int lll=0;lll<lllenS;lll++ ){
							skillSeq.relivelist[lll] = getSourceByHeroUid( autoBtSeq , skillSeq.relivelist[lll] );
						}

						// Built after every id in skillSeq has been remapped, so the FlowData sees
						// slot indices.
						FlowData onceflowdata = new FlowData();
						onceflowdata.setPvpFlowData( skillSeq );//保存一回合数据
						if (isAlly) {
							temp[0].Add(onceflowdata);
						} else {
							temp[1].Add(onceflowdata);
						}
					}
				}
				res.Add(temp);
			}
			SuperDebug.Log("解析数据完成");
			return res;
		}


		///用序号取得实际位置
		int getSourceByHeroUid(MsgPb.AutoBtSeq autoBtSeq ,int uid ){
			// mt1 positions map to pos-1 and mt2 positions to pos+5, so mt1 pos 1 gives 0 and mt2
			// pos 1 gives 6. mt1 is searched first.
			int len = autoBtSeq.mt1.pvp_data.Count;
			for (int i = 0; i < len; i++) {
				if( autoBtSeq.mt1.pvp_data[i].uid == uid ){//便利方式去查找
					return autoBtSeq.mt1.pvp_data[i].pos-1;
				}
			}

			int len2 = autoBtSeq.mt2.pvp_data.Count;
			for (int i = 0; i < len2; i++) {
				if( autoBtSeq.mt2.pvp_data[i].uid == uid ){//便利方式去查找
					return autoBtSeq.mt2.pvp_data[i].pos+5;
				}
			}

			// An unknown uid gives -1, which is below 6 and so never adds to the damage total.
			return -1;
		}



	}
}
