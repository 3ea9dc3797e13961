/*
 * Shows the quality-upgrade step for a normal equipment piece: the current and next quality, one
 * or two attribute values now and after the upgrade, the required materials, the gold cost and a
 * hero level gate, and then sends the upgrade request. SetData reads the quality row for the
 * equipment's quality id. Unless that row is flagged lv_max, it also reads the next row and a
 * second EquipData advanced by SetNextQuality. Awake binds the button, subscribes to resource
 * changes, which replay SetData with the stored equipment, and builds the list of shop rows that
 * can supply missing materials. A click runs local checks in a fixed order and either requests the
 * upgrade at once or first opens a diamond purchase panel whose callback sends the request.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using ModelProxy = AssemblyCSharp.ResourceEventName;
using game.common;
using game.common.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.Shop;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.data;
using game.modules.bag;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using game.common.info.data;

namespace game.modules.equip
{
    /// <summary>
    /// H74 装备-普通装备-属性满级最终升级节点
    /// </summary>
    public class NodeNormalMax : NodeUpgradeQuality
    {
        #region fields

        /// <summary>
        /// Material slots; SetData fills them in the order of the quality row's consume_item
        /// entries and empties and hides every slot past the last entry.
        /// </summary>
        [UIList("equip_quality_goods_", 1, 4)]
        List<EquipNormalMaterialItem> m_listMaterials;

        [UIChild("Text_equip_quality_pz_num")]
        UnityEngine.UI.Text m_textCurrentColor;

        [UIChild("Text_equip_quality_pz_num2")]
        UnityEngine.UI.Text m_textNextColor;

        [UIChild("Text_equip_quality_gj")]
        UnityEngine.UI.Text m_textAttrName1;

        [UIChild("Text_equip_quality_gj_num")]
        UnityEngine.UI.Text m_textCurrentAttribute1;

        [UIChild("Text_equip_up_gj_num2_2")]
        UnityEngine.UI.Text m_textAddAttribute1;

        [UIChild("Text_equip_quality_gj_2")]
        UnityEngine.UI.Text m_textAttrName2;

        [UIChild("Text_equip_quality_gj_num_2")]
        UnityEngine.UI.Text m_textCurrentAttribute2;

        [UIChild("Text_equip_up_gj_num2_2_2")]
        UnityEngine.UI.Text m_textAddAttribute2;

        [UIChild("Image_pz")]
        GameObject Image_pz;

        [UIChild("Image_gj")]
        GameObject Image_gj;

        [UIChild("Image_sm")]
        GameObject Image_sm;

        [UIChild("Image_arrow_gj2")]    // 箭头，属性1
        GameObject m_arrow1;

        [UIChild("Image_arrow_gj2_2")]  // 箭头，属性2
        GameObject m_arrow2;

        [UIChild("comp_property2")]
        GameObject m_compProperty2;

        [UIChild("Image_equip_quality_gold")]
        GameObject m_imgCurrency;

        [UIChild("Text_equip_quality_gold_num")]
        UnityEngine.UI.Text m_textCurrencyNum;

        [UIChild("btn_equip_quality_sp")]
        GameObject m_btnUpgradeQuality;

        [UIChild("Text_lv")]
        Text m_textTips;

        // 可以自动购买的材料
        private List<ShopGroupObj> m_listShopDatas;

        #endregion


        #region public functions

        /// <summary>
        /// Only toggles this node's GameObject; the shown data is not refreshed here.
        /// </summary>
        public override void Active(bool isActive)
        {
            this.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// The equipment is stored before the type check, so the currency refresh can rerun SetData
        /// with it; equipment whose Type converts to a number above 3 gets no widget update at all.
        /// </summary>
        public override void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            if ((int)equipData.Type > 3)
            {
                return;
            }

            // Quality row keyed by the current quality id; its lv_max flag decides whether gain
            // labels, arrows, next quality, materials and cost are handled.
            EquipmentQualityObj currentData =
                StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);

            // 显示当前装备的品质
            this.m_textCurrentColor.text = UICommonString.GetTextWithQualityColor(
                (ItemQualityType)currentData.quality_colour
                , EquipCommonUse.GetQualityName(currentData));

            // 显示当前属性的值
            this.m_textAttrName1.text =
                EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[0]);
            
            // The icon for attribute slot 0 is loaded by name from the common UI path.
            TextureUtil.SetImageWithPng(this.Image_gj, 
                EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[0]), GameUIPath.Common);

            // Value of attribute slot 0 at the current level; the cast to int truncates rather
            // than rounds, e.g. 152.9 is shown as 152.
            float value = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0);

            // 设置文本显示
            this.m_textCurrentAttribute1.text = ((int)value).ToString();
            // 如果当前装备品质已经为最大可以升级的品质，则该字段不显示
            this.m_textAddAttribute1.gameObject.SetActive(!currentData.lv_max);
            // 显示箭头
            this.m_arrow1.SetActive(!currentData.lv_max);

            // 装备是否具有第二个属性
            bool hasSecondAttribute = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            // The whole second-attribute block is hidden when the equipment has at most one
            // attribute, and attribute_type[1] is only read when a second one exists.
            this.m_compProperty2.SetActive(hasSecondAttribute);
            if ( hasSecondAttribute)
            {
                // 显示第二个属性
                this.m_textAttrName2.text =
                    EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[1]);
                value = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1);
                
                // 设置当前属性值
                this.m_textCurrentAttribute2.text = ((int)value).ToString();
                // 如果当前装备品质已经为最大可以升级的品质，则该字段不显示
                this.m_textAddAttribute2.gameObject.SetActive(!currentData.lv_max);
                // 显示箭头
                this.m_arrow2.SetActive(!currentData.lv_max);

                TextureUtil.SetImageWithPng(this.Image_sm, 
                    EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[1]), GameUIPath.Common);
            }

            // At the top quality the method stops after the current values: the gain labels and
            // arrows were hidden above, and nothing below, including materials, cost and the level
            // tip, is touched.
            if (currentData.lv_max)
            {
                return;
            }

            // The next quality is taken as the row whose id is one higher, e.g. quality id 104 is
            // followed by row 105, so quality rows must be numbered consecutively.
            EquipmentQualityObj nextData =
                StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId + 1);

            // 显示下一个装备的品质
            this.m_textNextColor.text = UICommonString.GetTextWithQualityColor(
                (ItemQualityType)nextData.quality_colour
                , EquipCommonUse.GetQualityName(nextData));

            // 显示升级增加的属性值
            EquipData nextEquipData = new EquipData(equipData.MsgData);
            // The preview values come from this new EquipData built from the same message and
            // advanced one quality, not from m_equipData.
            nextEquipData.SetNextQuality();

            // The "add" labels receive the full attribute value after the upgrade at the new
            // object's level, not the difference from the current value.
            value = EquipTools.GetNomalEquipProperty(nextEquipData, nextEquipData.Level, 0);
            this.m_textAddAttribute1.text = ((int)value).ToString();
            
            if (hasSecondAttribute)
            {
                value = EquipTools.GetNomalEquipProperty(nextEquipData, nextEquipData.Level, 1);
                this.m_textAddAttribute2.text = ((int)value).ToString();
            }

            // 显示材料
            List<string[]> materials = GuildCommonUse.TransConfig(currentData.consume_item);
            // Entry [0] of each material is parsed as the item template id and [1] as the needed
            // count; int.Parse throws on text that is not an integer. With two materials, slots 0
            // and 1 are shown and every later slot is emptied, given quality background 0 and
            // hidden.
            for (int i = 0; i < m_listMaterials.Count; i++)
            {
                if (i < materials.Count)
                {
                    m_listMaterials[i].gameObject.SetActive(true);
                    // The owned count and uid come from the bag record for that template id; a new
                    // ItemData carries them together with needNum into the slot.
                    ItemData data = jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(int.Parse(materials[i][0]));
                    ItemData itemData = new ItemData(data.itemid, data.num);
                    itemData.needNum = int.Parse(materials[i][1]);
                    itemData.uid = data.uid;
                    m_listMaterials[i].SetData(itemData);
                }
                else
                {
                    m_listMaterials[i].UIItem.Empty();
                    m_listMaterials[i].UIItem.SetQualityBg(0);
                    m_listMaterials[i].gameObject.SetActive(false);
                }
            }

            // 显示消耗金钱
            TextureUtil.SetImageWithPng(this.m_imgCurrency, UICommonString.GetCurrencyIconName(game.common.CurrencyType.CT_GOLD), GameUIPath.Common);
            // The gold cost is consume_gold of the current quality row, formatted by
            // SetCurrencyColor for gold.
            this.m_textCurrencyNum.text = EquipCommonUse.SetCurrencyColor(game.common.CurrencyType.CT_GOLD, currentData.consume_gold);
            HeroData heroData = jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic[this.m_equipData.HeroId];
            // The hero level gates the upgrade: when upgrade_condition exceeds it, the tip is
            // shown instead of the button; e.g. a condition of 40 with level 35 shows the tip,
            // while level 40 shows the button.
            this.m_textTips.gameObject.SetActive((currentData.upgrade_condition > heroData.Level));
            this.m_btnUpgradeQuality.SetActive((currentData.upgrade_condition <= heroData.Level));
            if (currentData.upgrade_condition > heroData.Level)
            {
                // The tip text is loaded with the required level as its format argument.
                this.m_textTips.text = TextCsv.Load("UI_equipment_quality_lvlimit01"
                    , currentData.upgrade_condition);
            }
        }

        #endregion


        #region private functions

        /// <summary>
        /// InitAllChildren has to run first, because the button listener below needs the bound
        /// m_btnUpgradeQuality. The list of shop rows that can sell materials is built once here
        /// from static data.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            // 添加按钮监听
            UIEventListener.Get(m_btnUpgradeQuality).onClick = OnBtnUpgradeQualityClicked;
            // Every resource change replays SetData so the cost color and material counts follow
            // the player's holdings; OnDestroy removes this same handler.
            EventBus.Instance.Add(ModelProxy.MAIN_RESOURCE_CHANGE, OnCurrencyChgCallback);

            InitCanbuyMaterialData();
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(ModelProxy.MAIN_RESOURCE_CHANGE, OnCurrencyChgCallback);
        }

        private void OnCurrencyChgCallback(SimpleEvent obj)
        {
            // A refresh happens only while the equipment view's State is 1 and SetData has stored
            // equipment at least once.
            if (ModuleVoAssemble.equipView.State != 1)
            {
                return;
            }
            if (m_equipData == null)
            {
                return;
            }

            SetData(m_equipData);
        }

        /// <summary>
        /// Each failed check ends the click: function unlock, gold against consume_gold, lv_max, a
        /// missing hero, hero level, then materials; only when all pass does the request go out,
        /// possibly after a purchase confirm.
        /// </summary>
        protected override void OnBtnUpgradeQualityClicked(GameObject obj)
        {
            string message = string.Empty;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipQualityUpgrade, out message))
            {
                // A failed unlock check returns silently when it gives no message.
                if (!string.IsNullOrEmpty(message))
                {
                    AlertPup.Instance().Alert(message);
                }
                return;
            }
            // Gold is checked before lv_max, so a top-quality item with too little gold opens the
            // add-gold prompt rather than the level alert.
            EquipmentQualityObj currentData = StaticData.
                GetData<EquipmentQualityObj>(m_equipData.EquipQualityId);
            // 判断金币是否足够
            if (UserManager.Instance.UserInfo.gold < currentData.consume_gold)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }
            if (currentData.lv_max)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            // The hero is looked up by the equipment's HeroId; a null entry is logged and stops
            // the click.
            HeroData heroData = jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic[m_equipData.HeroId];
            if (heroData == null)
            {
                EquipDebug.LogError("heroData == null，id = " + m_equipData.HeroId);
                return;
            }
            if (heroData.Level < currentData.upgrade_condition)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                AlertPup.Instance()
                    .Alert(TextCsv.Load("Tips_equip_level_lack"));
                return;
            }

            // 判断材料是否足够
            // 如果材料不足，判断是否可以自动购买
            // 如果可以自动购买，则弹出自动购买的对话框
            // 否则，弹出需要材料不足的对话框
            List<string[]> materials = GuildCommonUse.TransConfig(currentData.consume_item);
            // spend totals the diamond price of every shortfall a shop row can cover; e.g. needing
            // 5, holding 2, at a per_price of 10 adds 30. Any shortfall with no shop row stops the
            // click with an alert, even when other materials could be bought.
            int spend = 0;
            for (int i = 0; i < materials.Count; i++)
            {
                int needTid = int.Parse(materials[i][0]);
                int needNum = int.Parse(materials[i][1]);
                ItemData itemData = jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(needTid);
                if (itemData.num < needNum)
                {
                    // A result of 0 means no kept shop row sells this item.
                    int id = IsCanBuyMaterialsContainId(needTid);
                    if (id != 0)
                    {
                        ShopGroupObj data = StaticData.GetData<ShopGroupObj>(id);
                        spend += (needNum - itemData.num) * data.per_price;
                    }
                    else
                    {
                        AlertPup.Instance()
                            .Alert(TextCsv.Load("Tips_equip_qualityup_lack_1"));
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                        return;
                    }
                }
            }
            // With nothing to buy the request is sent at once; otherwise ReqUpgradeQuality becomes
            // the purchase panel's callback and runs only if that panel calls it.
            if (spend <= 0)
            {
                ReqUpgradeQuality();
            }
            else
            {
                OpenConfirm(spend, ReqUpgradeQuality);
            }
        }

        /// <summary>
        /// Sends the quality-upgrade request for the current equipment's item id; the reply is
        /// handled later in the callback, where only Success raises OnEquipUpgradeQualitySuccess.
        /// </summary>
        private void ReqUpgradeQuality()
        {
            SoundPlay.Instance.PlayEffectByID(56);
            EquipDebug.LogClientNomal("请求装备升品");
            ReqUpQua reqUpQua = new ReqUpQua();
            reqUpQua.typeid = this.m_equipData.EquipItemId;
            // The saved guide record is attached only while the guide is running and its current
            // index is 10903.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10903)
                {
                    reqUpQua.guide_node = UserManager.Instance.GetGuideSaveRecord();
                }
            }

            DOAService.Instance.CallRemote<ReqUpQua>(
                game.common.Command.REQ_UPEQUIP_QUA
                , reqUpQua
                , game.common.Command.RET_UPEQUIP_QUA
                , bytes =>
                {
                    RetUpQua resUpQua = ProtobufHelper.DeSerialize<RetUpQua>(bytes);
                    EquipDebug.LogClientNomal("请求装备升品返回结果类型 retcode = " + resUpQua.retcode);
                    // The retcode is cast to EUpgradeQualityType; codes that match no listed case
                    // fall to default and show nothing.
                    switch ((EUpgradeQualityType)resUpQua.retcode)
                    {
                        case EUpgradeQualityType.Success:
                            // 播放升品特效
                            SuperGraphicRaycast.SetIsOpen(false, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_QUALITY);
                            if (OnEquipUpgradeQualitySuccess != null)
                            {
                                OnEquipUpgradeQualitySuccess(m_equipData);
                            }
                            break;

                        case EUpgradeQualityType.NotEnoughGold:
                            ShopTool.DoubleConfirmOpenAddGold();
                            break;

                        case EUpgradeQualityType.NotEnoughTowerCoin:
                            AlertPup.Instance()
                                .Alert(TextCsv.Load("Tips_equip_tower_coin_not_enough"));
                            break;

                        case EUpgradeQualityType.NotEnoughMaterial:
                            AlertPup.Instance()
                                .Alert(TextCsv.Load("Tips_equip_starup_lack_1"));
                            break;

                        case EUpgradeQualityType.ErrorLevel:
                            AlertPup.Instance()
                                .Alert(TextCsv.Load("Tips_equip_level_lack"));
                            break;

                        case EUpgradeQualityType.OtherError:
                            AlertPup.Instance()
                                .Alert(TextCsv.Load("Tips_equip_2"));
                            break;

                        default:
                            break;
                    }
                });
        }

        /// <summary>
        /// Packs the callback and the diamond total into a BuyMaterialModel and opens the
        /// buy-material panel with it; that panel decides whether the callback runs.
        /// </summary>
        private void OpenConfirm(int spend, Action callback)
        {
            BuyMaterialModel model = new BuyMaterialModel();
            model.CloseCallback = callback;
            model.SpendDiamond = spend;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.buyMaterialView, model);
        }

        /// <summary>
        /// 初始化可以购买材料的数据
        /// </summary>
        private void InitCanbuyMaterialData()
        {
            // The kept shop group ids come from buy_material_equipment of the CommonObj row with
            // id 1.
            int[] shopIds = StaticData.GetData<CommonObj>(1).buy_material_equipment;
            m_listShopDatas = new List<ShopGroupObj>();
            // The array is copied into a List so Contains can test each static ShopGroupObj once;
            // matching rows are kept in static-list order, and a duplicated id in the array adds
            // no extra rows.
            List<int> tmpList = new List<int>();
            for (int i = 0; i < shopIds.Length; i++)
            {
                tmpList.Add(shopIds[i]);
            }
            List<ShopGroupObj> shopGroupDatas = StaticData.GetList<ShopGroupObj>();
            for (int j = 0; j < shopGroupDatas.Count; j++)
            {
                if (!tmpList.Contains(shopGroupDatas[j].group_shop_id))
                {
                    continue;
                }
                m_listShopDatas.Add(shopGroupDatas[j]);
            }
        }

        /// <summary>
        /// 判断商店中是否包含了指定物品id
        /// </summary>
        private int IsCanBuyMaterialsContainId(int itemId)
        {
            // Linear search returning the ID of the first kept shop row whose group_type_id equals
            // the item id, or 0 when none does; with several matches the earliest in static-list
            // order wins.
            for (int i = 0; i < m_listShopDatas.Count; i++)
            {
                if (m_listShopDatas[i].group_type_id == itemId)
                {
                    return m_listShopDatas[i].ID;
                }
            }
            return 0;
        }
        #endregion
    }
}
