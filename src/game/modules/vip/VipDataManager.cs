/*
 * Holds the player's VIP state: level, experience, a red-dot flag and payment records keyed by VIP
 * level. Server pushes registered in RegisterServerPush update it. The VIP info sync sets level
 * and experience, capping the level at the highest index of the VIP table, and the payment sync
 * merges records into the dictionary. Both syncs end in UpdateRedDotState, which recomputes the
 * flag and dispatches VipRedDotStateChanged. Query methods walk the VIP table from level 0 up,
 * parsing each level's functions config into pairs of function type and a second number, to tell
 * whether a function is open, where it first appears and how many uses accumulate.
 * IsRequestSuccess turns VIP operation result codes into user alerts for the views.
 */
using game.modules.guild;
using jalvonia.game.common.manager;
using game.common.info.data;
using MsgPb;
using System;
using System.Collections.Generic;
using jalvonia.game.common.network;
using game.common;

using Assets.Scripts.lib.eventBus;
using game.modules.phpcount;

namespace game.modules.vip
{
    public class VipDataManager
    {
        /// <summary>
        /// Set by the constructor; Instance constructs on first access, which also reads the max
        /// level from the VIP table.
        /// </summary>
        private static VipDataManager m_Instance = null;

        /// <summary>
        /// Payment records keyed by VIP level; a level without a record counts as unclaimed in the
        /// red-dot checks.
        /// </summary>
        private Dictionary<int, VipPaymentInfo> m_VipPaymentInfoDic = new Dictionary<int, VipPaymentInfo>();

        #region Construtors

