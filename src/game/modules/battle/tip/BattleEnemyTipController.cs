/*
 * Keeps a small pool of enemy speech-bubble tips and hands them to battle roles. Init creates five
 * hidden tip objects under the current main panel, and the pool never grows, so requests beyond
 * the free items are dropped. SetBossTip shows an immediate tip for each monster that has boss
 * lines. SetEnemyTip stores the role list and shows a tip for one random role. Each regular tip
 * calls it again with no argument when done, so a chain runs until StopWaitTime clears _isStart.
 * Items come back through RecycleItem, and Dispose destroys them all.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using game.data;
using UnityEngine;

namespace game.modules.battle.tip
{
    public class BattleEnemyTipController
    {
        private static BattleEnemyTipController _instance;

        public static BattleEnemyTipController Instance
        {
            get { return _instance ?? (_instance = new BattleEnemyTipController()); }
        }
        
        // 是否开始战斗敌人提示
        private bool _isStart;
        // 战斗角色列表
        private List<BaseRoleData> _roleDataList = new List<BaseRoleData>();
        // 池
        private List<BattleEnemyTipItem> _tipPoolList = new List<BattleEnemyTipItem>();
        // 使用
        private List<BattleEnemyTipItem> _tipUseList = new List<BattleEnemyTipItem>();
        // 预加载数量
        private int _preloadNum = 5;
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Items are parented to the view of the panel open at this moment, so Init must run
            // after that panel exists.
            for (int i = 0; i < _preloadNum; i++)
            {
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleEnemyTip.prefab");
                item.transform.SetParent(DOAUIPanelManager.Instance.GetViewByVo(DOAUIPanelManager.Instance.CurMainOpenPanelVo).transform, false);
                _tipPoolList.Add(item.GetComponent<BattleEnemyTipItem>());
                item.SetActive(false);
            }
        }

        public void SetBossTip(List<BaseRoleData> roleDataList)
        {
            for (int i = 0; i < roleDataList.Count; i++)
            {
                // Every entry must be a MonsterData, since the cast result is used without a
                // check.
                MonsterData monsterData = roleDataList[i] as MonsterData;
                // Only monsters with boss lines get a tip. Each takes the first pooled item, and a
                // monster is skipped when the pool is empty.
                if (monsterData.monsterObj.monster_provocation_boss.Length > 0)
                {
                    BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(roleDataList[i].source);
                    if (_tipPoolList.Count > 0)
                    {
                        BattleEnemyTipItem tipItem = _tipPoolList[0];
                        _tipUseList.Add(tipItem);
                        _tipPoolList.RemoveAt(0);
                        tipItem.gameObject.SetActive(true);
                        // The true flag makes the item show on its next frame and not chain to
                        // another tip.
                        tipItem.SetData(battleRole, monsterData.monsterObj, true);
                    }
                }
            }
        }

        /// <summary>
        /// 设设置敌人提示
        /// </summary>
        /// <param name="roleDataList">Role data list.</param>
        public void SetEnemyTip(List<BaseRoleData> roleDataList = null)
        {
            // Passing a list stores it and starts the cycle. Items call this with no argument to
            // continue, which stops once _isStart is cleared.
            if (roleDataList != null)
            {
                _roleDataList = roleDataList;
                _isStart = true;
            }

            if (!_isStart)
            {
                return;
            }

            int len = _roleDataList.Count;
            // Random.Range with ints excludes the upper bound, so three roles give index 0, 1 or
            // 2. The stored list must not be empty.
            int index = Random.Range(0, len);
            BaseRoleData roleData = _roleDataList[index];
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(roleData.source);
            // Config is looked up by the role's ID here, not taken from a MonsterData cast.
            MonsterObj monsterObj = StaticData.GetData<MonsterObj>(roleData.ID);
            // 配表填了才显示
            if (monsterObj.provocation_time > 0)
            {
                // With no free item, this pick is dropped and no tip is chained from it.
                if (_tipPoolList.Count > 0)
                {
                    BattleEnemyTipItem tipItem = _tipPoolList[0];
                    _tipUseList.Add(tipItem);
                    _tipPoolList.RemoveAt(0);
                    tipItem.gameObject.SetActive(true);
                    tipItem.SetData(battleRole, monsterObj, false);
                }
            }
        }

        // 停止计时
        public void StopWaitTime()
        {
            // With the flag cleared, later no-argument SetEnemyTip calls return at once.
            _isStart = false;
            for (int i = 0; i < _tipUseList.Count; i++)
            {
                _tipUseList[i].HideTipItem();
            }
        }

        /// <summary>
        /// 回收
        /// </summary>
        /// <param name="item">Item.</param>
        public void RecycleItem(BattleEnemyTipItem item)
        {
            // Appended to the end while items are taken from the front, so the pool hands items
            // out in the order they came back.
            _tipPoolList.Add(item);
            for (int i = 0; i < _tipUseList.Count; i++)
            {
                // Removes only the first used item whose hash code matches.
                if (_tipUseList[i].GetHashCode() == item.GetHashCode())
                {
                    _tipUseList.RemoveAt(i);
                    break;
                }
            }

            item.gameObject.SetActive(false);
        }

        // 销毁
        public void Dispose()
        {
            // Used items join the pool so that one loop destroys every object. Both lists end
            // empty, so Init must run again before reuse.
            for (int i = 0; i < _tipUseList.Count; i++)
            {
                _tipPoolList.Add(_tipUseList[i]);
            }

            _tipUseList.Clear();
            for (int i = 0; i < _tipPoolList.Count; i++)
            {
                Object.Destroy(_tipPoolList[i].gameObject);
            }

            _tipPoolList.Clear();
        }
    }
}
