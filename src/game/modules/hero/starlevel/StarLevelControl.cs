/*
 * Lights a row of star icons for a given star count. Awake collects each star's Image_star1 child
 * and skips stars that lack one. ShowStar turns on the first num of these, so 3 lights the first
 * three and 0 hides them all.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game.modules.hero.starlevel {
	public class StarLevelControl : MonoBehaviour {

		[UIList("star", 1, 7)]
		public List<GameObject> Stars;
		public List<GameObject> YellowStars = new List<GameObject>();
		private void Awake() {
			MonBehaviourExtension.InitAllChildren(this);
			
			for (int i = 0; i < Stars.Count;i++ )
			{
				Transform star1 = Stars[i].transform.FindChild("Image_star1");
				if(star1!=null)
					YellowStars.Add(star1.gameObject);
			}
		}

		public void ShowStar(int num) {
			for(int i = 0; i < YellowStars.Count; i++) {
				if(i < num) YellowStars[i].SetActive(true);		
			    else YellowStars[i].SetActive(false);
			}
			
		}
	}
}
