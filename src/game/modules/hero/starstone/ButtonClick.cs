/*
 * Plays the sound with ID SoundID on each pointer click, and a SoundID of 0 plays nothing.
 */
using UnityEngine.EventSystems;

namespace game.modules.hero.starstone {

	public class ButtonClick:UnityEngine.MonoBehaviour, IPointerClickHandler {

		public int SoundID;

		public void OnPointerClick(PointerEventData eventData)
		{
			if (SoundID!=0)
			{
				SoundPlay.Instance.PlayEffectByID(SoundID);
			}
		}
	}
}
