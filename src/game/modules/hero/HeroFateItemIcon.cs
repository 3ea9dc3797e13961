/*
 * Shows one fate requirement icon in a SuperList cell and opens a detail view when tapped. SetData
 * takes the cell's HeroFateItemIconData, whose index picks the target id from
 * HeroFateObj.collect_target. Refresh then loads either a hero head icon or an equipment icon, and
 * greys it with a shade unless HeroFateDataManager reports the condition met. The click handler
 * branches on the same active flag: it opens the card detail panel for a hero or the equip view
 * for equipment.
 */
using jalvonia.game.common.manager;
using game.common.timer;
using game.data;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using game.modules.share;
using game.modules.card;
using jalvonia.game.common.ui.model;

namespace game.modules.hero
{
    public class HeroFateItemIcon : SuperListCell
    {
        private HeroFateItemIconData _itemIconDate;
        private GameObject _imageFateIcon;
        private GameObject _imageFateShade;


        private void Awake()
        {
            _imageFateIcon = PublicTools.FindChild(gameObject, "Image_fate_hero");
            _imageFateShade = PublicTools.FindChild(gameObject, "Image_fate_shade");
            // Prepares the grey-mask material once; Refresh later only switches the mask value
            // between 0 and 1.
            utils.UiUtils.SetGaryMaskMaterial(_imageFateIcon, false);
        }

        public override bool SetData(object _data)
        {
            base.SetData(_data);

            // dch is read after base.SetData; if it is not a HeroFateItemIconData the field
            // becomes null.
            _itemIconDate = dch as HeroFateItemIconData;
            // SetData runs on every cell reuse, so the PointerClickComponent is added only once and
            // its OnClick is reassigned on each call.
            PointerClickComponent clickComponent = gameObject.GetComponent<PointerClickComponent>();
            if (clickComponent == null)
            {
                clickComponent = gameObject.AddComponent<PointerClickComponent>();
            }
            clickComponent.OnClick = ClickBtnCardDetail;

            Refresh();

            return false;
        }

        public void Refresh()
        {
            //targetID是装备id或者武将id
            int targetID = _itemIconDate.HeroFateObj.collect_target[_itemIconDate.index];
            // A hero target uses the head icon of its default fashion from config; any other
            // active value is looked up as an equipment star row.
            if (_itemIconDate.HeroFateObj.active == 1)//active为1代表是武将
            {
                //装备为武将
                string str_ico = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(targetID).HeadIcon;
                TextureUtil.SetImageWithPng(_imageFateIcon, str_ico, GameUIPath.GoodsIcon);

                //是否激活影响的是材料是否缺失
                if(HeroFateDataManager.Instance.IsConditionActive(_itemIconDate.HeroFateObj.ID , targetID))
                {
                    utils.UiUtils.SetGaryMask(_imageFateIcon, 0);
                    _imageFateShade.SetActive(false);
                }
                else
                {
                    utils.UiUtils.SetGaryMask(_imageFateIcon, 1);
                    _imageFateShade.SetActive(true);
                }
            }
            else
            {
                //装备
                EquipmentStarObj _equipObj = StaticData.GetData<EquipmentStarObj>(targetID);
                string str_ico = _equipObj.equipment_icon;
                TextureUtil.SetImageWithPng(_imageFateIcon, str_ico, GameUIPath.GoodsIcon);
                


                //——同上
                if(HeroFateDataManager.Instance.IsConditionActive(_itemIconDate.HeroFateObj.ID , targetID))
                {
                    utils.UiUtils.SetGaryMask(_imageFateIcon, 0);
                    _imageFateShade.SetActive(false);
                }
                else
                {
                    utils.UiUtils.SetGaryMask(_imageFateIcon, 1);
                    _imageFateShade.SetActive(true);
                }
            }
        }

        private void ClickBtnCardDetail(GameObject obj)
        {
            // The view tag is set before the other panel opens and is skipped when no HeroView was
            // supplied.
            if (_itemIconDate.heroView != null)
            {
                _itemIconDate.heroView.SetTagName("Panel_grade_yf");
            }
            if (_itemIconDate.HeroFateObj.active == 1)//武将
            {
                //装备为武将
                int heoro_id = _itemIconDate.HeroFateObj.collect_target[_itemIconDate.index];
                // getIndexByHeroId returns -1 when the hero is not found, and the panel is then
                // given the raw hero id instead of a roster index.
                int index = HeroDataManager.Instance.getIndexByHeroId(heoro_id);

                CardDetailModel cardDetailModel = new CardDetailModel();
                if (index != -1)
                {
                    cardDetailModel.selectHeroIndex = index;
                }
                else
                {
                    cardDetailModel.heroId = heoro_id;
                }
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardDetailView, cardDetailModel);
            }
            else
            {
                int equipId = _itemIconDate.HeroFateObj.collect_target[_itemIconDate.index];
                //弹出装备界面
                game.modules.equip.EquipManager.Instance.OpenView(_itemIconDate.heroObj.ID, (game.modules.equip.EEquipType)(equipId / 100 % 10));
                
            }
        }
    }
}
