/*
 * Holds one guild's summary values. Every property has a protected setter, so only this class or a
 * subclass can fill them, and other code can only read them.
 */
namespace game.modules.guild
{
    public class GuildData
    {
        public ulong ID { get; protected set; }

        public int Icon { get; protected set; }

        public string Name { get; protected set; }

        public int Level { get; protected set; }

        public int ApplyLevel { get; protected set; }

        public int CurrentPeopleCount { get; protected set; }

        public int MaxPeopleCount { get; protected set; }

        public int Rank { get; protected set; }

        public string Introduce { get; protected set; }

        public int FightPower { get; protected set; }

        public string LeaderName { get; protected set; }

        public ulong LeaderId { get; protected set; }
    }
}
