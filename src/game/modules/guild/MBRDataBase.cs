/*
 * Holds the member fields shared by guild members and join applicants. All setters are protected,
 * so only derived classes fill them.
 */
using System;
using System.Collections.Generic;
using MsgPb;

namespace game.modules.guild
{
    public class MBRDataBase
    {
        #region fields

        #endregion
        #region propeties

        public UInt64 ID { get; protected set; }

        public int Icon { get; protected set; }

        public string Name { get; protected set; }

        public int Level { get; protected set; }

        public int Vip { get; protected set; }

        public int FightPower { get; protected set; }

        public List<ConsortiaHeroItem> MBRHeroItemContainer { get; protected set; }
        #endregion
    }
}
