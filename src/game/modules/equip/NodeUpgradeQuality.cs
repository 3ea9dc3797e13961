/*
 * Base node for upgrading an equipment's quality. Subclasses override Active and SetData and must
 * set m_equipData before the button handler runs. The handler checks, in order, feature unlock,
 * hero level, tower coin, arena coin, gold, max quality and materials, and stops at the first
 * failure with a prompt. It then sends ReqUpQua with the equipment's item ID and turns the reply's
 * retcode into a prompt or the success callback.
 */
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.data;
using game.modules.bag;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.equip
{
    public class NodeUpgradeQuality : MonoBehaviour, INodeUpgradeBase
    {
        /// <summary>
        /// Called only on a successful reply, with the same EquipData instance this node holds.
        /// This node does not update that data itself.
        /// </summary>
        public EquipCommonUse.DOnEquipUpgradeQualitySuccess OnEquipUpgradeQualitySuccess;

        protected EquipData m_equipData;

        /// <summary>
        /// The values are matched against the server's retcode. A code outside these cases matches
        /// no switch branch and shows nothing.
        /// </summary>
        protected enum EUpgradeQualityType: int
        {
            /// <summary>
            /// 成功
            /// </summary>
            Success = 0,
            /// <summary>
            /// 不足金币
            /// </summary>
            NotEnoughGold = 1,
            /// <summary>
            /// 不足爬塔币
            /// </summary>
            NotEnoughTowerCoin = 2,
            /// <summary>
            /// 不足材料
            /// </summary>
            NotEnoughMaterial = 3,
            /// <summary>
            /// 等级不够
            /// </summary>
            ErrorLevel = 4,
            /// <summary>
            /// 不足竞技币
            /// </summary>
            NotEnoughAreaCoin = 5,
            /// <summary>
            /// 其他错误
            /// </summary>
            OtherError = 6,
        }

        public NodeUpgradeQuality()
        { }

        public virtual void Active(bool isActive)
        { }

        public virtual void SetData(EquipData equipData)
        { }

        protected virtual void OnBtnUpgradeQualityClicked(GameObject obj)
        {
            var error = string.Empty;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipQualityUpgrade, out error))
            {
                if (!string.IsNullOrEmpty(error))
                    AlertPup.Instance().Alert(error);
                return;
            }

            // The cost row is taken from the current EquipQualityId, so every check below is
            // against the cost of the next quality step.
            var qualityData = StaticData.GetData<EquipmentQualityObj>(m_equipData.EquipQualityId);
            HeroData fatherhero = HeroDataManager.Instance.HeroDataDic[m_equipData.HeroId];
            if (fatherhero == null)
            {
                EquipDebug.LogError("heroData == null，id = " + m_equipData.HeroId);
                return;
            }
            // upgrade_condition is compared with the hero's level, not the equipment's level.
            if (fatherhero.Level < qualityData.upgrade_condition)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                return;
            }

            // commonObj supplies the item IDs that stand for tower coin and ladder coin, which the
            // resource-jump view uses.
            var commonObj = StaticData.GetData<CommonObj>(1);
            if (ShopTool.GetCurrencyCount(CurrencyType.CT_TOWER_COIN) < qualityData.consume_tower_coin)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                // The ItemData holds the player's current amount, and needNum carries the required
                // amount for the jump view.
                var itemData = new ItemData(commonObj.consume_tower_coin, ShopTool.GetCurrencyCount(CurrencyType.CT_TOWER_COIN));
                itemData.needNum = qualityData.consume_tower_coin;
                ReqResourceJump(itemData);
                return;
            }

            if (ShopTool.GetCurrencyCount(CurrencyType.CT_ARENA_COIN) < qualityData.consume_ladder_coin)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                var itemData = new ItemData(commonObj.consume_ladder_coin, ShopTool.GetCurrencyCount(CurrencyType.CT_ARENA_COIN));
                itemData.needNum = qualityData.consume_ladder_coin;
                ReqResourceJump(itemData);
                return;
            }

            // A gold shortfall opens the add-gold confirmation instead of the resource-jump view.
            if (UserManager.Instance.UserInfo.gold < qualityData.consume_gold)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }

            // The max-quality check comes after the currency checks, so at max quality a currency
            // shortfall prompt still shows first.
            if (qualityData.lv_max)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            // Each row is an item template ID and a required count. The first item that falls
            // short stops the request.
            var itemCfg = game.modules.guild.GuildCommonUse.TransConfig(qualityData.consume_item);
            for (int i = 0; i < itemCfg.Count; i++)
            {
                ItemData itemData = BagManager.Instance.GetItemDataByTid(int.Parse(itemCfg[i][0]));
                if (itemData.num < int.Parse(itemCfg[i][1]))
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_qualityup_lack_1"));
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    return;
                }
                
            }
            SoundPlay.Instance.PlayEffectByID(56);
            EquipDebug.LogClientNomal("请求装备升品");
            var tempMessage = new ReqUpQua();
            // The request carries only the equipment's item ID, and the server works out the
            // costs.
            tempMessage.typeid = m_equipData.EquipItemId;
            DOAService.Instance.CallRemote<ReqUpQua>(
                Command.REQ_UPEQUIP_QUA, tempMessage, Command.RET_UPEQUIP_QUA,
                (bytes) =>
                {                                                             
                    RetUpQua retMsg = ProtobufHelper.DeSerialize<RetUpQua>(bytes);
                    EquipDebug.LogClientNomal("请求装备升品返回结果类型 retcode = " + retMsg.retcode);
                    switch ((EUpgradeQualityType)retMsg.retcode)
                    {
                        case EUpgradeQualityType.Success:
                            {                                
                                // The raycast is closed under the quality-upgrade effect key
                                // before the callback runs, so the callback runs with it closed.
                                Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast.SetIsOpen(false, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_QUALITY);
                                if (this.OnEquipUpgradeQualitySuccess != null)
                                {
                                    this.OnEquipUpgradeQualitySuccess(m_equipData);
                                }
                                break;
                            }
                        case EUpgradeQualityType.NotEnoughGold:
                            {
                                // A gold shortfall reported by the server leads to the same
                                // add-gold confirmation as the client check.
                                ShopTool.DoubleConfirmOpenAddGold();
                                break;
                            }
                        case EUpgradeQualityType.NotEnoughTowerCoin:
                            {
                                AlertPup.Instance().AlertOfTextID("Tips_equip_tower_coin_not_enough");
                                break;
                            }
                        case EUpgradeQualityType.NotEnoughMaterial:
                            {
                                AlertPup.Instance().AlertOfTextID("Tips_equip_starup_lack_1");
                                break;
                            }
                        case EUpgradeQualityType.ErrorLevel:
                            {
                                AlertPup.Instance().AlertOfTextID("Tips_equip_level_lack");
                                break;
                            }
                        case EUpgradeQualityType.NotEnoughAreaCoin:
                            {
                                AlertPup.Instance().AlertOfTextID("Tips_jingjibi_buzu");
                                break;
                            }
                        case EUpgradeQualityType.OtherError:
                            {
                                AlertPup.Instance().AlertOfTextID("Tips_equip_2");
                                break;
                            }
                    }
                });
        }

        private void ReqResourceJump(ItemData itemData)
        {
            // When the jump view finishes, the node refreshes only if the equip view is still
            // shown and m_equipData is set. It does so by calling the virtual SetData with the
            // same data.
            UIResourceJumpManager.Instance.OpenResourceJumpView(itemData.itemid, itemData.num, itemData.needNum, () =>
            {
                if (ModuleVoAssemble.equipView.State != UIViewState.SHOW)
                {
                    return;
                }
                if (m_equipData == null)
                {
                    return;
                }
                SetData(m_equipData);
            });
        }
    }
}
