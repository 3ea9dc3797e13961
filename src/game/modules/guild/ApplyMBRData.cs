/*
 * Wraps ConsortiaApplyItem server records, each one a pending guild join application, into
 * ApplyMBRData objects. Each object carries the shared member fields of MBRDataBase plus the apply
 * time, and GetMBRDataList converts a whole message list.
 */
using System.Collections.Generic;
using MsgPb;

namespace game.modules.guild
{
    public class ApplyMBRData : MBRDataBase
    {
        #region properties

        public int ApplyTime { get; private set; }
        #endregion

        public ApplyMBRData(ConsortiaApplyItem consortiaApplyItem)
        {
            ID = consortiaApplyItem.id;
            Icon = consortiaApplyItem.icon;
            Name = consortiaApplyItem.name;
            Level = consortiaApplyItem.level;
            Vip = consortiaApplyItem.vip;

            FightPower = consortiaApplyItem.force_value;
            ApplyTime = consortiaApplyItem.apply_time;
            this.MBRHeroItemContainer = consortiaApplyItem.heros;
        }

        /// <summary>
        /// Output keeps the input order and length, one object per item; an empty input gives an
        /// empty list.
        /// </summary>
        public static List<ApplyMBRData> GetMBRDataList(List<ConsortiaApplyItem> listGuildMBRInfo)
        {
            List<ApplyMBRData> listGuildMbrData = new List<ApplyMBRData>();
            for (int i = 0; i < listGuildMBRInfo.Count; i++)
            {
                ApplyMBRData guildMbrData = new ApplyMBRData(listGuildMBRInfo[i]);
                listGuildMbrData.Add(guildMbrData);
            }
            return listGuildMbrData;
        }
    }
}
