/*
 * Shows one top-three entry: two texts and up to Models.Count hero models built from fashion IDs.
 * HeroCache holds, per model slot, the shown fashion, its GameObject and a request counter. Every
 * create or remove bumps the counter, so a RoleFactory result that arrives after a newer request
 * is disposed instead of shown. SetData before Start only stores the data; Start allocates the
 * cache and draws. Cleanup disposes every model.
 */
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using System.Collections.Generic;
using game.common;
using game.common.roleFactory;
using game.modules.gamemain;
using game.modules.fashion;
using SRF;

namespace game.modules.ladder.ui
{
	public class UIDWAZSCTopThree : MonoBehaviour
	{
		[UIChild("Text_name")]
		public Text mTxtText_name;
		[UIChild("Text_gh")]
		public Text mTxtText_gh;
		[UIChild("Image_frame")]
		public GameObject mImgImage_order;
		[UIList("model", 0, 2)]
		public List<GameObject> Models;
		[UIChild("eff_UIDWAZSC1_xwyd")]
		public GameObject xwyd;
		private KVP[] HeroCache;
		[UIChild("eff_root")]
		public GameObject EffRoot;

		private void Awake()
		{
			this.InitAllChildren();
			xwyd.SetActive(false);
			EffRoot.SetActive(false);
		}

		private void Start()
		{
			// Slot i pairs with Models[i]; Refresh is held back by Started until this array
			// exists.
			HeroCache = new KVP[Models.Count];
			Started = true;
			Refresh();
		}

		public void SetData(LadderTopThree data)
		{
			Data = data;
			if (Started)
				Refresh();
		}

		public void Cleanup()
		{
			if (HeroCache != null)
			{
				for (int i = 0; i < HeroCache.Length; i++)
				{
					RemoveHeroObj(i);
				}
			}
		}

		private void Refresh()
		{
			if (!Started)
				return;
			// With no data, the effect root is hidden and xwyd is shown instead.
			EffRoot.SetActive(Data != null);
			if (Data != null)
			{
				mTxtText_name.text = Data.user_name;
				mTxtText_gh.text = Data.con_name;
				for (int i = 0; i < Models.Count; i++)
				{
					if (Data.heroes != null
						&& i < Data.heroes.Count)
					{
						CreateHeroObj(Data.heroes[i].fashion, i);
					}
					else
					{
						RemoveHeroObj(i);
					}
				}
			}
			else
			{
				mTxtText_name.text = string.Empty;
				mTxtText_gh.text = string.Empty;
				for (int i = 0; i < HeroCache.Length; i++)
				{
					RemoveHeroObj(i);
				}
			}
			xwyd.SetActive(Data == null);
		}

		private void CreateHeroObj(int fashionID, int idx)
		{
			ModelObj modelobj = new FashionData(fashionID).Model;
			if (modelobj == null)
			{
				RemoveHeroObj(idx);
				return;
			}
			// Bumped even when this fashion is already shown, so an older pending load for a
			// different fashion is discarded.
			int request = ++HeroCache[idx].Request;
			if (HeroCache[idx].Key == fashionID)
				return;

			RoleFactory.Instance.GetRole<MainRole>(modelobj, AnimationClipType.ui, (go) =>
			{
				if (go != null)
				{
					// A newer create or remove happened during loading, so this result is stale.
					if (HeroCache[idx].Request != request)
					{
						go.GetComponent<MainRole>().Dispose();
						return;
					}
					if (HeroCache[idx].Value != null)
						RemoveHeroObj(idx);

					HeroCache[idx].Key = fashionID;
					HeroCache[idx].Value = go;
					GameObject heroObj = HeroCache[idx].Value;
					heroObj.transform.localPosition = Vector3.zero;
					heroObj.transform.localScale = Vector3.one;
					// Moved to the UI layer recursively and reset to a zero position and unit
					// scale, then parented with worldPositionStays false.
					heroObj.SetLayerRecursive(LayerMask.NameToLayer("UI"));
					heroObj.transform.SetParent(Models[idx].transform, false);
					heroObj.GetComponent<Animation>().Play("idle");
				}
			}, isCache: false);
		}

		private void RemoveHeroObj(int idx)
		{
			// Bumped even when nothing is shown, which cancels any load still pending for this
			// slot.
			HeroCache[idx].Request++;
			if (HeroCache[idx].Value != null)
			{
				HeroCache[idx].Value.GetComponent<MainRole>().Dispose();
				HeroCache[idx].Key = 0;
				HeroCache[idx].Value = null;
			}
		}

		private struct KVP
		{
			/// <summary>
			/// Zero marks an empty slot.
			/// </summary>
			public int Key;
			public GameObject Value;
			public int Request;
		}

		LadderTopThree Data;
		bool Started = false;
	}
}
