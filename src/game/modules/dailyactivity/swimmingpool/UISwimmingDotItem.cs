/*
 * Shows or hides its Image_dot_select child through ShowSelect.
 */
using UnityEngine;

namespace game.modules.dailyactivity.swimmingpool
{
	public class UISwimmingDotItem:MonoBehaviour
	{
		[UIChild("Image_dot_select")]
		private GameObject _selectImage;
		
		private void Awake()
		{
			this.InitAllChildren();
		}
		
		public void ShowSelect(bool value)
		{
			_selectImage.SetActive(value);
		}
	}
}
