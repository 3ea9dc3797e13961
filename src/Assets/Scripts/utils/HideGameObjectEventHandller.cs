/*
 * Deactivates its GameObject when SuperFunction dispatches "HideGameObject" to it, through a
 * listener registered in Awake.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;

namespace Assets.Scripts.utils 
{
	public class HideGameObjectEventHandller : MonoBehaviour 
	{
	 
		// Use this for initialization
		void Awake () {
			 
			//监听外部事件
			SuperFunction.Instance.AddEventListener( this.gameObject , "HideGameObject" ,  ( match ) => {

				 gameObject.SetActive( false );

			} );

		}
	}
}
