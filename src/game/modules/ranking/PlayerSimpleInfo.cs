/*
 * Holds a player's id, name, head icon id, title id, level and a self flag, all set by the
 * constructor.
 */
namespace game.modules.ranking
{
    public class PlayerSimpleInfo
    {
        public ulong Id;
        public string Name;
        public int HeadIcon;
        public int TitleId;
        public int Lv;
        public bool IsSelf;

        public PlayerSimpleInfo(ulong id, string name, int icon, int title, int lv, bool self)
        {
            Id = id;
            Name = name;
            HeadIcon = icon;
            TitleId = title;
            Lv = lv;
            IsSelf = self;
        }
    }
}
