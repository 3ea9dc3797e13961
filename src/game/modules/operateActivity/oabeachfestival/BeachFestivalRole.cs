/*
 * Plays sound effect 146 when PlaySound is called and keeps no state.
 */
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
	public class BeachFestivalRole : MonoBehaviour {

        public void PlaySound()
        {
            SoundPlay.Instance.PlayEffectByID(146);
        }

	}
}
