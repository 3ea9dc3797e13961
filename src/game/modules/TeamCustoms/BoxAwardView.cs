/*
 * Plays the animation of one reward box: Init starts the closed-box clip, and Open plays the
 * opening clip and, when given a callback, calls it with the box index.
 */
using System;
using UnityEngine;
using game.common.info.data;
using Assets.Scripts.lib.superTween;

namespace game.modules.TeamCustoms
{
	public class BoxAwardView : MonoBehaviour
	{
		private Animator _anim;

		public BoxAwardView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
			this._anim = base.gameObject.GetComponent<Animator>();
		}

		public void Init()
		{
			this._anim.Play("A_ui_UICloneFinishPrefab_baoxiang");
		}

		public void SetData(ItemData itemdata)
		{
		}

		public void Open(int index, Action<int> callBack)
		{
			if (callBack != null)
			{
				this._anim.Play("A_ui_UICloneFinishPrefab_baoxiang_open");
				// The callback runs one second after the opening clip starts. When no callback is
				// given, Open only plays the clip.
				SuperTween.Instance.DelayCall(1f, delegate
				{
					callBack(index);
				});
				return;
			}
			this._anim.Play("A_ui_UICloneFinishPrefab_baoxiang_open");
		}
	}
}
