/*
 * Draws one row of the rank reward list: a rank label and a row of award slots. Awake places both
 * a goods head and a hero head under every slot root. SetData shows only one of the two per item,
 * chosen by the item's config. It then builds the label from the unit's rank bounds, colored by
 * OADrawCardManager.
 */
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.utils;
using game.modules.fashion;
using DEF_ACTIVITY = game.common.manager.OperateActivityManager;

namespace game.modules.operateactivity.oadrawcard
{
	/// <summary>
	/// UI o a draw card rule item.
	/// </summary>
	public class UIOADrawCardRuleItem : MonoBehaviour
	{
		[UIList("award_", 1, 5, false)]
		private List<GameObject> _rootList;

		[UIChild("Image_ranking")]
		private GameObject _firstImage;

		[UIChild("Text_ranking")]
		private Text _rankRange;

		/// <summary>
		/// Filled in step with _heroHeadList in Awake, so index i in either list refers to root i.
		/// </summary>
		private List<UIItemHead> _itemList = new List<UIItemHead>();
		private List<UIHeroHead> _heroHeadList = new List<UIHeroHead>();


		private void Awake()
		{
			this.InitAllChildren();

			for (int i = 0; i < _rootList.Count; i++)
			{
				GameObject itemObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
				GameObject heroObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab");
				// Only the hero head is scaled down. The goods head keeps its prefab scale.
				heroObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				DisplayUtil.addChild(_rootList [i], itemObj);
				DisplayUtil.addChild(_rootList [i], heroObj);
				_itemList.Add(itemObj.AddComponent<UIItemHead>());
				_heroHeadList.Add(heroObj.AddComponent<UIHeroHead>());
			}

			_firstImage.SetActive(false);
			_rankRange.gameObject.SetActive(true);

		}

		void Start()
		{

		}

		void Update()
		{

		}

		public void SetData( AwardUnit unit )
		{
			for (int i = 0; i < _rootList.Count; i++)
			{
				if (i < unit.items.Count)
				{
					_rootList[i].SetActive(true);
					var obj = StaticData.GetData<ItemObj>(unit.items [i].item_id);
					// Items whose config type_big is 7 show a hero head with the default fashion
					// for the config's use_result. All other items show a goods head with the
					// amount.
					if (obj.type_big == 7)
					{
						_heroHeadList[i].gameObject.SetActive(true);
						_itemList[i].gameObject.SetActive(false);
						FashionData fashionData = FashionTools.GetHeroDefaultFashionFromConfig(obj.use_result);
						_heroHeadList [i].SetIsNormalUse(false);
						_heroHeadList [i].SetData(fashionData, obj.compose_suoyin_id, obj.item_frame, false);
					}
					else
					{
						_heroHeadList[i].gameObject.SetActive(false);
						_itemList[i].gameObject.SetActive(true);
						ItemData data = new ItemData(unit.items [i].item_id, unit.items [i].item_num);
						_itemList [i].SetItemInfo(data, true, true);
					}

				}
				else
				{
					_rootList[i].SetActive(false);
				}
			}

			// Equal bounds show a single rank. Otherwise the text is "left-right", for example
			// left 3 and right 5 give "3-5". Both forms pass index + 1 for the color.
			if (unit.left == unit.right)
			{
					_rankRange.text = TextCsv.Load("dwa_currency_64", OADrawCardManager.Instance.GetRankAwardStringColor(unit.left.ToString(), unit.index + 1));
			}
			else
			{
					_rankRange.gameObject.SetActive(true);
					string temp = string.Empty;
					temp += unit.left;
					temp += "-";
					temp += unit.right;
					_rankRange.text = TextCsv.Load("dwa_currency_64", OADrawCardManager.Instance.GetRankAwardStringColor(temp, unit.index + 1));
			}
		}
	}
}
