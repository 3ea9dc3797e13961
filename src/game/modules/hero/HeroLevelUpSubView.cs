/*
 * Re-initialises the first six experience-item slots each time REFRESH_EXPGOODS fires while
 * enabled. Init must first supply the view and at least six items.
 */
using Assets.Scripts.lib.eventBus;
using DG.Tweening;
using game.data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
	public class HeroLevelUpSubView : MonoBehaviour
	{
		public const string REFRESHEXPGOODS = "REFRESH_EXPGOODS";

		private HeroMsgView view;

		private ExpGoodsItem[] _goods;

		private void Awake()
		{
		}

		private void OnEnable()
		{
			EventBus.Instance.Add("REFRESH_EXPGOODS", new Action<SimpleEvent>(this.refreshExpGoods));
		}

		private void OnDisable()
		{
			EventBus.Instance.Remove("REFRESH_EXPGOODS", new Action<SimpleEvent>(this.refreshExpGoods));
		}

		public void Init(HeroMsgView _view, ExpGoodsItem[] items)
		{
			this.view = _view;
			this._goods = items;
		}

		private void refreshExpGoods(SimpleEvent e)
		{
			// Slot i is re-initialised with HeroCommon.ExpTid[i], matching by index.
			for (int i = 0; i < 6; i++)
			{
				ExpGoodsItem expGoodsItem = this._goods[i];
				expGoodsItem.Init(this.view, HeroCommon.ExpTid[i], true);
			}
		}
	}
}
