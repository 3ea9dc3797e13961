/*
 * Carries one working star stone task together with the ID of the player whose list it came from.
 */
using MsgPb;
using System;

namespace game.modules.starstonetask
{
    public class SSHelpData
    {
        public UInt64 UserID{get; set;}
        public StarStoneTask StarStoneTask { get; set; }
    }
}
