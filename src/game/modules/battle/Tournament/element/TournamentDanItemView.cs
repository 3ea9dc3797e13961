/*
 * Draws one dan tier entry: normal or touched background and arrows, up to three yellow stars, and
 * a selection mark with a highlight effect when the tier is current.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using game.common.tools;
using game.modules.battle.tournament.view;
using UnityEngine;
using jalvonia.game.common.manager;
using game.modules.bag;
using MsgPb;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.utils;
using game.common.ui;

namespace game.modules.battle.Tournament.element
{
    public class TournamentDanItemView : MonoBehaviour
	{
		[UIChildAttribute("Image_normal_bg")]
		private GameObject Image_normal_bg;

		[UIChildAttribute("Image_touch_bg")]
		private GameObject Image_touch_bg;

		[UIChildAttribute("Image_choose")]
		private GameObject Image_choose;

		[UIChildAttribute("Image_touch_icon")]
		private GameObject Image_touch_icon;

		[UIListAttribute("Image_star_yellow",1,3,false)]
		private List<GameObject> Image_qt_star_yellow;

		public GameObject arrows;

		public GameObject arrowsNormal;

		public GameObject _curEffect;

		private bool _effectLoading;

		private bool _isCur;

		private void Awake()
        {
			this.InitAllChildren();

		}

		/// <summary>
		/// value picks the touched look for the background and arrows, isCur the selection mark and
		/// effect, and num the lit stars. The arrow references are optional and skipped when
		/// unassigned.
		/// </summary>
		public void SetData(int num, bool isCur, bool value)
		{
			Image_normal_bg.SetActive(!value);
			Image_touch_bg.SetActive(value);
			Image_choose.SetActive(isCur);
			_isCur = isCur;

			if (isCur)
            {
				// The effect loads asynchronously. Only one load runs at a time, and the loaded
				// effect is shown only if this tier is still current when it arrives.
				if (_curEffect == null && !_effectLoading)
                {
					_effectLoading = true;
					GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UITournamentMyselfPrefab_duanwei.prefab", (go)=>{
						_effectLoading = false;
						_curEffect = go;
						DisplayUtil.addChild(Image_choose,_curEffect);
						if (go != null) go.SetActive(_isCur);

					}, true, true);

				}
				else if (_curEffect != null)
				{
					_curEffect.SetActive(true);
				}
				
			}
			else
			{
				// A tier that is not current only hides an effect already loaded; a load still in
				// flight is hidden on arrival through _isCur.
				if (_curEffect != null) 
				{
					_curEffect.SetActive(false);
				}
			}
			if (arrows != null)
			{
				arrows.SetActive(value);
			}
			if (arrowsNormal != null)
			{
				arrowsNormal.SetActive(!value);
			}
			for (int i = 0; i < 3; i++) 
			{
				// Star i lights when i < num, so num 2 lights the first two and any num of 3 or
				// more lights all three.
				Image_qt_star_yellow [i].SetActive (i < num);
			}
		}
    }
}
