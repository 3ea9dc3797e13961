/*
 * Shows the level-upgrade step for a normal equipment piece below its maximum level: the current
 * and next level, the cost, and one or two attribute values now and at the next level. SetData
 * only fills labels and icons from the given equipment, and a resource-change event replays it
 * while the equipment view's State is 1. The two buttons send the same request with a Normal or
 * Advanced type after a local gold check. A successful reply raises OnEquipUpgradeLevelSuccess
 * with the number of levels gained.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.network;
using MsgPb;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui;
using game.common;
using game.modules.guild;
using game.modules.Shop;
using jalvonia.game.common.ui.model;
using ModelProxy = AssemblyCSharp.ResourceEventName;
using game.modules.bag;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;

namespace game.modules.equip
{
    /// <summary>
    /// H73 装备-普通装备-属性未满级节点
    /// </summary>
    public class NodeNormalNotMax : MonoBehaviour, INodeUpgradeBase
    {
        // 升级类型
        public enum EUpgradeType
        {
            /// <summary>
            /// The value is cast to int and sent as the request's type, so by declaration order
            /// Normal is 0 and Advanced is 1.
            /// </summary>
            Normal,         // 普通升级
            Advanced        // 高级升级
        }

        // 升级的返回值类型
        private enum EUpgradeRetType
        {
            /// <summary>
            /// The reply's ret maps onto these members by position: 0 is Success, 1 NotEnoughGold
            /// and so on up to 5 for Others, so reordering them changes the mapping.
            /// </summary>
            Success,
            NotEnoughGold,
            NotEnoughProps,
            NotEnoughLevel,
            NeedUpgradeQuality,
            Others
        }

        /// <summary>
        /// Null until SetData runs, which makes the currency refresh do nothing; the buttons read
        /// it when building the request.
        /// </summary>
        private EquipData m_equipData;      // 当前装备数据

        #region fields

        [UIChild("Image_equip_up_gold")]
        GameObject m_imgCurrency;

        [UIChild("Text_equip_up_gold_num")]
        UnityEngine.UI.Text m_textCurrencyNum;

        [UIChild("Text_equip_up_dj_num")]
        UnityEngine.UI.Text m_textCurrentLevel;

        [UIChild("Text_equip_up_dj_num2")]
        UnityEngine.UI.Text m_textCurrentLevel2;

        [UIChild("Text_equip_up_gj")]
        UnityEngine.UI.Text m_textAttribute1;

        [UIChild("Text_equip_up_gj_num")]
        UnityEngine.UI.Text m_currentAttribute1;

        [UIChild("Text_equip_up_gj_num2")]
        UnityEngine.UI.Text m_addAttribute1;

        [UIChild("Image_dj")]
        GameObject Image_dj;

        [UIChild("Image_gj")]
        GameObject Image_gj;

        [UIChild("Image_sm")]
        GameObject Image_sm;

        [UIChild("Text_equip_up_gj_2")]
        UnityEngine.UI.Text m_textAttribute2;

        [UIChild("Text_equip_up_gj_num_2")]
        UnityEngine.UI.Text m_currentAttribute2;

        [UIChild("Text_equip_up_gj_num2_2")]
        UnityEngine.UI.Text m_addAttribute2;

        [UIChild("comp_property_2")]
        GameObject m_compProperty2;

        [UIChild("btn_equip_up_sj")]
        GameObject m_btnUpgrade;

        [UIChild("btn_equip_up_yjsj")]
        GameObject m_btnOneKeyUpgrade;

        private float waitTime;

        #endregion


        #region public function

        /// <summary>
        /// Only toggles this node's GameObject; the shown data is not refreshed here.
        /// </summary>
        public void Active(bool isActive)
        {
            this.gameObject.SetActive(isActive);
        }

        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;

            // The level label shows "level/max" with only the level colored, e.g. level 7 of 30
            // gives the colored 7 followed by /30, and the next-level label shows 8.
            m_textAttribute1.text = EquipCommonUse.
                GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[0]);
            // 设置当前等级
            m_textCurrentLevel.text = string.Format("<color={0}>{1}</color>/{2}",
                AssemblyCSharp.ColorConst.GreenStr, equipData.Level.ToString()
                , EquipCommonUse.GetMaxLevel(equipData).ToString()); ;
            // 设置下一等级
            m_textCurrentLevel2.text = (equipData.Level + 1).ToString();

            // 设置升级的费用
            TextureUtil.SetImageWithPng(m_imgCurrency, 
                UICommonString.GetCurrencyIconName((CurrencyType)equipData.EquipObj.money_type), GameUIPath.Common);
            // The cost shown is GetUpgradeCurrencyNum, the same value ReqUpgrade compares with the
            // player's gold.
            m_textCurrencyNum.text = EquipCommonUse.SetCurrencyColor(game.common.CurrencyType.CT_GOLD,
                EquipCommonUse.GetUpgradeCurrencyNum(equipData));

            // Values for attribute slot 0 at the current level and at level + 1; both are
            // truncated to int, so the "add" label shows the next-level total rather than a
            // difference.
            float value = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0);

            float value2 = EquipTools.GetNomalEquipProperty(equipData, equipData.Level + 1, 0);

            // 设置当前属性的值
            m_currentAttribute1.text = ((int)value).ToString();
            // 增加的属性值
            m_addAttribute1.text = ((int)value2).ToString();
            // 图标
            TextureUtil.SetImageWithPng(Image_gj, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[0]), GameUIPath.Common);

            // 判断是否具有第二条属性，具有则显示
            bool hasSecondAttribute = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            // The second-attribute block is hidden when the equipment has at most one attribute,
            // and attribute_type[1] is only read when a second one exists.
            m_compProperty2.SetActive(hasSecondAttribute);
            if (hasSecondAttribute)
            {
                // 显示第二个属性的显示名称
                m_textAttribute2.text = EquipCommonUse.GetShowAttributeName(
                    (EEquipAttributeType)equipData.EquipObj.attribute_type[1]);

                value = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1);
                value2 = EquipTools.GetNomalEquipProperty(equipData, equipData.Level + 1, 1);

                // 显示第二个及属性的值
                m_currentAttribute2.text = ((int)value).ToString();
                m_addAttribute2.text = ((int)value2).ToString();

                TextureUtil.SetImageWithPng(Image_sm, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[1]), GameUIPath.Common);
            }
        }

        #endregion


        #region private function

        /// <summary>
        /// InitAllChildren binds the UIChild fields before the two button listeners are attached;
        /// OnDestroy removes the resource-change handler added here.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            // 事件绑定
            UIEventListener.Get(m_btnUpgrade).onClick = OnBtnUpgradeClicked;
            UIEventListener.Get(m_btnOneKeyUpgrade).onClick = OnBtnOneKeyUpgardeClicked;

            // 货币变化的监听
            EventBus.Instance.Add(ModelProxy.MAIN_RESOURCE_CHANGE, OnCurrencyChgCallback);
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

        // 当升级按钮被点击时
        private void OnBtnUpgradeClicked(GameObject obj)
        {
            // The sound plays before the gold check in ReqUpgrade, so it also plays when no
            // request is sent.
            SoundPlay.Instance.PlayEffectByID(56);
            ReqUpgrade(EUpgradeType.Normal);
        }

        // 当一键升级按钮被点击时
        private void OnBtnOneKeyUpgardeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            ReqUpgrade(EUpgradeType.Advanced);
        }

        // 请求升级
        private void ReqUpgrade(EUpgradeType type)
        {
            // 判断当前有没有足够的升级费用,没有的话弹出提示
            if (UserManager.Instance.UserInfo.gold < EquipCommonUse.GetUpgradeCurrencyNum(m_equipData))
            {
                // Only gold is checked locally, against GetUpgradeCurrencyNum for both types;
                // props, level and quality limits are reported by the server reply.
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }
            ReqUpLv reLuplv = new ReqUpLv();
            reLuplv.typeid = m_equipData.EquipItemId;
            reLuplv.type = (int)type;
            // The level is captured before the request so that the reply can work out how many
            // levels were gained.
            int equipLevel = m_equipData.Level;
            // At guide indexes 11803 and 11806 the saved guide record is attached to the request,
            // and a success at the same indexes dispatches RestartGuide to the guide object.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 11803 || Guide.Instance.nowIndex == 11806)
                {
                    reLuplv.guide_node = UserManager.Instance.GetGuideSaveRecord();
                }
            }

            DOAService.Instance.CallRemote<ReqUpLv>(
                game.common.Command.REQ_UPEQUIP_LV,
                reLuplv,
                game.common.Command.RET_UPEQUIP_LV,
                (bytes) =>
                {
                    RetUpLv resUplv = ProtobufHelper.DeSerialize<RetUpLv>(bytes);
                    // The reply code is cast to EUpgradeRetType by position; values that match no
                    // listed case fall to default and show nothing.
                    switch ((EUpgradeRetType)resUplv.ret)
                    {
                        // 装备升级成功
                        case EUpgradeRetType.Success:
                            if (Guide.isStart)
                            {
                                if (Guide.Instance.nowIndex == 11803 || Guide.Instance.nowIndex == 11806)
                                {
                                    SuperEvent event3 = new SuperEvent("RestartGuide");
                                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, event3);
                                }
                            }
                            // The effect call and the event are both skipped when no listener is
                            // subscribed.
                            if (OnEquipUpgradeLevelSuccess != null)
                            {
                                // 播放升级特效
                                SuperGraphicRaycast.SetIsOpen(false, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_LEVEL);
                                // The first argument is always false. Levels gained are 1 for
                                // Normal; otherwise it is the level EquipManager holds when the
                                // reply arrives minus the captured level, e.g. 12 - 7 = 5.
                                OnEquipUpgradeLevelSuccess(false,
                                    (int)type == 0 ? 1 :
                                    EquipManager.Instance.AllEquips[m_equipData.EquipItemId].Level - equipLevel);
                            }
                            break;

                        case EUpgradeRetType.NotEnoughGold:
                            ShopTool.DoubleConfirmOpenAddGold();
                            break;

                        case EUpgradeRetType.NotEnoughProps:
                            AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_starup_lack_1"));
                            break;

                        case EUpgradeRetType.NotEnoughLevel:
                            AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                            break;

                        case EUpgradeRetType.NeedUpgradeQuality:
                            AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_lack_exp"));
                            break;

                        case EUpgradeRetType.Others:
                            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_30"));
                            break;

                        default:
                            break;
                    }
                });
        }

        #endregion


        #region events

        /// <summary>
        /// Raised only after a successful reply; NodeUpgradeNormal subscribes to it and re-raises
        /// it.
        /// </summary>
        public event EquipCommonUse.DOnEquipUpgradeLevelSuccess OnEquipUpgradeLevelSuccess;

        #endregion
    }
}
