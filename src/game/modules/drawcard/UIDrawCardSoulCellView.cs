/*
 * Renders one row of the soul award list. The boxed int given to SetData is an item id. That
 * item's use_result leads to a hero record, which supplies the career icon, name, aptitude badge
 * and two description texts. Awake must run first, because it builds the hero and item head
 * widgets under Image_goods that SetData toggles and fills.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.modules.equip;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.drawcard
{
    public class UIDrawCardSoulCellView : SuperListCell
    {
        [UIChildAttribute("Image_goods")]
        private GameObject Image_goods;
        [UIChildAttribute("Image_zy")]
        private GameObject Image_zy;
        [UIChildAttribute("Text_name")]
        private UnityEngine.UI.Text Text_name;
        [UIChildAttribute("Image_zz")]
        private GameObject Image_zz;
        [UIChildAttribute("Text_dw_content")]
        private UnityEngine.UI.Text Text_dw_content;
        [UIChildAttribute("Text_jj")]
        private UnityEngine.UI.Text Text_jj;
        [UIChildAttribute("Image_time")]
        private GameObject Image_time;

        private UIHeroHead _uiHeroHead;
        private UIItemHead _uiItemHead;
        void Awake()
        {
            this.InitAllChildren();
            // The hero head is created and scaled to 0.8 but starts hidden, and SetData hides it
            // again, so the item head is the icon that shows.
            GameObject heroHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null);
            heroHead.transform.SetParent(Image_goods.transform, false);
            heroHead.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            _uiHeroHead = heroHead.AddComponent<UIHeroHead>();
            _uiHeroHead.gameObject.SetActive(false);
            GameObject itemHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
            // Passing false to SetParent keeps the prefab's local transform under Image_goods
            // instead of preserving its world position.
            itemHead.transform.SetParent(Image_goods.transform, false);
            _uiItemHead = itemHead.AddComponent<UIItemHead>();
            _uiItemHead.gameObject.SetActive(false);
        }
        override public bool SetData(object _data)
        {
            this.Image_time.SetActive(false);
            // _data must be a boxed int item id; unboxing throws for any other type.
            ItemObj itemObj = StaticData.GetData<ItemObj>((int)_data);

            // The item's use_result is used as the hero id, and every text and icon below comes
            // from that hero record.
            HeroObj heroObj = StaticData.GetData<HeroObj>(itemObj.use_result);
            _uiHeroHead.gameObject.SetActive(false);
            _uiItemHead.gameObject.SetActive(true);
            _uiItemHead.SetItemInfo(new ItemData(itemObj.ID), 0, true, true, false);
            // The career icon name is the prefix followed by the career value, for example career
            // 2 loads hero_career_2.
            TextureUtil.SetImageWithPng(this.Image_zy,string.Concat("hero_career_", heroObj.career), GameUIPath.Common, null);
            this.Text_name.text = TextCsv.Load(heroObj.name);
            TextureUtil.SetImageWithPng(this.Image_zz, EquipCommonUse.GetAptitudeImgPath(heroObj.aptitude_color / 10), GameUIPath.Common, null);
            Text_dw_content.text = TextCsv.Load(heroObj.fight_boss_local);
            Text_jj.text = TextCsv.Load(heroObj.fight_boss_des);
            return base.SetData(_data);
        }

     
    }
}
