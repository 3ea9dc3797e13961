/*
 * Pools AchievementAward instances. GetAwardPrefab reuses a recycled award or instantiates the
 * prefab, and Recycle parks an award under this inactive object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game.modules.achievement
{
    public class AchievementAwardPrefabPool : MonoBehaviour
    {
        [SerializeField]
        private AchievementAward _awardPrefab;
        private List<AchievementAward> _canUseAwardPrefab = new List<AchievementAward>();
        private void Awake()
        {
            // Keeping the pool object inactive hides every recycled award parented under it.
            this.gameObject.SetActive(false);
        }
        public AchievementAward GetAwardPrefab()
        {
            AchievementAward award = null;
            if (_canUseAwardPrefab.Count > 0)
            {
                award = _canUseAwardPrefab[0];
                _canUseAwardPrefab.Remove(award);
            }
            else
            {
                award = GameObject.Instantiate(_awardPrefab);
                
            }
            // Callers must reparent the returned award; until then it stays under the inactive
            // pool.
            award.gameObject.SetActive(true);
            return award;
        }
        public void Recycle(AchievementAward award)
        {
            _canUseAwardPrefab.Add(award);
            // Passing false keeps the award's local transform values instead of its world
            // position.
            award.transform.SetParent(this.transform, false);
        }
    }

}
