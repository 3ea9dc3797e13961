/*
 * Shows the background effect behind one of five arena entry slots. Awake finds the "EffectRoot"
 * child and scales it by 72. SetShowItemData works out whether the entry is the player's own and
 * passes the rank, that flag and the slot index to SetArenaMainEffect. That method moves the root
 * to the slot's fixed position, picks a prefab by rank and loads it, replacing the previous
 * effect. Dispose destroys whatever effect is current.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.arena.main
{
    public class UIArenaShowEffect : MonoBehaviour
    {
        #region 物体
        /// <summary>
        /// 总数据
        /// </summary>
        AreaItem areaItem;
        /// <summary>
        /// 特效父物体
        /// </summary>
        Transform _effectRoot;
        /// <summary>
        /// 特效物体
        /// </summary>
        GameObject _bgEffectObj;
        #endregion

        void Awake()
        {
            _effectRoot = PublicTools.FindChild(gameObject, "EffectRoot").transform;
            _effectRoot.transform.localScale = new Vector3(72, 72, 72);
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 设置显示数据
        /// </summary>
        /// <param name="data"></param>
        public void SetShowItemData(AreaItem data, int index)
        {
            areaItem = data;
            if (areaItem.targetId == UserManager.Instance.UserInfo.charid)
            {
                SetArenaMainEffect(areaItem.rank, true, index);
            }
            else
            {
                SetArenaMainEffect(areaItem.rank, false, index);
            }
            
        }
        /// <summary>
        /// 特效位置
        /// </summary>
        /// <param name="index"></param>
        Vector3 GetRootPos(int index)
        {
            // Slot indexes 0 to 4 have fixed local positions at depth 400; any other index leaves
            // Vector3.down, that is (0, -1, 0).
            Vector3 pos = Vector3.down;
            switch (index)
            {
                case 0:
                    pos = new Vector3(77.5f, 108f, 400f);
                    break;
                case 1:
                    pos = new Vector3(43.3f, 108f, 400f);
                    break;
                case 2:
                    pos = new Vector3(2.6f, 107.7f, 400f);
                    break;
                case 3:
                    pos = new Vector3(-42.1f, 107.8f, 400f);
                    break;
                case 4:
                    pos = new Vector3(-74.3f, 107.8f, 400f);
                    break;
                default:
                    break;
            }
            return pos;
        }
        /// <summary>
        /// 设置背景特效
        /// </summary>
        /// <param name="rank"></param>
        public void SetArenaMainEffect(int rank, bool isPlayer, int index)
        {
            _effectRoot.transform.localPosition = GetRootPos(index);
            string effName = string.Empty;
            // Ranks 0 to 20 go through the rank switch: 1, 2 and 3 have their own prefabs, 4 to 10
            // share beijing_04, and 0 or 11 to 20 use beijing_05. For a rank below 0 or above 20,
            // the player's own entry uses beijing_zj. Anyone else can only reach the switch's
            // default there, so rank 25 or -1 gives beijing_05.
            if (rank < 0 || rank > 20)
            {
                if (isPlayer)
                {
                    effName = "eff_ui_UIArena_beijing_zj.prefab";
                }
                else
                {
                    switch (rank)
                    {
                        case 1:
                            effName = "eff_ui_UIArena_beijing_01.prefab";
                            break;
                        case 2:
                            effName = "eff_ui_UIArena_beijing_02.prefab";
                            break;
                        case 3:
                            effName = "eff_ui_UIArena_beijing_03.prefab";
                            break;
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            effName = "eff_ui_UIArena_beijing_04.prefab";
                            break;
                        default:
                            effName = "eff_ui_UIArena_beijing_05.prefab";
                            break;
                    }
                }
            }
            else
            {
                switch (rank)
                {
                    case 1:
                        effName = "eff_ui_UIArena_beijing_01.prefab";
                        break;
                    case 2:
                        effName = "eff_ui_UIArena_beijing_02.prefab";
                        break;
                    case 3:
                        effName = "eff_ui_UIArena_beijing_03.prefab";
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        effName = "eff_ui_UIArena_beijing_04.prefab";
                        break;
                    default:
                        effName = "eff_ui_UIArena_beijing_05.prefab";
                        break;
                }
            }
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + effName,
               (GameObject go) =>
               {
                   // The previous effect is destroyed before the new one is kept, so a slot holds
                   // one background effect at a time.
                   if (_bgEffectObj)
                   {
                       Destroy(_bgEffectObj);
                   }
                   _bgEffectObj = go;
                   go.transform.SetParent(_effectRoot, false);
                   // When arenaView.State is 0 the new effect is destroyed right away. The field
                   // still refers to it, but Unity's null check treats a destroyed object as
                   // false, so later loads and Dispose skip it.
                   if (ModuleVoAssemble.arenaView.State == 0)
                   {
                       Destroy(_bgEffectObj);
                   }
               }, true);
        }
        public void Dispose()
        {
            // The reference is cleared after destroying, so a repeated Dispose does nothing.
            if (_bgEffectObj)
            {
                Destroy(_bgEffectObj);
                _bgEffectObj = null;
            }
        }
    }
}
