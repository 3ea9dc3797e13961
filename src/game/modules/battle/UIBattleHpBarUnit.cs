/*
 * One HP bar head display that follows a battle target on the UI canvas. Awake calls
 * InitAllChildren for the fields tagged with UIChildAttribute. The tool then sets IsOwner and
 * calls Init to bind a target. Each frame SetHpBarPos decides visibility and placement from
 * BattleManager's state and from whether the point above the target is in view. Buff icons come
 * from UIBattleHpBarBuffUnitPool, are keyed by icon name and go back to the pool on
 * RemoveOneBuffIcon, Reset or Dispose.
 */
using System.Collections.Generic;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.common;
using game.modules.battle.tools;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;

namespace game.modules.battle
{
    /// <summary>
    /// 战场血条
    /// </summary>
    public class UIBattleHpBarUnit : MonoBehaviour
    {
        /// <summary>
        /// Target being followed; while it is null, SetHpBarPos does nothing.
        /// </summary>
        private GameObject _root;
        private RectTransform _HpRootRect;
        private RectTransform _canvasRect;
        private Vector3 _rootPos;

        [UIChildAttribute("Panel_fill_blue")]
        private GameObject _friendHpPanel;
        [UIChildAttribute("Image_fill_blue")]
        private GameObject _friendHpBar;
        [UIChildAttribute("Panel_fill_red")]
        private GameObject _enemyHpPanel;
        [UIChildAttribute("Image_fill_red")]
        private GameObject _enemyHpBar;

        [UIChildAttribute("Panel_buff")]
        private GameObject _buff_panel;
        [UIChildAttribute("container")]
        private GameObject _container;

        /// <summary>
        /// 黑掉的血条
        /// </summary>
        public void HideHp()
        {
            _container.SetActive(false);
        }

        public float MaxHp { get; set; }

        public float Hp { get; set; }
        //血条是否活动
        private bool _hpActive;
        /// <summary>
        /// Outside Dirty info mode, the bar shows only while this is true.
        /// </summary>
        public bool HpActive
        {
            get { return _hpActive; }
            set { _hpActive = value; }
        }
        //string是buffIcon名称（图片名） UIBattleHpBarBuffUnit显示unit
        private Dictionary<string, UIBattleHpBarBuffUnit> _buffUnitDic = new Dictionary<string, UIBattleHpBarBuffUnit>();

        void Awake()
        {
            this.InitAllChildren<UIBattleHpBarUnit>();
            _HpRootRect = transform as RectTransform;
        }

        void Start()
        {

        }

        void Update()
        {
            SetHpBarPos();
        }

        /// <summary>
        /// Clears the icon map. For pooled units, Reset has already returned their icons.
        /// </summary>
        public void Init(GameObject root)
        {
            _root = root;
            _canvasRect = DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
            _buffUnitDic.Clear();
        }

        public void SetHpBarPos()
        {
            if (_root != null)
            {
                // Checked first, so these camera states hide the bar whatever the info mode or
                // HpActive.
                if (BattleManager.Instance.isInBigSkillPose 
                    || BattleManager.Instance.IsInWinCamera 
                    || BattleManager.Instance.IsInBossIntroduce)
                {
                    _container.SetActive(false);
                    return;
                }

                if (BattleManager.Instance.battleInfoMode == BattleInfoMode.Dirty)
                {
                    // Anchor point is 2 times the target's Y scale above its pivot; the same point
                    // is used for the view test and for placement.
                    _rootPos = new Vector3(_root.transform.position.x, _root.transform.position.y + 2 * _root.transform.localScale.y,
                        _root.transform.position.z);
                    if (PublicTools.IsInView(_rootPos))
                    {
                        _container.SetActive(true);
                        _buff_panel.SetActive(true);//有buff都要显示
                        _HpRootRect.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, _canvasRect, _rootPos);
                    }
                    else
                    {
                        _container.SetActive(false);
                    }
                }
                else if (_hpActive)
                {
                    _rootPos = new Vector3(_root.transform.position.x, _root.transform.position.y + 2 * _root.transform.localScale.y,
                        _root.transform.position.z);
                    if (PublicTools.IsInView(_rootPos))
                    {
                        _container.SetActive(true);
                        // Same placement as Dirty mode, but without the buff panel.
                        _buff_panel.SetActive(false);
                        _HpRootRect.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, _canvasRect, _rootPos);
                    }
                    else
                    {
                        _container.SetActive(false);
                    }
                }
                else
                {
                    _container.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 设置是我方角色
        /// </summary>
        public bool IsOwner
        {
            set
            {
                if (value)
                {
                    _friendHpBar.SetActive(true);
                    _friendHpPanel.SetActive(true);
                    _enemyHpBar.SetActive(false);
                    _enemyHpPanel.SetActive(false);
                }
                else
                {
                    _friendHpBar.SetActive(false);
                    _friendHpPanel.SetActive(false);
                    _enemyHpBar.SetActive(true);
                    _enemyHpPanel.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 更新血量值
        /// </summary>
        public void UpdateHpValue()
        {
            // Both fills are scaled and only the active one is seen. For example, Hp 30 of MaxHp
            // 120 gives a width of 0.25. Hp and MaxHp must be set first.
            _friendHpBar.transform.localScale = new Vector3(Hp / MaxHp, 1, 1);
            _enemyHpBar.transform.localScale = new Vector3(Hp / MaxHp, 1, 1);
        }

        /// <summary>
        /// 添加buffIcon
        /// </summary>
        /// <param name="buffIconName"></param>
        public void AddOneBuffIcon(string buffIconName)
        {
            var buffUnit = UIBattleHpBarBuffUnitPool.Instance.GetBattleHpBarHpBuffUnit(buffIconName);
            buffUnit.gameObject.transform.SetParent(_buff_panel.transform, false);
            // A name already in the map makes Add throw.
            _buffUnitDic.Add(buffIconName, buffUnit);
        }

        /// <summary>
        /// 删除一个buffIcon
        /// </summary>
        /// <param name="buffIconName">图片名</param>
        public void RemoveOneBuffIcon(string buffIconName)
        {
            // The indexer throws KeyNotFoundException for a name that was never added.
            var buffUnit = _buffUnitDic[buffIconName];
            // Detaches the icon from the buff panel before it goes back to the pool.
            buffUnit.gameObject.transform.SetParent(null, false);
            //回收unit
            UIBattleHpBarBuffUnitPool.Instance.RecircleBattleHpBarBuffUnit(buffUnit);
            //从字典中删除
            _buffUnitDic.Remove(buffIconName);
        }

        /// <summary>
        /// auto回收
        /// </summary>
        public void Reset()
        {
            // Clear runs after the loop because changing a Dictionary during foreach throws.
            foreach (var buffUnit in _buffUnitDic)
            {
                var unit = buffUnit.Value;
                unit.gameObject.transform.SetParent(null, false);
                UIBattleHpBarBuffUnitPool.Instance.RecircleBattleHpBarBuffUnit(unit);
            }
            _buffUnitDic.Clear();
        }

        #region 释放
        /// <summary>
        /// Does the same as Reset: returns every icon to the pool and empties the map.
        /// </summary>
        public void Dispose()
        {
            foreach (var buffUnit in _buffUnitDic)
            {
                var unit = buffUnit.Value;
                unit.gameObject.transform.SetParent(null, false);
                UIBattleHpBarBuffUnitPool.Instance.RecircleBattleHpBarBuffUnit(unit);
            }
            _buffUnitDic.Clear();
        }
        #endregion
    }
}