        public VipDataManager()
        {
            m_Instance = this;
            // Table row index is the VIP level, so N rows give a highest level of N-1; for
            // example, 11 rows give max level 10.
            this.VipMaxLevel = StaticData.GetList<VipObj>().Count - 1;
            this.VipLevel = 0;
            this.VipExp = 0;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// 实例化
        /// </summary>
        public static VipDataManager Instance { get { return m_Instance == null ? new VipDataManager() : m_Instance; } }
        /// <summary>
        /// 当前 Vip 经验值
        /// </summary>
        public ulong VipExp { get; private set; }
        /// <summary>
        /// 当前 Vip 最大等级
        /// </summary>
        public int VipMaxLevel { get; private set; }
        /// <summary>
        /// 当前 Vip 等级
        /// </summary>
        public int VipLevel { get; private set; }

        /// <summary>
        /// 是否需要显示红点
        /// </summary>
        public bool IsNeedShowRedDot { get; private set; }
        #endregion

        #region Set Data

        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="vipLv"></param>
        /// <param name="exp"></param>
        public void SetData(int vipLv, ulong exp)
        {
            // Drops all payment records; until a payment sync refills them, every level from 1 to
            // VipLevel reads as unclaimed.
            this.ClearData();
            // VIP 等级系统过长时或服务器越权发送 Vip 等级时强制限制 Vip 等级
            this.VipLevel = vipLv;
            // Capped to the table range; for example, a level of 12 against a max of 10 is stored
            // as 10.
            if (this.VipLevel > this.VipMaxLevel)
            {
                SuperDebug.Log("<color=#ff0000>=== Vip level is bigger than client table numbers. ===</color>");
                this.VipLevel = this.VipMaxLevel;
            }
            //低版本《增加这条赋值》可以删除，但必须确保万无一失
            UserManager.Instance.UserInfo.vip_level = (uint)this.VipLevel;

            this.VipExp = exp;
            // Recomputes the flag from the just-cleared records and dispatches the change event.
            this.UpdateRedDotState();
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            m_VipPaymentInfoDic.Clear();
        }

        /// <summary>
        /// 检查该 Vip 等级的该功能是否开启
        /// PS。大于该 Vip 等级可直接返回未开启
        /// </summary>
        /// <returns><c>true</c>, if vip func is unlock was checked, <c>false</c> otherwise.</returns>
        /// <param name="VipLevel">Vip level.</param>
        /// <param name="funcType">Func type.</param>
        public bool CheckVipFuncIsUnlock(int VipLevel, VipFuncType funcType)
        {
            // The VipLevel parameter shadows the property, so the check uses the caller's level,
            // not the player's; true if any level from 0 to that level lists funcType with a
            // non-zero second value.
            List<VipObj> vipObjs = StaticData.GetList<VipObj>();

            for (int i = 0; i < vipObjs.Count; i++)
            {
                // 尝试提供非当前 Vip 等级的开启条件
                if (VipLevel < i)
                {
                    return false;
                }

                VipObj vipObj = vipObjs[i];

                // ===== 解析 vip 功能列表 =====

                List<string[]> funcDatas = GuildCommonUse.TransConfig(vipObj.functions);

                for (int j = 0; j < funcDatas.Count; j++)
                {
                    // 此类型功能开启 并 允许功能开启次数 不为 0
                    if (int.Parse(funcDatas[j][0]) == (int)funcType && int.Parse(funcDatas[j][1]) != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 获得功能开启的Vip等级
        /// </summary>
        /// <returns>功能开启的Vip等级.</returns>
        /// <param name="funcType">Func type.</param>
        public int GetFuncOpenVipLevel(VipFuncType funcType)
        {
            // Returns the first table level that lists funcType at all, whatever its second value;
            // if no level lists it, the loop runs out and returns vipObjs.Count, one past the
            // highest level.
            List<VipObj> vipObjs = StaticData.GetList<VipObj>();

            bool isFind = false;
            int i = 0;
            for (; i < vipObjs.Count; i++)
            {
                VipObj vipObj = vipObjs[i];

                // ===== 解析 vip 功能列表 =====

                List<string[]> funcDatas = GuildCommonUse.TransConfig(vipObj.functions);
  
                for (int j = 0; j < funcDatas.Count; j++)
                {
                    if (int.Parse(funcDatas[j][0]) == (int)funcType)
                    {
                        isFind = true;
                        break;
                    }
                }

                // isFind also breaks the outer loop, leaving i at the matching level.
                if (isFind)
                {
                    break;
                }
            }

            return i;
        }
        /// <summary>
        /// 获取当前 VIP 等级的功能累积次数
        /// </summary>
        /// <returns>The vip func with count.</returns>
        /// <param name="VipLevel">Vip level.</param>
        /// <param name="funcType">Func type.</param>
        public int GetVipFuncWithCount(int VipLevel, VipFuncType funcType)
        {
            int counterNums = 0;
            // Sums limit_count over every funcType entry from level 0 to VipLevel inclusive; here
            // the second value is read as a VipCounterObj id. Example: level 0 lists it with a
            // counter limit of 2 and level 2 with a limit of 3, so VipLevel 2 gives 5.
            List<VipObj> vipObjs = StaticData.GetList<VipObj>();
            // 遍历每一个等级（因为累加策划就是只累加允许累加的，而开启次数都是0）
            for (int i = 0; i < vipObjs.Count; i++)
            {
                // 不遍历大于当前 Vip 等级的功能
                if (VipLevel < i)
                {
                    break;
                }
                VipObj vipObj = vipObjs[i];

                // 解析遍历到的 Vip 等级中包含的所有功能
                List<string[]> funcDatas = GuildCommonUse.TransConfig(vipObj.functions);

                // 遍历该 Vip 等级的所有功能
                for (int j = 0; j < funcDatas.Count; j++)
                {
                    // 同类型的功能
                    if (int.Parse(funcDatas[j][0]) != (int)funcType)
                    {
                        continue;
                    }
                    // 当该 Vip 等级的该功能允许累加时，进行累加
                    VipCounterObj vipCounterObj = StaticData.GetData<VipCounterObj>(int.Parse(funcDatas[j][1]));
                    counterNums += vipCounterObj.limit_count;
                }
            }
            return counterNums;
        }
        #endregion

        #region Server Response Methods

        /// <summary>
        /// Must be called for the two sync pushes to reach this manager.
        /// </summary>
        public void RegisterServerPush()
        {
            // Vip 信息同步
            NetService.Instance().RegisterFeedback(Command.SYNC_VIP_INFO, ResponseSyncVipInfo);
            // Vip 数据同步
            NetService.Instance().RegisterFeedback(Command.SYNC_VIP_PAYMENT_INFO, ResponseSyncVipPaymentInfo);
            
        }

        private void ResponseSyncVipInfo(byte[] bytes)
        {
            SyncVipInfo sync = ProtobufHelper.DeSerialize<SyncVipInfo>(bytes);
            // The old level is kept so that, after capping, the code can tell whether the level
            // really changed.
            bool isVipLvChanged = false;
            int oldVipLevel = this.VipLevel;
            if (this.VipLevel != sync.level)
            {
                isVipLvChanged = true;
                this.IsNeedShowRedDot = true;
            }
            // VIP 等级系统过长时或服务器越权发送 Vip 等级时强制限制 Vip 等级
            this.VipLevel = (int)sync.level;
            if (this.VipLevel > this.VipMaxLevel)
            {
                SuperDebug.Log("<color=#ff0000>=== Vip level is bigger than client table numbers. ===</color>");
                this.VipLevel = this.VipMaxLevel;
                // When capped, the change is reported only if the capped level differs from the
                // old one, and the dot set above is cleared; UpdateRedDotState below sets the dot again anyway.
                this.IsNeedShowRedDot = false;
                isVipLvChanged = oldVipLevel != this.VipLevel;
            }
            //低版本《增加这条赋值》可以删除，但必须确保万无一失
            UserManager.Instance.UserInfo.vip_level = (uint)this.VipLevel;
            // Experience is stored as sent, without range checks.
            this.VipExp = sync.exp;

            // Runs before the level-change event, so VipLevelChange listeners already see the
            // updated flag.
            this.UpdateRedDotState();
            //Vip等级上升
            if (isVipLvChanged)
            {
                EventBus.Instance.Dispatch(VipEventManager.VipLevelChange);
                PhpCountManager.Instance.VipChange(this.VipLevel);
                if(this.VipLevel == 1)
                {
                    CountToolTW.PurchaseVip1();
                }
                else if(this.VipLevel == 3)
                {
                    CountToolTW.PurchaseVip3();
                }
                else if(this.VipLevel == 5)
                {
                    CountToolTW.PurchaseVip5();
                }
                else if(this.VipLevel == 7)
                {
                    CountToolTW.PurchaseVip7();
                }
                else if(this.VipLevel == 10)
                {
                    CountToolTW.PurchaseVip10();
                }
            }
        }

        private void ResponseSyncVipPaymentInfo(byte[] bytes)
        {
            SyncVipPaymentInfo syncVipPaymentInfo = ProtobufHelper.DeSerialize<SyncVipPaymentInfo>(bytes);
            List<VipPaymentInfo> vipPaymentInfos = syncVipPaymentInfo.pay_info;
            // Records merge by level: a later record replaces the one for the same level, and
            // levels absent from the push keep their old record.
            for (int i = 0; i < vipPaymentInfos.Count; i++)
            {
                m_VipPaymentInfoDic[(int)vipPaymentInfos[i].level] = vipPaymentInfos[i];
            }
            this.UpdateRedDotState();
        }

        /// <summary>
        /// 是否已购买霸业宝盒的红利
        /// 购买霸业宝盒的红利固定为第一级特权
        /// </summary>
        /// <returns><c>true</c>, if vipl v1 award was bought, <c>false</c> otherwise.</returns>
        public bool IsBuyVip1Award()
        {
            // False until a record for level 1 has arrived.
            return m_VipPaymentInfoDic.ContainsKey(1) && m_VipPaymentInfoDic[1].is_buy;
        }

        /// <summary>
        /// 更新是否需要展示红点
        /// </summary>
        private void UpdateRedDotState()
        {
            // The flag turns true when any level from 1 to VipLevel has no record or a record with
            // is_get false; level 0 is never checked.
            this.IsNeedShowRedDot = false;
            // Fewer records than VipLevel means at least one of levels 1 to VipLevel is missing;
            // for example, 2 records at VipLevel 3.
            if (m_VipPaymentInfoDic.Count < VipLevel)
            {
                this.IsNeedShowRedDot = true;
            }
            else
            {
                for (int i = 1; i <= this.VipLevel; i++)
                {
                    if (!m_VipPaymentInfoDic.ContainsKey(i))
                    {
                        this.IsNeedShowRedDot = true;
                        break;
                    }
                    if (!m_VipPaymentInfoDic[i].is_get)
                    {
                        this.IsNeedShowRedDot = true;
                        break;
                    }
                }

            }
            // Dispatched on every recompute, even when the flag did not change.
            EventBus.Instance.Dispatch(VipEventManager.VipRedDotStateChanged);
        }
        /// <summary>
        /// 判断一个区段是否有特权还未领取
        /// </summary>
        /// <returns><c>true</c>, if ge tp rivilege was hased, <c>false</c> otherwise.</returns>
        /// <param name="vipLv">Vip lv.</param>
        /// <param name="isBefore">If set to <c>true</c> is before.</param>
        public bool HasGiftToGet(int vipLv, bool isBefore)
        {
            // The cap to the player's level applies to the before-range only; the after-range
            // starts from the raw vipLv.
            int usedvipLv = vipLv;
            if (vipLv>VipLevel)
            {
                usedvipLv = VipLevel;
            }
            // Before checks levels 1 to usedvipLv - 1; after checks vipLv + 1 to VipLevel. With
            // VipLevel 5 and vipLv 3, before checks 1 and 2, and after checks 4 and 5. A level
            // counts when it has no record or is_get is false.
            if (isBefore)
            {
                for (int i = 1; i < usedvipLv; i++)
                {
                    if (!m_VipPaymentInfoDic.ContainsKey(i))
                    {
                        return true;
                    }
                    if (!m_VipPaymentInfoDic[i].is_get)
                    {
                        return true;
                    }
                }
            }
            else 
            {
                for (int i = vipLv+1; i <= this.VipLevel; i++)
                {
                    if (!m_VipPaymentInfoDic.ContainsKey(i))
                    {
                        return true;
                    }
                    if (!m_VipPaymentInfoDic[i].is_get)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Other Methods Wizh Vip

        /// <summary>
        /// 判断 Vip 操作是否成功，即给予不同成功用户反馈
        /// </summary>
        /// <returns><c>true</c>, if request success was ised, <c>false</c> otherwise.</returns>
        /// <param name="result">Result.</param>
        public bool IsRequestSuccess(uint result)
        {
            // Success returns true with no alert; each known failure shows its own alert text, and
            // unknown codes also log the raw value.
            switch ((VipOperateResult)result) {
                case VipOperateResult.VipOperateResult_Success: {
                        return true;
                    }
                case VipOperateResult.VipOperateResult_NotEnoughtMoney: {
                        AlertPup.Instance().AlertOfTextID("UI_Common_Text_40");
                        return false;
                    }
                case VipOperateResult.VipOperateResult_NotEnoughtVipLevel: {
                        AlertPup.Instance().AlertOfTextID("sign_6");
                        return false;
                    }
                case VipOperateResult.VipOperateResult_BoughtVipItem: {
                        AlertPup.Instance().AlertOfTextID("Vip_error_01");
                        return false;
                    }
                case VipOperateResult.VipOperateResult_GotVipItem: {
                        AlertPup.Instance().AlertOfTextID("Vip_error_02");
                        return false;
                    }
                default: {
                        AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                        SuperDebug.LogWarning("=== GZ server response result: "+result+" ===");
                        return false;
                    }
            }
        }


        /// <summary>
        /// 前往充值界面
        /// </summary>
        public void GotoChargeView()
        {
            // UIChargeVipView listens for this only while it is open, and switches to its recharge
            // tab.
            EventBus.Instance.Dispatch(VipEventManager.VipEventGotoCharge);
        }

        /// <summary>
        /// 根据 Vip 等级获取此 Vip 等级对应玩家充值数据
        /// </summary>
        /// <returns>The vip level interval.</returns>
        /// <param name="vipLevel">Vip level.</param>
        public VipPaymentInfo GetVipPaymentInfo(int vipLevel)
        {
            // Returns null when no record for that level has arrived.
            if (m_VipPaymentInfoDic.ContainsKey(vipLevel))
            {
                return m_VipPaymentInfoDic[vipLevel];
            }
            return null;
        }
        /// <summary>
        /// 获取vip是否需要显示的红点
        /// </summary>
        public bool CheckMainMenuRedDot()
        {
            // Same test as the loop in UpdateRedDotState, but it only returns the answer, without
            // setting the flag or dispatching.
            for (int i = 1; i <= this.VipLevel; i++)
            {
                if (m_VipPaymentInfoDic.ContainsKey(i))
                {
                    if (!m_VipPaymentInfoDic[i].is_get)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查当前 VIP 等级是否达到最大
        /// </summary>
        /// <returns><c>true</c>, if vip level is max was checked, <c>false</c> otherwise.</returns>
        public bool CheckVipLevelIsMax()
        {
            // Both syncs cap VipLevel at the max, so this is true when the two are equal.
            return this.VipLevel >= this.VipMaxLevel;
        }
        #endregion
    }
}
