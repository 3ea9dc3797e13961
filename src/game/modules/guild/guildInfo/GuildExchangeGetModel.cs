/*
 * Carries what GuildExchangeGetView needs when it opens: the received fragment item, its current
 * count and limit, and the members who sent it.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildinfo
{
    public class GuildExchangeGetModel : PanelModelBase
    {
        public int getItemId;
        public int getItemCount;
        public int getItemCountLimit;
        /// <summary>
        /// Starts empty, so a model with no senders added makes the view show its no-sender text.
        /// </summary>
        public List<GuildExchangeSenderStruct> senders = new List<GuildExchangeSenderStruct>();
    }

    public struct GuildExchangeSenderStruct
    {
        public string name;
        public int level;
        public int headId;
        public bool isNew;

        public GuildExchangeSenderStruct(string name, int level, int headId, bool isNew)
        {
            this.name = name;
            this.level = level;
            this.headId = headId;
            this.isNew = isNew;
        }
    }
}
