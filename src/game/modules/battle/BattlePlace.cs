/*
 * Builds the battle field from the PlaceArea prefab under the main layer. It keeps handles to its
 * 25 place markers and to two range-highlight panels of six rects per side. Init must run first,
 * because every other instance method reads what it finds. Init also adds fixed keys to the shared
 * static TacticalPosition, so calling it twice without Destroy in between throws on the duplicate
 * keys. ShowRect and HideAllRect toggle the highlights, and Destroy empties the lookups and
 * removes the prefab instance.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
namespace game.modules.battle
{
    public class BattlePlace
    {
        public const string PlaceAreaPath = "PlaceArea";
        public const string CameraContainerName = "CameraContainer";

        public const int RoleSingleNum = 6;     // 每边的最大角色数量
        public const int RoleNum = 12;     // 最大角色数量

        public const string PrefixPlace    = "place_";
        public const string PrefixRect = "rect_";

        public static int ConterPlace = RoleNum;
        public static int CenterFrontPlaceEnemy = 20;
        public static int CenterBehindPlaceEnemy = 25;

        public static int CenterFrontPlaceFriend = 17;
        public static int CenterBehindPlaceFriend = 26;



        public const int PlaceNum = 25;     // 按照02的方式，构建的格子数

        /// <summary>
        /// Static, so every BattlePlace shares it; Init fills keys 0 to 2 with four place indices
        /// each (13–16, 17–20, 21–24), and Destroy empties it.
        /// </summary>
        public static Dictionary<int, List<int>> TacticalPosition = new Dictionary<int, List<int>>();

        private GameObject eff_range_selection_left;
        private GameObject eff_range_selection_right;

        /// <summary>
        /// Keyed by place number 0 to PlaceNum - 1, with each value being the child named place_
        /// plus that number; null after Destroy.
        /// </summary>
        private Dictionary<int, GameObject> _placeDic;
        public GameObject PlaceArea;
        public GameObject place_mouse;

        public GameObject character_root;
        /// <summary>
        /// Left lists are indexed by role slot 0 to 5, matching rect_0 to rect_5; the right lists
        /// use the slot minus RoleSingleNum, so rect_6 sits at position 0.
        /// </summary>
        private List<GameObject> _leftGreenList = new List<GameObject>();
        private List<GameObject> _leftWhiteList = new List<GameObject>();

        private List<GameObject> _rightRedList = new List<GameObject>();
        private List<GameObject> _rightWhiteList = new List<GameObject>();

        public void Init()
        {
            PlaceArea = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/PlaceArea.prefab", null, true);
            PlaceArea.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);

            place_mouse = PublicTools.FindChild(PlaceArea, "place_mouse");
            character_root = PublicTools.FindChild(PlaceArea, "character_root");

            place_mouse.SetActive(false);
            _placeDic = new Dictionary<int, GameObject>();
            for (int i = 0; i < PlaceNum; i++)
            {
                var go = PublicTools.FindChild(PlaceArea, PrefixPlace + i);
                go.SetActive(false);
                _placeDic.Add(i, go);
            }

            TacticalPosition.Add(0, new List<int> {13, 14, 15, 16});
            TacticalPosition.Add(1, new List<int> {17, 18, 19, 20});
            TacticalPosition.Add(2, new List<int> {21, 22, 23, 24});
            
            eff_range_selection_left = PublicTools.FindChild(PlaceArea, "eff_range_selection_left");
            eff_range_selection_left.SetActive(false);
            eff_range_selection_right = PublicTools.FindChild(PlaceArea, "eff_range_selection_right");
            eff_range_selection_right.SetActive(false);
            
            _leftGreenList.Clear();
            _leftWhiteList.Clear();
            // Left rects only ever show green or white, so their red child is switched off once
            // here and never stored; the right loop below does the same with green.
            for (int i = 0; i < RoleSingleNum; i++)
            {
                var go = PublicTools.FindChild(eff_range_selection_left, PrefixRect + i);
                PublicTools.FindChild(go, "red").SetActive(false);
                _leftGreenList.Add(PublicTools.FindChild(go, "green"));
                _leftWhiteList.Add(PublicTools.FindChild(go, "white"));
            }
            
            _rightRedList.Clear();
            _rightWhiteList.Clear();
            for (int i = RoleSingleNum; i < RoleNum; i++)
            {
                var go = PublicTools.FindChild(eff_range_selection_right, PrefixRect + i);
                PublicTools.FindChild(go, "green").SetActive(false);
                _rightRedList.Add(PublicTools.FindChild(go, "red"));
                _rightWhiteList.Add(PublicTools.FindChild(go, "white"));
            }
        }

        // 显示法术范围
        public void ShowRect(List<int> targetList)
        {
            // The side is chosen from the first target alone: with targets {1, 3} the left panel
            // shows, rects 1 and 3 turn green and 0, 2, 4, 5 turn white. An empty list throws
            // here.
            if (targetList[0] < RoleSingleNum)
            {
                eff_range_selection_left.SetActive(true);
                for (int i = 0; i < RoleSingleNum; i++)
                {
                    if (targetList.Contains(i))
                    {
                        _leftWhiteList[i].SetActive(false);
                        _leftGreenList[i].SetActive(true);
                    }
                    else
                    {
                        _leftWhiteList[i].SetActive(true);
                        _leftGreenList[i].SetActive(false);
                    }
                }
            }
            else
            {
                eff_range_selection_right.SetActive(true);
                // Slots 6 to 11 map to list positions 0 to 5, so targets {7, 9} light rect_7 and
                // rect_9 red at positions 1 and 3.
                for (int i = RoleSingleNum; i < RoleNum; i++)
                {
                    if (targetList.Contains(i))
                    {
                        _rightWhiteList[i - RoleSingleNum].SetActive(false);
                        _rightRedList[i - RoleSingleNum].SetActive(true);
                    }
                    else
                    {
                        _rightWhiteList[i - RoleSingleNum].SetActive(true);
                        _rightRedList[i - RoleSingleNum].SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Hides only the two panels; child colours keep their last state, which ShowRect
        /// overwrites for every rect on the side it reveals.
        /// </summary>
        public void HideAllRect()
        {
            eff_range_selection_left.SetActive(false);
            eff_range_selection_right.SetActive(false);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an index outside 0 to 24, and fails after Destroy
        /// because the dictionary is then null.
        /// </summary>
        public GameObject GetPlaceByIndex(int index)
        {
            return _placeDic[index];
        }

        /// <summary>
        /// 获取站位的排数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isOwner"></param>
        /// <returns></returns>
        public static int GetRowByIndex(int index, bool isOwner)
        {
            // The row is the index modulo 3 on either side: index 7 gives row 1, and index 12
            // gives row 0.
            var row     = index % 3;

            return row;
        }

        public void Destroy()
        {
            _placeDic.Clear();
            // Emptying the static map is what lets a later Init add its keys again.
            TacticalPosition.Clear();

            _placeDic = null;
            // Destroying the root also destroys the markers and highlight panels beneath it.
            GameObject.Destroy(PlaceArea);
        }
    }
}
