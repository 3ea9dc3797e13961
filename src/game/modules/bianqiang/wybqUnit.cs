/*
 * Base for hero-based hints. Each subclass names a StrongerHeroObj row through TableID and
 * supplies its own Filter, red-dot and Apply logic. This class loads that row and provides the
 * text, icon, bubble text and sort order.
 */
using System;
using UnityEngine;
using game.data;

namespace game.modules.bianqiang
{
    public abstract class wybqUnit : IComparable<wybqUnit>,ISays
    {
        public wybqUnit()
        {
            // TableID is read during construction, so overrides must not depend on state that
            // Apply sets.
            Data = StaticData.GetData<StrongerHeroObj>(TableID);
        }
        protected abstract int TableID
        { get; }

        public abstract void Apply(HeroData hd);
        public int Index
        {
            get { return 0; }
        }

        public bool Show()
        {
            return Filter && ShowReddot;
        }

        public string Says
        {
            get { return TextCsv.Load(Data.say); }
        }

        public abstract bool ShowReddot { get; }

        public abstract bool Filter { get; }

        public StrongerHeroObj Data { get; private set; }

        public string Icon
        {
            get { return Data.icon; }
        }

        public string Title
        {
            get { return TextCsv.Load(Data.name); }
        }

        public virtual int priority
        {
            get
            {
                int ret = 0;
                if (ShowReddot)
                {
                    ret += ushort.MaxValue + 1;
                }
                // Red-dot entries gain 65536, so for rank_id from 0 to 65535 they sort above the
                // rest, and rank_id orders entries within each group. For example, rank_id 3 gives
                // 131068 with a red dot and 65532 without.
                ret += ushort.MaxValue - Data.rank_id;
                return ret;
            }
        }
       
        public virtual string Desc
        {
            get { return ShowReddot ? TextCsv.Load(Data.desc) : TextCsv.Load(Data.lack_desc); }
        }

        public virtual void Go()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }
        public int CompareTo(wybqUnit other)
        {
            // Higher priority sorts first.
            return other.priority - priority;
        }
    }
}
