/*
 * Shows one Itemstone as a card: its icon, a background tinted by the star-quality colour, its
 * name with level, a main property row and a fixed set of sub-property rows. SetData stores the
 * stone in mStone, shows or hides the card, and calls Refresh to fill every child from that stone.
 * When the stone carries new_flag, SetData also asks the server to clear the mark and updates
 * BagManager only on success. Subclasses share mStone, replace it from their own events and call
 * Refresh again.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common;
using UnityEngine;
using UnityEngine.UI;
using utils;
using MsgPb;
using game.common;
using game.modules.shop;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
	public class HeroXingYunStoneProperty : MonoBehaviour
	{
		public Text Name;
		public GameObject Icon;
		public Image Bg;
		public HeroXingYunStonePropertyItem MainProperty;
		public List<HeroXingYunStonePropertyItem> Properties;
		[Serializable]
		public class StoneEvent : UnityEngine.Events.UnityEvent<Itemstone> { }
		/// <summary>
		/// The stone being shown, or null while the card is hidden; OnEnhance and the subclasses
		/// act only while it is set.
		/// </summary>
		protected Itemstone mStone;
		public StoneEvent OnEnhanceClicked;

		protected virtual void Awake()
		{
			this.InitAllChildren();
		}

		public void OnEnhance()
		{
			if (OnEnhanceClicked != null && mStone != null)
			{
				OnEnhanceClicked.Invoke(mStone);
			}
		}

		public virtual void SetData(Itemstone stone)
		{
			// A null stone hides the card and drops the reference, so later OnEnhance calls do
			// nothing.
			if (stone == null)
			{
				mStone = null;
				this.gameObject.SetActive(false);
				return;
			}
			this.gameObject.SetActive(true);
			mStone = stone;
			Refresh();
			// The request goes out on every SetData call with a flagged stone. The bag entry is
			// marked old only when the reply has retcode 0, so a failed reply leaves the stone
			// marked new.
			if (null != stone && stone.new_flag)
			{//标记为新星陨
				reqChgStoneNew req = new reqChgStoneNew();
				req.uid = stone.uid;
				this.MonoCallRemote<reqChgStoneNew, retChgStoneNew>(Command.REQ_STONE_NEW, req, Command.RET_STONE_NEW, delegate (retChgStoneNew ret)
				{
					if (ret.retcode == 0)
					{
						BagManager.Instance.ChangeNewOldState(ret.uid, false);
					}
				});
			}
		}

		public void Hide()
		{
			mStone = null;
			this.gameObject.SetActive(false);
		}

		public virtual void Refresh()
		{
			if (mStone != null)
			{
				var items = mStone.GetItemObj();
				var stone = mStone.GetStarStoneObj();
				TextureUtil.SetImageWithPng(Icon, items.item_icon, GameUIPath.GoodsIcon, null);
				Color c = HeroCommon.GetQualityColor(stone.star);
				// Keeps the alpha set on Bg, so that only the hue follows the star quality.
				float a = Bg.color.a;
				Bg.color = new Color(c.r, c.g, c.b, a);
				string propName = TextCsv.Load(items.item_name);
				// A level of 1 or below shows the bare item name. For level 3, the name and 3 go
				// into the starstone_name_format text instead.
				if (mStone.level <= 1)
				{
					Name.text = propName;
				}
				else
				{
					Name.text = TextCsv.Load("starstone_name_format", propName, mStone.level);
				}

				// The main row reads everything from the stone itself, so it is given no
				// sub-property.
				MainProperty.SetData(mStone, null);
				// Rows beyond the stone's sub-property count are hidden. With 4 rows and 2 props,
				// rows 0 and 1 are filled and rows 2 and 3 are switched off; a null props list
				// hides all of them.
				for (int i = 0; i < Properties.Count; ++i)
				{
					var item = Properties[i];
					if (mStone.props != null && i < mStone.props.Count)
					{
						item.gameObject.SetActive(true);
						item.SetData(mStone, mStone.props[i]);
					}
					else
					{
						item.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
