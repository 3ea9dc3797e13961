/*
 * Keeps one shared registry of the roles in the current battle, keyed by a slot number: 0-5 is the
 * player's side and 6 and up is the opposing side. Each setup method stores roles in a combined
 * table, an own-side table and up to three enemy wave tables, and writes the slot into each role's
 * source field. Except for the two ladder setters, every setup method first empties all tables
 * with ClearData. The enemy table is filled only by ChangeMonsterData, which SetPvtRoleData calls
 * for each enemy. Lookups and the team accessors then read these same dictionaries.
 */
using System.Collections.Generic;
using game.data;
using jalvonia.game.common.manager;
using game.common;
using game.modules.battle.pvp.data;
using game.modules.battle;
using game.modules.team;
using game.modules.WorldBoss;
using MsgPb;
using game.CsvObj;

namespace AssemblyCSharp
{
	public class BattleRoleDataManager
	{
        /// <summary>
        /// Every placed role from both sides, keyed by slot; getRoleData reads only this table.
        /// Enemies set up by the PvP and PvE paths go to the wave tables and are not added here.
        /// </summary>
        private Dictionary<int, BaseRoleData> _roleDataDic;
		
		/// <summary>
		/// The three wave tables all use slots 6 and up. Because each wave starts again at slot 6,
		/// the waves are kept in separate tables instead of one.
		/// </summary>
		private Dictionary<int, BaseRoleData> _roleMave1;//玩家出战的第一批怪物,自己方
		
		private Dictionary<int, BaseRoleData> _roleMave2;//玩家出战的第二批怪物,自己方
		
		private Dictionary<int, BaseRoleData> _roleMave3;//玩家出战的第三批怪物,自己方
		
		private Dictionary<int, BaseRoleData> _myRoleDataDic;//玩家自己的英雄
		
		private Dictionary<int, BaseRoleData> _enemyRoleDataDic;//玩家出战的所有怪物,对方都知道.拿我自己方做参照.

        private static BattleRoleDataManager _Instance;

		
        /// <summary>
        /// Private, so the only instance is the one created through Instance.
        /// </summary>
        private BattleRoleDataManager()
		{
			_roleDataDic = new Dictionary<int, BaseRoleData>();
			
			_myRoleDataDic = new Dictionary<int, BaseRoleData>();
			
			_enemyRoleDataDic = new Dictionary<int, BaseRoleData>();

            _roleMave1 = new Dictionary<int, BaseRoleData>();
			
			_roleMave2 = new Dictionary<int, BaseRoleData>();
			
			_roleMave3 = new Dictionary<int, BaseRoleData>();
		}

		/// <summary>
		/// Empties all six tables. The role objects stay where they are, so a caller that still
		/// holds one of the dictionaries sees it empty.
		/// </summary>
		public void ClearData()
		{
			_roleDataDic.Clear();

            _myRoleDataDic.Clear();

			_enemyRoleDataDic.Clear();

			_roleMave1.Clear();

			_roleMave2.Clear();

			_roleMave3.Clear();

		}
		
