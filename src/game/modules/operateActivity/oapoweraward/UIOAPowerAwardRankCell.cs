/*
 * Fills one reward row: up to one reward per bound slot, plus a rank badge. SetData stores the
 * AwardUnit and calls InitCell. InitCell picks a hero head or an item head for each reward, and
 * creates each slot's display object lazily on first use. Those objects are reused and toggled on
 * later calls, so a recycled cell keeps its objects. Unused slots are hidden. OnDestroy destroys
 * every object the cell created.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common;
using game.modules.fashion;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oapoweraward
{
    /// <summary>
    /// 排行
    /// </summary>
    public class UIOAPowerAwardRankCell : SuperListCell
    {
        [UIChild("Image_rank")]
        private Image m_RankImg;

        [UIChild("Text_rank")]
        private Text m_RankText;

        /// <summary>
        /// Slot parents are bound from children with this prefix. The two arrays below are sized
        /// from their count.
        /// </summary>
        [UIList("award_item_", 1, 3)]
        private List<Transform> m_AwardPos;

        /// <summary>
        /// Per-slot display objects, created on demand. A slot may hold both an item object and a
        /// hero object, but InitCell leaves at most one of them active.
        /// </summary>
        private GameObject[] m_ItemPrefArray;
        private GameObject[] m_HeroPrefArray;

        private MsgPb.AwardUnit m_Data;

        private void Awake()
        {
            this.InitAllChildren();

            // Sized here, after binding, so every index used by InitCell and OnDestroy has a
            // matching slot.
            m_ItemPrefArray = new GameObject[m_AwardPos.Count];
            m_HeroPrefArray = new GameObject[m_AwardPos.Count];
        }

        private void OnDestroy()
        {
            // Both arrays share one length, so a single loop frees the objects of both kinds.
            for (int i = 0; i < m_ItemPrefArray.Length; ++i)
            {
                if (m_ItemPrefArray[i] != null)
                    Destroy(m_ItemPrefArray[i]);

                if (m_HeroPrefArray[i] != null)
                    Destroy(m_HeroPrefArray[i]);
            }
        }


        public override bool SetData(object _data)
        {
            gameObject.SetActive(true);

            // With the `as` cast, data of any other type leaves m_Data null.
            m_Data = _data as MsgPb.AwardUnit;

            InitCell();

            return base.SetData(_data);
        }




        /// <summary>
        /// 构造Item
        /// </summary>
        private void InitCell()
        {
            // More rewards than slots is logged, and only the rewards that fit the slots are shown.
            int num = m_Data.items.Count;
            if (num > m_AwardPos.Count)
            {
                SuperDebug.LogWarning("=== Award num is more than display position. ===");
                num = m_AwardPos.Count;
            }

            int i = 0;
            // The counter is declared outside the loop, so the hiding loop below continues from
            // the first unused slot. Example: with 2 rewards and 3 slots, slots 0 and 1 are filled
            // and slot 2 is hidden.
            for (; i < num; ++i)
            {
                game.common.info.data.ItemData item = new game.common.info.data.ItemData(m_Data.items[i].item_id, m_Data.items[i].item_num);
                ItemObj itemCfg = StaticData.GetData<ItemObj>(item.itemid);
                
                // 判断是不是英雄

                if (itemCfg.type_big == 7 &&
                    itemCfg.type_small == 1)
                {
                    // Reuses the slot's hero object if an earlier SetData already created it.
                    if (m_HeroPrefArray[i] == null)
                    {
                        m_HeroPrefArray[i] = CreateUIHeroPrefabObject(m_AwardPos[i]);
                    }

                    m_HeroPrefArray[i].SetActive(true);
                    // Hides any item object left in this slot from an earlier reward, so only the
                    // hero head shows.
                    if (m_ItemPrefArray[i] != null)
                    {
                        m_ItemPrefArray[i].SetActive(false);
                    }

                    // The component is added if the prefab lacks it.
                    var heroHead = m_HeroPrefArray[i].GetComponent<UIHeroHead>();
                    if (heroHead == null)
                    {
                        heroHead = m_HeroPrefArray[i].AddComponent<UIHeroHead>();
                    }
                    // The hero's appearance comes from the default fashion of the config's
                    // use_result value.
                    FashionData data = FashionTools.GetHeroDefaultFashionFromConfig(itemCfg.use_result);
                    heroHead.SetIsNormalUse(false);
                    heroHead.SetData(data, itemCfg.compose_suoyin_id, itemCfg.item_frame);
                }
                else
                {
                    if (m_ItemPrefArray[i] == null)
                    {
                        m_ItemPrefArray[i] = CreateUIItemPrefabObject(m_AwardPos[i]);
                    }

                    m_ItemPrefArray[i].SetActive(true);
                    // Hides any hero object left in this slot from an earlier reward.
                    if (m_HeroPrefArray[i] != null)
                    {
                        m_HeroPrefArray[i].SetActive(false);
                    }

                    var itemHead = m_ItemPrefArray[i].GetComponent<UIItemHead>();
                    if (itemHead == null)
                    {
                        itemHead = m_ItemPrefArray[i].AddComponent<UIItemHead>();
                    }

                    itemHead.SetItemInfo(item, true, true);
                }
            }

            // 隐藏
            for (; i < m_ItemPrefArray.Length; ++i)
            {
                if (m_HeroPrefArray[i] != null)
                {
                    m_HeroPrefArray[i].SetActive(false);
                }

                if (m_ItemPrefArray[i] == null)
                {
                    continue;
                }

                m_ItemPrefArray[i].SetActive(false);
            }


            #region 名次
            // Ranks below 4 show an image from ArenaData. Higher ranks show the number as text.
            // Each branch switches the other display off.
            if (m_Data.index < 4)
            {
                var strs = ArenaData.GetRankImage(m_Data.index);
                m_RankImg.gameObject.SetActive(true);
                m_RankText.gameObject.SetActive(false);
                // The image loads through a callback, and the size is set only after the sprite is
                // assigned.
                TextureUtil.SetImageWithPng(m_RankImg.gameObject, strs, GameUIPath.Common, () =>
                {
                    m_RankImg.SetNativeSize();
                });
            }
            else
            {
                m_RankImg.gameObject.SetActive(false);
                m_RankText.gameObject.SetActive(true);
                m_RankText.text = m_Data.index.ToString();
            }
            #endregion
        }
        #region 加载武将对象、通用物品对象
        /// <summary>
        /// 加载Item对象
        /// </summary>
        /// <returns></returns>
        private GameObject CreateUIItemPrefabObject(Transform parent)
        {
            // The object comes from the shared factory. Its UIItem component is removed, so the
            // UIItemHead added in InitCell drives it.
            GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            obj.transform.SetParent(parent);
            // Local position and scale are reset after parenting, so the object sits at the slot's
            // origin at unit scale.
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            UIItem uiItem = obj.GetComponent<UIItem>();
            if (uiItem != null)
            {
                Destroy(uiItem);
            }

            return obj;
        }

        /// <summary>
        /// 加载武将对象
        /// </summary>
        /// <returns></returns>
        private GameObject CreateUIHeroPrefabObject(Transform parent)
        {
            GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null, true);
            // Parenting keeps local values, and the position is then zeroed on the slot.
            obj.transform.SetParent(parent, false);
            obj.transform.localPosition = Vector3.zero;
            return obj;
        }

        #endregion
    }
}
