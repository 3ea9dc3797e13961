/*
 * Records one kill from a volley: the volley's fire index, the monster id, the part hit, the hit
 * position, the kill flag and the score. ArrowFireResult builds one per matching kill event and
 * sums the scores of those marked as kills.
 */
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 单支箭矢命中怪物的结果
    /// </summary>
    public class HitMonsterResult
    {
        public int fireIndex;
        public int hitMonsterId;
        public ArrowHitMonsterPart hitPart;
        public Vector3 hitPosition;
        public bool isKill;
        public int score;

        /// <summary>
        /// _bulletIndex is stored as fireIndex, the volley index shared by three arrows.
        /// </summary>
        public HitMonsterResult(int _bulletIndex, int _hitMonsterId, ArrowHitMonsterPart _hitPart, Vector3 _hitPosition, bool _isKill, int _score)
        {
            this.fireIndex = _bulletIndex;
            this.hitMonsterId = _hitMonsterId;
            this.hitPart = _hitPart;
            this.hitPosition = _hitPosition;
            this.isKill = _isKill;
            this.score = _score;
        }
    }
}