		/// <summary>
		/// Own PvP records map pos to slot pos - 1, so pos 1 gives slot 0. Enemy records map to pos
		/// + 5, so pos 1 gives slot 6. Enemies are stored only in wave 1, not in the combined
		/// table.
		/// </summary>
		public void setPVPRoleData(heromation friend,heromation enemy)
		{
			ClearData();
			
			int friendCount = friend.pvp_data.Count;

            for (int i = 0; i < friendCount; ++i)
			{
				heropvp _pvpData = friend.pvp_data[i];

                PvpHeroData heroData = new PvpHeroData(_pvpData);

                heroData.source = _pvpData.pos - 1;
				
				SuperDebug.Log("killsoon " + heroData.source);
				
				_roleDataDic[heroData.source] = heroData;

                _myRoleDataDic[heroData.source] = heroData;
			}
			
			
			int enemyCount = enemy.pvp_data.Count;

            for (int i = 0; i < enemyCount; ++i)
			{
				heropvp _pvpData = enemy.pvp_data[i];
				// A heroid found in the hero config is built as a hero; any other id is built as a
				// monster.
				bool ishero = StaticData.IsIDExists<HeroObj>(_pvpData.heroid);
				if (ishero)
				{
					PvpHeroData heroData = new PvpHeroData(_pvpData);
					heroData.source = _pvpData.pos + 5;
					_roleMave1[heroData.source] = heroData;
				}
				else
				{
					PvpMonsterData heroData = new PvpMonsterData(_pvpData);
					heroData.source = _pvpData.pos + 5;
					_roleMave1[heroData.source] = heroData;
					// For boss battles, the boss's total hp comes from the monster config
					// (Treasure) or from WorldBossManager (WorldBoss). The damage value is the
					// record's hp minus that total.
					if (BattleManager.Instance.BattleType == EBattleType.Treasure)
					{
						heroData.arenaBossTotalHp = heroData.monsterObj.hp;
						heroData.arenaBossDamageHp = _pvpData.hp - heroData.monsterObj.hp;
					}
					else if (BattleManager.Instance.BattleType == EBattleType.WorldBoss)
					{
						heroData.arenaBossTotalHp = WorldBossManager.Instance.BossMaxHP;
						heroData.arenaBossDamageHp = _pvpData.hp - WorldBossManager.Instance.BossMaxHP;
					}
				}
			}
		}

        /// <summary>
        /// 为天梯的攻击方设置数据.
        /// </summary>
        /// <param name="attackHeropvp"></param>
        public void SetLadderAttackRoleData(heropvp attackHeropvp)
        {
            bool ishero = StaticData.IsIDExists<HeroObj>(attackHeropvp.heroid);
            if (ishero)
            {
                PvpHeroData heroData = new PvpHeroData(attackHeropvp);
                heroData.source = attackHeropvp.pos - 1; 
                _roleDataDic[heroData.source] = heroData;

                _myRoleDataDic[heroData.source] = heroData;
            }
            else
            {
                PvpMonsterData heroData = new PvpMonsterData(attackHeropvp);
                heroData.source = attackHeropvp.pos - 1;
                _roleDataDic[heroData.source] = heroData;

                _myRoleDataDic[heroData.source] = heroData;
            }
        }

        /// <summary>
        /// 为天梯的防守方设置数据.
        /// </summary>
        /// <param name="defenceHeropvp"></param>
        public void SetLadderDefenceRoleData(heropvp defenceHeropvp)
        {
            bool ishero = StaticData.IsIDExists<HeroObj>(defenceHeropvp.heroid);
            if (ishero)
            {
                PvpHeroData heroData = new PvpHeroData(defenceHeropvp);
                heroData.source = defenceHeropvp.pos + 5;
                _roleDataDic[heroData.source] = heroData;
                _roleMave1[heroData.source] = heroData;
            }
            else
            {
                PvpMonsterData heroData = new PvpMonsterData(defenceHeropvp);
                heroData.source = defenceHeropvp.pos + 5;
                _roleDataDic[heroData.source] = heroData;
                _roleMave1[heroData.source] = heroData;
            }
        }
		
