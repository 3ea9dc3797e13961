/*
 * Holds one player entry in a reward list: the player's id and name, and whether its reward has
 * been claimed. The constructor sets all three, and the fields stay public, so callers can update
 * isGet later.
 */
using game.common.effect;
using Assets.Scripts.lib.eventBus;
using game.modules.user;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace game.modules.operateActivity.OAArrow
{
    public class ArrowSendMePlayer
    {
        /// <summary>
        /// 玩家id
        /// </summary>
        public ulong playerId;
        /// <summary>
        /// 玩家名
        /// </summary>
        public string playerName;
        /// <summary>
        /// 奖励是否已领取
        /// </summary>
        public bool isGet;

        public ArrowSendMePlayer(ulong _playerId, string _playerName, bool _isGet)
        {
            this.playerId = _playerId;
            this.playerName = _playerName;
            this.isGet = _isGet;
        }
    }
}
