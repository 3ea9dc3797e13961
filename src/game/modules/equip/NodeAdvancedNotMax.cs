/*
 * Shows and runs the level-up panel for an equip that is still below its cap; exclusive equips are
 * ignored. SetData fills in the level, exp bar and attribute texts. It also works out m_needExp,
 * the exp needed to reach the next break level, and resizes a pool of material items cloned from a
 * hidden template. Whenever a material count changes, ItemNumChageCallback adds up the selected
 * exp, works out how many levels it buys, and previews the attributes and gold cost. The one-key
 * button fills counts greedily up to m_needExp; the upgrade button sends the chosen materials to
 * the server and, on success, plays item effects and raises OnEquipUpgradeLevelSuccess. SetData
 * must run before any button or bus callback, because they all read m_equipData.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;
using game.common;
using game.common.ui.events;
using game.common.ui;
using Assets.Scripts.game.common.ui;
using MsgPb;
using jalvonia.game.common.network;
using game.data;
using jalvonia.game.common.manager;
using game.common.info.data;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib;
using AssemblyCSharp;

namespace game.modules.equip
{
    /// <summary>
    /// 强化装备详情升级
    /// </summary>
    public class NodeAdvancedNotMax : MonoBehaviour, INodeUpgradeBase
    {
        /// <summary>
        /// Raised from PlayEffects after a successful upgrade, always with the arguments (true, 1).
        /// </summary>
        public event EquipCommonUse.DOnEquipUpgradeLevelSuccess OnEquipUpgradeLevelSuccess;
        /// <summary>
        /// Exp still missing from the stored exp to the level returned by GetNextMaxLevel. Set in
        /// SetData and used both for the per-item remaining exp and for the one-key fill.
        /// </summary>
        private int m_needExp;
        /// <summary>
        /// Equip from the last SetData call. It stays null until then, which OnCurrencyChgCallback
        /// checks before doing anything.
        /// </summary>
        private EquipData m_equipData;
        #region 组件

        [UIChildAttribute("Content")]
        private Transform m_content;
        /// <summary>
        /// Template that CreateItem clones for each material slot. It is kept inactive except while
        /// a clone is being made.
        /// </summary>
        [UIChildAttribute("material_1")]
        private EquipMaterialItem m_singleModel;
        /// <summary>
        /// 当前等级
        /// </summary>
        [UIChildAttribute("Text_equip_up_high_dj_num")]
        private Text m_textLevel;
        /// <summary>
        /// 下一级等级
        /// </summary>
        [UIChildAttribute("Text_equip_up_dj_num2")]
        private Text m_textNextLevel;

        [UIChildAttribute("Panel_equip_up_high_dj_exp")]
        private Slider m_sliderExp;
        [UIChildAttribute("Text_equip_up_hight_dj_exp_num")]
        private Text m_textExp;

        [UIChildAttribute("Text_equip_up_high_gj")]
        private Text m_attrName1;
        [UIChildAttribute("Text_equip_up_high_gj_num")]
        private Text m_currentAttribute1;
        [UIChildAttribute("Text_equip_up_gj_num3")]
        private Text m_addAttribute1;

        [UIChildAttribute("Text_equip_up_high_gj_2")]
        private Text m_attrName2;
        [UIChildAttribute("Text_equip_up_high_gj_num_2")]
        private Text m_currentAttribute2;
        [UIChildAttribute("Text_equip_up_gj_num3_2")]
        private Text m_addAttribute2;
        [UIChildAttribute("comp_property2")]
        private GameObject m_compProperty2;

        [UIChildAttribute("btn_equip_up_high_yjtj")]
        private GameObject m_btnOneKeyAdd;
        [UIChildAttribute("btn_equip_up_high_sj")]
        private GameObject m_btnUpgrade;
        /// <summary>
        /// The currency icon and amount stay hidden until the selected materials cost more than
        /// zero gold.
        /// </summary>
        [UIChildAttribute("Image_equip_up_high_gold")]
        private GameObject m_imgCurrency;
        [UIChildAttribute("Text_equip_up_high_gold_num")]
        private Text m_textCurrencyNum;
        [UIChildAttribute("Image_dj")]
        private GameObject Image_dj;
        [UIChildAttribute("Image_gj")]
        private GameObject Image_gj;
        [UIChildAttribute("Image_sm")]
        private GameObject Image_sm;
        #endregion

        /// <summary>
        /// Pooled material items. After SetData they are index-aligned with m_currentItemObjs, one
        /// item per configured material.
        /// </summary>
        private List<EquipMaterialItem> m_listItem = new List<EquipMaterialItem>();
        /// <summary>
        /// Material configs for the current equip type, taken from StaticConfig.EquipMaterials.
        /// </summary>
        private List<ItemObj> m_currentItemObjs = new List<ItemObj>();
        /// <summary>
        /// Shows or hides the node and resets the effect on every pooled item either way.
        /// </summary>
        public void Active(bool isActive)
        {
            gameObject.SetActive(isActive);
            for (int i = 0; i < m_listItem.Count; i++)
            {
                m_listItem[i].InitEffect();
            }
        }
        /// <summary>
        /// 根据传入的装备数据显示
        /// </summary>
        /// <param name="equipData"></param>
        public void SetData(EquipData equipData)
        {
            // Exclusive equips return early (GetExp would give 0 for them), so every field and
            // text keeps its previous state.
            if (equipData.Type == EEquipType.Exclusive)
            {
                return;
            }
            m_equipData = equipData;
            // The current level is drawn green over the equip's max level. Until materials are
            // chosen, the next-level text equals the current level.
            m_textLevel.text = string.Format("<color={0}>{1}</color>/{2}",ColorConst.GreenStr, equipData.Level,
                                                              EquipCommonUse.GetMaxLevel(equipData));
            m_textNextLevel.text = equipData.Level.ToString();
            m_needExp = 0;
            // Passing true reads the handbook gold column for manual equips; any other type reads
            // the badge exp column.
            int exp = GetExp(equipData.Level, equipData.Type == EEquipType.Manual, m_equipData);
            // When stored exp already meets the requirement, the text shows the requirement on
            // both sides. For example, 130 against 100 reads 100/100, and the slider is clamped to
            // 1.
            m_textExp.text = equipData.Exp < exp ? equipData.Exp + "/" + exp : exp + "/" + exp;
            m_sliderExp.value = 1f * equipData.Exp / exp >= 1 ? 1 : 1f * equipData.Exp / exp;
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[m_equipData.HeroId];

            // Starts with what is missing in this level, then adds every full level between here
            // and the break. Example: level 15, next break 20, requirement 100 and stored exp 30
            // give 70, plus the requirements of levels 16 to 19.
            m_needExp = exp - equipData.Exp;
            int maxLevel = GetNextMaxLevel(m_equipData);
            for (int i = equipData.Level + 1; i < maxLevel; i++)
            {
                // Exp rows are keyed by money_level * 1000 + level, so money_level 2 at level 16
                // reads row 2016.
                EquipmentExpObj equipmentExpObj = StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + i);
                // Types other than Manual and Medal add nothing to m_needExp here.
                if (equipData.Type == EEquipType.Manual)
                {
                    m_needExp += equipmentExpObj.equipment_handbook_gold;
                }
                else if (equipData.Type == EEquipType.Medal)
                {
                    m_needExp += equipmentExpObj.equipment_badge_exp;
                }
            }
            // Every type other than Manual uses the medal material list.
            m_currentItemObjs = equipData.Type == EEquipType.Manual
                                    ? StaticConfig.EquipMaterials[EEquipType.Manual]
                                    : StaticConfig.EquipMaterials[EEquipType.Medal];
            if (m_listItem.Count < m_currentItemObjs.Count)//需要创建一些
            {
                int diffCount = m_currentItemObjs.Count - m_listItem.Count;
                for (int i = 0; i < diffCount; i++)
                {
                    // The template is switched on only while each clone is made and switched off
                    // again, so it never shows in the list itself.
                    m_singleModel.gameObject.SetActive(true);
                    m_listItem.Add(CreateItem());
                    m_singleModel.gameObject.SetActive(false);
                }
            }
            else if (m_listItem.Count > m_currentItemObjs.Count)//需要删除一些
            {
                // Walks backwards so RemoveAt never shifts an index still to be visited. Each
                // surplus item is unhooked and destroyed before it leaves the list.
                for (int i = m_listItem.Count - 1; i > m_currentItemObjs.Count - 1; i--)
                {
                    RemoveItem(m_listItem[i]);
                    m_listItem.RemoveAt(i);
                }
            }
            for (int i = 0; i < m_currentItemObjs.Count; i++)
            {
                // Each slot gets a new ItemData built from the bag entry's id, count and uid, with
                // needNum reset to 0. The slot is also given the total exp still needed.
                ItemData bagCount = BagManager.Instance.GetItemDataByTid(m_currentItemObjs[i].ID);
                ItemData data = new ItemData(bagCount.itemid, bagCount.num);
                data.needNum = 0;
                data.uid = bagCount.uid;
                m_listItem[i].SetData(data, m_needExp);
            }
            // The icon follows the equip's money_type but stays hidden with the amount until
            // ItemNumChageCallback finds a nonzero gold cost.
            TextureUtil.SetImageWithPng(m_imgCurrency, UICommonString.GetCurrencyIconName((CurrencyType)equipData.EquipObj.money_type), GameUIPath.Common);
            m_textCurrencyNum.gameObject.SetActive(false);
            m_imgCurrency.SetActive(false);

            m_attrName1.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[0]);
            // With nothing selected yet, the after-upgrade value is set to the current level's
            // value.
            float property = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0);
            float addProperty = property;
            m_currentAttribute1.text = property + "%";
            m_addAttribute1.text = addProperty + "%";
            TextureUtil.SetImageWithPng(Image_gj, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[0]), GameUIPath.Common);

            // The second attribute row, read from attribute_type index 1, is shown only when the
            // equip has more than one property.
            bool haveSecond = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            m_compProperty2.SetActive(haveSecond);
            if (haveSecond)
            {
                m_attrName2.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[1]);
                property = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1);
                addProperty = property;
                m_currentAttribute2.text = property + "%";
                m_addAttribute2.text = addProperty + "%";
                TextureUtil.SetImageWithPng(Image_sm, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[1]), GameUIPath.Common);
            }
        }
        #region MonoBehaviour
        private void Awake()
        {
            // Children must be bound first, because the template and buttons below are fields
            // filled by this call.
            this.InitAllChildren();
            m_singleModel.gameObject.SetActive(false);
            UIEventListener.Get(m_btnOneKeyAdd).onClick = OnBtnOneKeyAddClicked;
            UIEventListener.Get(m_btnUpgrade).onClick = OnBtnUpgradeClicked;
            // Subscribed here and removed in OnDestroy, so a destroyed node stops receiving
            // resource changes.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", OnCurrencyChgCallback); 
        }
        private void OnDestroy()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", OnCurrencyChgCallback);
        }
        #endregion     
        #region EventBus回调
        /// <summary>
        /// Re-runs the selection preview on a resource change, but only while the equip view is in
        /// the RUN state and an equip has been set.
        /// </summary>
        private void OnCurrencyChgCallback(SimpleEvent obj)
        {
            if (jalvonia.game.common.ui.ModuleVoAssemble.equipView.State != (int)ActState.RUN)
            {
                return;
            }
            if (m_equipData == null)
            {
                return;
            }

            ItemNumChageCallback();
        }

        #endregion
        #region 方法
        /// <summary>
        /// 根据素材信息，创建一个素材信息子模型
        /// </summary>
        /// <returns></returns>
        private EquipMaterialItem CreateItem()
        {
            // Clones the template under m_content, copies its scale and forces local z to 0. Both
            // item events are hooked here and unhooked in RemoveItem.
            EquipMaterialItem listItem = GameObject.Instantiate<EquipMaterialItem>(m_singleModel);
            listItem.transform.SetParent(m_content);
            listItem.transform.localScale = m_singleModel.transform.localScale;
            listItem.transform.localPosition = new Vector3(listItem.transform.localPosition.x,
                                                           listItem.transform.localPosition.y, 0);
            listItem.OnItemNumChange += ItemNumChageCallback;
            listItem.ReqNeedHaveMaterial += ItemReqNeedHaveMaterialCallback;
            listItem.gameObject.SetActive(true);
            return listItem;
        }
        /// <summary>
        /// Returns the cap the equip can reach before its next quality break by taking the first
        /// break not below the level. Example with breaks [10, 20, 30]: level 15 gives 20, level 20
        /// gives 30, level 30 gives 30, and level 35 falls through and gives 35.
        /// </summary>
        public static int GetNextMaxLevel(EquipData equipData)
        {
            for (int i = 0; i < equipData.EquipObj.quality_up_level.Length; i++)
            {
                int breakLevel = equipData.EquipObj.quality_up_level[i];
                HeroData heroData = HeroDataManager.Instance.HeroDataDic[equipData.HeroId];

                if (breakLevel < equipData.Level)
                {
                    continue;
                }
                else if (breakLevel == equipData.Level)
                {
                    // At the last break there is no higher cap, so the current level is returned.
                    if (i == equipData.EquipObj.quality_up_level.Length - 1)
                    {
                        return equipData.Level;
                    }
                    int maxLevel = equipData.EquipObj.quality_up_level[i + 1];
                    return maxLevel;
                }
                else
                {
                    return breakLevel;
                }
            }
            return equipData.Level;
        }
        private void RemoveItem(EquipMaterialItem item)
        {
            // Both events are unhooked before the object is destroyed, so the item no longer calls
            // back into this node.
            item.OnItemNumChange -= ItemNumChageCallback;
            item.ReqNeedHaveMaterial -= ItemReqNeedHaveMaterialCallback;
            Destroy(item.gameObject);
        }
        /// <summary>
        /// 数量改变回调
        /// </summary>
        private void ItemNumChageCallback()
        {
            // Total exp of the selection, use_result times count for each item. For example, 3
            // items worth 100 each give 300.
            int exp = 0;
            for (int i = 0; i < m_listItem.Count; i++)
            {
                ItemObj itemObj = m_listItem[i].ItemData.itemObj;
                exp += itemObj.use_result * m_listItem[i].CurrentNum;
            }
            // Every item receives the exp still missing after the current selection, floored at 0.
            int diff = m_needExp - exp;
            for (int i = 0; i < m_listItem.Count; i++)
            {
                m_listItem[i].NeedExp(diff <= 0 ? 0 : diff);
            }
            // Spends the selected exp level by level, adding stored exp on each test. Example:
            // stored 30, selected 200, requirements 100 then 120. 230 ≥ 100 leaves 100 at level
            // +1; 130 ≥ 120 leaves −20 at level +2; then 10 is tested against the next
            // requirement.
            int currentLevel = m_equipData.Level;
            int leftExp = exp;
            // Here any type that is not Medal reads the handbook column.
            while (leftExp + m_equipData.Exp >= GetExp(currentLevel, m_equipData.Type == EEquipType.Medal ? false : true, m_equipData))
            {
                leftExp -= GetExp(currentLevel, m_equipData.Type == EEquipType.Medal ? false : true, m_equipData);
                currentLevel++;
            }
            m_textLevel.text = m_equipData.Level.ToString();
            m_textNextLevel.text = currentLevel.ToString();
            int[] section = EquipCommonUse.GetEquipLevelSection(m_equipData, m_equipData.Level);
            float property = EquipTools.GetNomalEquipProperty(m_equipData, m_equipData.Level, 0);
            // If the selection reaches no new level, the preview repeats the current value;
            // otherwise it shows the value at the simulated level.
            float next = currentLevel - m_equipData.Level <= 0 ? EquipTools.GetNomalEquipProperty(m_equipData, m_equipData.Level, 0) : EquipTools.GetNomalEquipProperty(m_equipData, currentLevel, 0);
            m_currentAttribute1.text = property + "%";
            m_addAttribute1.text = next + "%";
            bool haveSecond = EquipCommonUse.GetEquipPropertyLenth(m_equipData) > 1;
            if (haveSecond)
            {
                property = EquipTools.GetNomalEquipProperty(m_equipData, m_equipData.Level, 1);
                next = currentLevel - m_equipData.Level <= 0 ? EquipTools.GetNomalEquipProperty(m_equipData, m_equipData.Level, 1) : EquipTools.GetNomalEquipProperty(m_equipData, currentLevel, 1);
                m_currentAttribute2.text = property + "%";
                m_addAttribute2.text = next + "%";
            }
            // With nothing selected, the bar falls back to stored exp against this level's
            // requirement, and the gold cost is hidden.
            if (exp <= 0)
            {
                int thisLevelNeedExp = GetExp(m_equipData.Level, m_equipData.Type == EEquipType.Manual, m_equipData);
                m_textExp.text = m_equipData.Exp < thisLevelNeedExp ? m_equipData.Exp + "/"
                                 + thisLevelNeedExp
                                 : thisLevelNeedExp + "/" + thisLevelNeedExp;
                m_sliderExp.value = 1f * m_equipData.Exp / thisLevelNeedExp >= 1 ? 1 : 1f * m_equipData.Exp / thisLevelNeedExp;
                m_textCurrencyNum.gameObject.SetActive(false);
                m_imgCurrency.SetActive(false);

            }
            else
            {
                // The bar shows what is left inside the simulated level, (leftExp + stored exp)
                // over that level's requirement, drawn in green. Continuing the example, it reads
                // 10 over the requirement at level +2.
                int toExp = GetExp(currentLevel, m_equipData.Type == EEquipType.Medal ? false : true, m_equipData);
                m_sliderExp.value = 1f * (leftExp + m_equipData.Exp) / toExp;
                m_textExp.text = (leftExp + m_equipData.Exp) + "/" + toExp;
                m_textExp.text = (exp <= 0) ? "<color='white'>" + m_textExp.text + "</color>" : "<color=#32E531FF>" + m_textExp.text + "</color>";
                // Gold cost is use_result × equip_consume_ratio × count, summed over items. For
                // example, use_result 100, ratio 2 and 3 items cost 600; the one-key and upgrade
                // handlers use the same formula.
                int totalCurrency = 0;
                int consumeRatio = StaticData.GetData<CommonObj>(1).equip_consume_ratio;
                for (int i = 0; i < m_listItem.Count; i++)
                {
                    totalCurrency += m_listItem[i].ItemData.itemObj.use_result * consumeRatio * m_listItem[i].CurrentNum;
                }
                m_textCurrencyNum.text = EquipCommonUse.SetCurrencyColor(CurrencyType.CT_GOLD, totalCurrency);
                m_textCurrencyNum.gameObject.SetActive(totalCurrency > 0);
                m_imgCurrency.SetActive(totalCurrency>0);
            }
        }
        /// <summary>
        /// Reads the exp needed at a level from row money_level * 1000 + level: handbook gold when
        /// isManual is true, badge exp otherwise. Exclusive equips log a message and get 0.
        /// </summary>
        public static int GetExp(int level, bool isManual, EquipData equipData)
        {
            if (equipData.Type == EEquipType.Exclusive)
            {
                EquipDebug.LogClientNomal("专属装备是不能升级的！");
                return 0;
            }
            EquipmentExpObj equipmentExpObj =
                    StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + level);
            return isManual ? equipmentExpObj.equipment_handbook_gold : equipmentExpObj.equipment_badge_exp;
        }
        #endregion

        #region UI回调
        /// <summary>
        /// Clears all counts, then fills items in list order until m_needExp is covered. Nothing
        /// changes when no exp is needed.
        /// </summary>
        private void OnBtnOneKeyAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            int heroLevel = HeroDataManager.Instance.HeroDataDic[m_equipData.HeroId].Level;
            if (m_needExp <= 0)
            {
                return;
            }
            int needExp = m_needExp;
            int index = 0;
            EquipDebug.LogWarning("Count = " + m_listItem.Count);
            for (int i = 0; i < m_listItem.Count; i++)
            {
                // Counts are cleared first, so earlier manual picks do not add to the fill.
                m_listItem[i].CurrentNum = 0;
            }
            while (needExp > 0 && index < m_listItem.Count)
            {
                EquipDebug.LogClientNomal("index = " + index);
                ItemData itemData = m_listItem[index].ItemData;
                int exp = itemData.itemObj.use_result;
                int useNum = 0;
                // Takes the whole stack when the need is at least its total exp; otherwise it
                // rounds the need up to whole items. Example: need 250, 100 exp each, 5 owned
                // gives 2 + 1 = 3 items, and need becomes −50, ending the loop.
                useNum = needExp >= exp * itemData.num ? itemData.num : ((needExp / exp) + ((needExp % exp > 0) ? 1 : 0));

                needExp -= useNum * exp;
                m_listItem[index].CurrentNum = useNum;
                index++;
            }
            // Recomputes only the gold cost text for the filled counts.
            int totalCurrency = 0;
            int consumeRatio = StaticData.GetData<CommonObj>(1).equip_consume_ratio;
            for (int i = 0; i < m_listItem.Count; i++)
            {
                totalCurrency += m_listItem[i].ItemData.itemObj.use_result * consumeRatio * m_listItem[i].CurrentNum;
            }
            m_textCurrencyNum.text = EquipCommonUse.SetCurrencyColor(CurrencyType.CT_GOLD, totalCurrency);
        }
        /// <summary>
        /// Builds the level-up request from the items with a positive count and totals their gold
        /// cost before anything is sent.
        /// </summary>
        private void OnBtnUpgradeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            MsgPb.ReqUpSpecialLv reqUpSpecialLv = new ReqUpSpecialLv();
            reqUpSpecialLv.typeid = m_equipData.EquipItemId;
            int totalCurreny = 0;
            int consumeRatio = StaticData.GetData<CommonObj>(1).equip_consume_ratio;
            for (int i = 0; i < m_listItem.Count; i++)
            {
                if (m_listItem[i].CurrentNum <= 0)
                {
                    continue;
                }
                upitem item = new MsgPb.upitem();
                item.itemid = m_listItem[i].ItemData.itemid;
                item.itemnum = m_listItem[i].CurrentNum;
                totalCurreny += m_listItem[i].ItemData.itemObj.use_result * consumeRatio * m_listItem[i].CurrentNum;
                reqUpSpecialLv.items.Add(item);
            }
            int currentExp = GetExp(m_equipData.Level, m_equipData.Type == EEquipType.Manual, m_equipData);
            // With no material picked, the request still goes out if stored exp already meets this
            // level's requirement; otherwise a lack-of-exp tip is shown.
            if (reqUpSpecialLv.items.Count == 0 && m_equipData.Exp < currentExp)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_lack_exp"));
                return;
            }
            // A local gold check opens the add-gold confirmation instead of calling the server.
            if (UserManager.Instance.UserInfo.gold < totalCurreny)
            {
                Shop.ShopTool.DoubleConfirmOpenAddGold();
                return;
            }
            EquipDebug.LogClientNomal("请求高级装备升级");
            // The reply is decoded as RetSpecialUpLv and its ret code is cast to EUpgradeRetType.
            // Success starts the effect coroutine, each failure shows its own tip, and codes
            // outside the enum show nothing.
            DOAService.Instance.CallRemote(Command.REQ_UPEQUIP_SPLV, reqUpSpecialLv, Command.RET_UPEQUIP_SPLV,
                                             (bytes) =>
                                             {
                                                 MsgPb.RetSpecialUpLv retSpecialUpLv =
                                                    ProtobufHelper.DeSerialize<MsgPb.RetSpecialUpLv>(bytes);
                                                 EquipDebug.LogServiceNomal("请求高级装备升级返回的结果： retcode = " +
                                                          (EUpgradeRetType)retSpecialUpLv.ret);

                                                 switch ((EUpgradeRetType)retSpecialUpLv.ret)
                                                 {
                                                     case EUpgradeRetType.Success:
                                                         StartCoroutineManager.Start(PlayEffects());
                                                         break;
                                                     case EUpgradeRetType.NotEnoughMoney:
                                                         Shop.ShopTool.DoubleConfirmOpenAddGold();
                                                         break;
                                                     case EUpgradeRetType.NotEnoughProps:
                                                         AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_starup_lack_1"));
                                                         break;
                                                     case EUpgradeRetType.NotEnoughLevel:
                                                         AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                                                         break;
                                                     case EUpgradeRetType.NeedUpgradeQuality:
                                                         AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_1"));
                                                         break;
                                                     case EUpgradeRetType.Others:
                                                         AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_2"));
                                                         break;
                                                 }
                                             });
        }
        /// <summary>
        /// Calls SuperGraphicRaycast.SetIsOpen(false) with the upgrade-effect key and plays every
        /// item's effect. After 0.2 seconds it raises OnEquipUpgradeLevelSuccess.
        /// </summary>
        private IEnumerator PlayEffects()
        {
            SuperGraphicRaycast.SetIsOpen(false, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_LEVEL);
            for (int i = 0; i < m_listItem.Count; i++)
            {
                m_listItem[i].PlayEffect();
            }
            yield return Yielders.WaitForSeconds(0.2f);
            if (OnEquipUpgradeLevelSuccess != null)
            {
                OnEquipUpgradeLevelSuccess(true, 1);
            }
        }

        /// <summary>
        /// Ret codes read from RetSpecialUpLv.ret. The numeric values are what the server reply is
        /// cast against.
        /// </summary>
        private enum EUpgradeRetType
        {
            Success = 0,
            NotEnoughMoney = 1,
            NotEnoughProps = 2,
            NotEnoughLevel = 3,
            NeedUpgradeQuality = 4, //当作品阶还没上去升级时候的返回
            Others = 5,
        }
        /// <summary>
        /// Opens the resource-jump view with the material's id, owned count and needed count. When
        /// the view's callback runs, EQUIP_NEED_REFRESH is dispatched on the event bus.
        /// </summary>
        private void ItemReqNeedHaveMaterialCallback(ItemData itemData)
        {
            UIResourceJumpManager.Instance.OpenResourceJumpView(itemData.itemid, itemData.num, itemData.needNum, () =>
            {
                EventBus.Instance.Dispatch(EquipTypeConst.EQUIP_NEED_REFRESH);
            });
        }
        #endregion

    }
}