		/// <summary>
		/// Own heroes come from the lineup by position 1-6, which maps to slots 0-5; empty
		/// positions are skipped. Each wave then comes from the level config.
		/// </summary>
		public void setPVERoleData(CustomeLevelObj levelObj)
		{			
			ClearData();
			
			//我方数据 0 1 2 3 4 5
			for(int i = 0;i < 6;i++)
			{
				HeroData heroData = EmbattleDataManager.Instance.getPveHeroDataByPos(i+1);
				
				if(heroData != null)
				{
					heroData.source = i;
					_roleDataDic[i] = heroData;
                    _myRoleDataDic[i] = heroData;
				}
			}
			
			//第一批怪物数值
			int monsterNum = levelObj.level_monster_station1.Length;
			
			// Station entry i goes to slot i + 6, and a 0 entry leaves that slot empty. The level
			// is read from the parallel lv array at the same index, so that array must be at least
			// as long as the station array.
			for(int i = 0; i < monsterNum;i++)
			{
				if(levelObj.level_monster_station1[i] != 0)
				{
					MonsterData monsterData = new MonsterData(levelObj.level_monster_station1[i], levelObj.level_monster_lv1[i]);

                    monsterData.source = i + 6;

					_roleMave1[i + 6] = monsterData;
				}
			}
			
			monsterNum = levelObj.level_monster_station2.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station2[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station2[i], levelObj.level_monster_lv2[i]);

						monsterData.source = i + 6;
						
						_roleMave2[i + 6] = monsterData;
					}
				}
			}
			
			
			monsterNum = levelObj.level_monster_station3.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station3[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station3[i], levelObj.level_monster_lv3[i]);

                        monsterData.source = i + 6;
						
						_roleMave3[i + 6] = monsterData;
					}
				}
			}
		}

        /// <summary>
        /// mineAttacker must have at least six entries. Each entry is a hero config id that is
        /// looked up in HeroDataManager, and ids with no hero are skipped.
        /// </summary>
        public void setPVERoleData(int [] mineAttacker, CustomeLevelObj levelObj)
		{			
			ClearData();
			
			//我方数据 0 1 2 3 4 5
			for(int i = 0;i < 6;i++)
			{
				HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(mineAttacker[i]);
				
				if(heroData != null)
				{
					heroData.source = i;
					_roleDataDic[i] = heroData;
                    _myRoleDataDic[i] = heroData;
				}
			}
			
			//第一批怪物数值
			int monsterNum = levelObj.level_monster_station1.Length;
			
			for(int i = 0; i < monsterNum;i++)
			{
				if(levelObj.level_monster_station1[i] != 0)
				{
					MonsterData monsterData = new MonsterData(levelObj.level_monster_station1[i], levelObj.level_monster_lv1[i]);

                    monsterData.source = i + 6;

					_roleMave1[i + 6] = monsterData;
				}
			}
			
			monsterNum = levelObj.level_monster_station2.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station2[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station2[i], levelObj.level_monster_lv2[i]);

						monsterData.source = i + 6;
						
						_roleMave2[i + 6] = monsterData;
					}
				}
			}
			
			
			monsterNum = levelObj.level_monster_station3.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station3[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station3[i], levelObj.level_monster_lv3[i]);

                        monsterData.source = i + 6;
						
						_roleMave3[i + 6] = monsterData;
					}
				}
			}
		}
		
		/// <summary>
		/// mines must have at least six entries, and null entries are skipped. Every non-null
		/// monster goes into wave 1 at slot i + 6. The caller's own objects get their source field
		/// overwritten.
		/// </summary>
		public void setPVERoleData(BaseRoleData[] mines,BaseRoleData[] monsters)
		{			
			ClearData();
			
			//我方数据 0 1 2 3 4 5
			for(int i = 0;i < 6;i++)
			{
				BaseRoleData heroData = mines[i];
				
				if(heroData != null)
				{
					heroData.source = i;

					_roleDataDic[i] = heroData;
					
					_myRoleDataDic[i] = heroData;
				}
			}


			int monsterNum = monsters.Length;
			
			for(int i = 0; i < monsterNum;i++)
			{
				if(monsters[i] != null)
				{
					monsters[i].source = i + 6;

					_roleMave1[i + 6] = monsters[i];
				}
			}
		}
		
		
		/// <summary>
		/// Same as the lineup-based overload, except that the own side is taken from the caller's
		/// mines array (at least six entries, nulls skipped).
		/// </summary>
		public void setPVERoleData(BaseRoleData[] mines,CustomeLevelObj levelObj)
		{
			ClearData();
			
			//我方数据 0 1 2 3 4 5
			for(int i = 0;i < 6;i++)
			{
				BaseRoleData heroData = mines[i];
				
				if(heroData != null)
				{
					heroData.source = i;

					_roleDataDic[i] = heroData;
					
					_myRoleDataDic[i] = heroData;
				}
			}

			
			//第一批怪物数值
			int monsterNum = levelObj.level_monster_station1.Length;
			
			for(int i = 0; i < monsterNum;i++)
			{
				if(levelObj.level_monster_station1[i] != 0)
				{
					MonsterData monsterData = new MonsterData(levelObj.level_monster_station1[i], levelObj.level_monster_lv1[i]);

					monsterData.source = i + 6;

					_roleMave1[i + 6] = monsterData;
				}
			}
			
			monsterNum = levelObj.level_monster_station2.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station2[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station2[i], levelObj.level_monster_lv2[i]);

						monsterData.source = i + 6;

						_roleMave2[i + 6] = monsterData;
					}
				}
			}
			
			
			monsterNum = levelObj.level_monster_station3.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station3[i] != 0)
					{
						MonsterData monsterData = new MonsterData(levelObj.level_monster_station3[i], levelObj.level_monster_lv3[i]);

						monsterData.source = i + 6;

						_roleMave3[i + 6] = monsterData;
					}
				}
			}
		}
		
		/// <summary>
		/// Every monster in all three waves gets the same attack and hp passed in here, whatever
		/// its config entry says.
		/// </summary>
		public void setPVERoleData(BaseRoleData[] mines,CustomeLevelObj levelObj,double attack,double hp)
		{
			ClearData();
			
			//我方数据 0 1 2 3 4 5
			for(int i = 0;i < 6;i++)
			{
				BaseRoleData heroData = mines[i];
				
				if(heroData != null)
				{
					heroData.source = i;

					_roleDataDic[i] = heroData;
					
					_myRoleDataDic[i] = heroData;
				}
			}


            //第一批怪物数值
            int monsterNum = levelObj.level_monster_station1.Length;
			
			for(int i = 0; i < monsterNum;i++)
			{
				if(levelObj.level_monster_station1[i] != 0)
				{
					TeamCustomMonsterData monsterData = new TeamCustomMonsterData(levelObj.level_monster_station1[i], levelObj.level_monster_lv1[i]);

                    monsterData.monsterAttack = attack;
					
					monsterData.monsterHp = hp;

                    monsterData.source = i + 6;

					_roleMave1[i + 6] = monsterData;
				}
			}
			
			monsterNum = levelObj.level_monster_station2.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station2[i] != 0)
					{
						TeamCustomMonsterData monsterData = new TeamCustomMonsterData(levelObj.level_monster_station2[i], levelObj.level_monster_lv2[i]);

						monsterData.monsterAttack = attack;
						
						monsterData.monsterHp = hp;


						monsterData.source = i + 6;

						_roleMave2[i + 6] = monsterData;
					}
				}
			}
			
			
			monsterNum = levelObj.level_monster_station3.Length;
			
			if(monsterNum > 0)
			{
				for(int i = 0; i < monsterNum;i++)
				{
					if(levelObj.level_monster_station3[i] != 0)
					{
						TeamCustomMonsterData monsterData = new TeamCustomMonsterData(levelObj.level_monster_station3[i], levelObj.level_monster_lv3[i]);

						monsterData.monsterAttack = attack;
						
						monsterData.monsterHp = hp;


						monsterData.source = i + 6;

						_roleMave3[i + 6] = monsterData;
					}
				}
			}
		}

        /// <summary>
        /// 组队战斗专用数据
        /// </summary>
        public void SetPvtRoleData()
        {
            ClearData();

            for (int i = 0; i < 6; i++)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                
                if (role != null)
                {
                    BaseRoleData baseData = role.DataRole;

                    baseData.source = i;

                    _roleDataDic[i] = baseData;

                    _myRoleDataDic[i] = baseData;
                }
            }

            // Enemies at 6-11 go into wave 1. ChangeMonsterData then also registers them in the
            // combined and enemy tables, replacing the entry written just before with the same
            // object.
            for (int i = 6; i < 12; i++)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);

                if (role != null)
                {
                    BaseRoleData baseData = role.DataRole;

                    baseData.source = i;

                    _roleDataDic[i] = baseData;
                    _roleMave1[i] = baseData;

                    ChangeMonsterData(baseData, i);
                }
            }
        }

		/// <summary>
		/// These properties hand out the live dictionaries, so changes a caller makes show up in
		/// the manager.
		/// </summary>
		public Dictionary<int,BaseRoleData> RoleDataDic{get{return _roleDataDic;}}

		public Dictionary<int,BaseRoleData> RoleMave1{get{return _roleMave1;}}

		public Dictionary<int,BaseRoleData> RoleMave2{get{return _roleMave2;}}

		public Dictionary<int,BaseRoleData> RoleMave3{get{return _roleMave3;}}

		public Dictionary<int,BaseRoleData> MyRoleDataDic{get{return _myRoleDataDic;}}
		
		public Dictionary<int,BaseRoleData> EnemyRoleDataDic{get{return _enemyRoleDataDic;}}

		/// <summary>
		/// Created on first access, with no locking, and kept for the whole process.
		/// </summary>
		public static BattleRoleDataManager Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new BattleRoleDataManager();
				}
				return _Instance;
			}
		}



		/// <summary>
		/// 获得战斗的角色数据
		/// </summary>
		/// <returns>角色数据</returns>
		/// <param name="source">角色位置编号（0-5:我的角色，6及以上：敌人）</param>
		public BaseRoleData getRoleData(int source)
		{
			if(_roleDataDic.ContainsKey(source))
			{
				return _roleDataDic[source];
			}

			return null;
		}

		/// <summary>
		/// Replaces whatever sits at index in the combined and enemy tables and stamps the new role
		/// with that slot. Passing null only removes: ChangeMonsterData(null, 7) clears slot 7 from
		/// both tables. The wave tables are left unchanged.
		/// </summary>
		public void ChangeMonsterData(BaseRoleData md, int index)
		{
			if(_roleDataDic.ContainsKey(index))
			{
				_roleDataDic.Remove(index);
			}

			if(_enemyRoleDataDic.ContainsKey(index))
			{
				_enemyRoleDataDic.Remove(index);
			}

			if(md!=null)
			{
				md.source = index;

                _roleDataDic[index] = md;

				_enemyRoleDataDic[index] = md;
			}
		}

		/// <summary>
		/// Removes an own-side slot from the combined and own-side tables only; the wave and enemy
		/// tables are not touched.
		/// </summary>
		public void RemoveOwnerData(int index)
		{
			if(_roleDataDic.ContainsKey(index))
			{
				_roleDataDic.Remove(index);
			}
			
			if(MyRoleDataDic.ContainsKey(index))
			{
				MyRoleDataDic.Remove(index);
			}
		}

        /// <summary>
        /// Any TeamType other than mine gets the enemy table. GetEnemyTeamRoleDataDic returns the
        /// opposite table for the same argument.
        /// </summary>
        public Dictionary<int, BaseRoleData> GetMyTeamRoleDataDic(TeamType teamType)
        {
            if (teamType == TeamType.mine)
            {
                return _myRoleDataDic;
            }
            else
            {
                return _enemyRoleDataDic;
            }
        }

        /// <summary>
        /// Mirror of GetMyTeamRoleDataDic: mine gets the enemy table, and every other value gets
        /// the own-side table.
        /// </summary>
        public Dictionary<int, BaseRoleData> GetEnemyTeamRoleDataDic(TeamType teamType)
        {
            if (teamType == TeamType.mine)
            {
                return _enemyRoleDataDic;
            }
            else
            {
                return _myRoleDataDic;
            }
        }
	}
}
