/*
 * Renders one reward entry of a VIP gift list as a list cell. SetData hands the VipItemsCellData
 * to a coroutine started through StartCoroutineManager. The coroutine looks up the item's static
 * config and shows either a hero-head prefab or an item-head prefab under the goods anchor. Both
 * prefabs are created only when first needed and kept for reuse when the cell is recycled with
 * other data. They are toggled so the other one is hidden, and both are destroyed with the cell.
 */
using Assets.Scripts.game.common.ui;
using game.modules.fashion;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.vip
{
    public class UIVipGiftDataCell : SuperListCell
    {
        [UIChild("Image_goods_pos")]
        private Transform m_ItemPos;

        /// <summary>
        /// Created on first need and reused across SetData calls; whichever of the two the current
        /// data does not need is deactivated rather than destroyed.
        /// </summary>
        private GameObject m_ItemObj;
        private GameObject m_HeroObj;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void OnDestroy()
        {
            if (this.m_ItemObj != null)
            {
                Destroy(this.m_ItemObj);
            }
            if (this.m_HeroObj != null)
            {
                Destroy(this.m_HeroObj);
            }
        }

        public override bool SetData(object _data)
        {
            // The view is built by a coroutine started outside this component, and the base result
            // is returned without waiting for it.
            StartCoroutineManager.Start(this.InitView(_data as VipItemsCellData));
            return base.SetData(_data);
        }

        private System.Collections.IEnumerator InitView(VipItemsCellData data)
        {
            var item = new game.common.info.data.ItemData(data.ItemId, data.ItemNum);
            var itemObj = StaticData.GetData<ItemObj>(item.itemid);
            // Items whose config has type_big 7 and type_small 1 go through the hero prefab, fed
            // with the default fashion found from use_result; every other item uses the generic
            // goods prefab.
            if (itemObj.type_big == 7 && itemObj.type_small == 1)
            {
                if (this.m_HeroObj == null)
                {
                    this.m_HeroObj = this.CreateUIHeroPrefabObject(this.m_ItemPos);
                }
                this.m_HeroObj.SetActive(true);
                if (this.m_ItemObj != null)
                {
                    this.m_ItemObj.SetActive(false);
                }
                var itemHero = this.m_HeroObj.GetComponent<UIHeroHead>();
                if (itemHero == null)
                {
                    itemHero = this.m_HeroObj.AddComponent<UIHeroHead>();
                }
                var fashionData = FashionTools.GetHeroDefaultFashionFromConfig(itemObj.use_result);
                itemHero.SetIsNormalUse(false);
                itemHero.SetData(fashionData, itemObj.compose_suoyin_id, itemObj.item_frame, false);
            }
            else
            {
                if (this.m_ItemObj == null)
                {
                    this.m_ItemObj = this.CreateUIItemPrefabObject(this.m_ItemPos);
                }
                this.m_ItemObj.SetActive(true);
                if (this.m_HeroObj != null)
                {
                    this.m_HeroObj.SetActive(false);
                }
                
                var itemHeadObj = this.m_ItemObj.GetComponent<UIItemHead>();
                if (itemHeadObj == null)
                {
                    itemHeadObj = this.m_ItemObj.AddComponent<UIItemHead>();
                }
                // The item head is filled only after the end of the frame, so the freshly created
                // or re-activated prefab has been through a frame first.
                yield return Yielders.EndOfFrame;
                itemHeadObj.SetItemInfo(item, true, true);
            }
        }

        private GameObject CreateUIItemPrefabObject(Transform parent)
        {
            var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
                
            // The pooled goods prefab carries a UIItem component that is removed here, leaving the
            // UIItemHead added in InitView to drive the display.
            var uiItem = obj.GetComponent<UIItem>();
            if(uiItem != null)
                Destroy(uiItem);
            
            return obj;
        }
        
        private GameObject CreateUIHeroPrefabObject(Transform parent)
        {
            var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab");
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            // Unlike the goods prefab, which keeps scale 1, the hero prefab is shown at 0.8 of its
            // size under the anchor.
            obj.transform.localScale = Vector3.one * 0.8f;

            return obj;
        }
    }
}
