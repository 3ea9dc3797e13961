/*
 * Holds references to the parts of a goods icon slot, found by child name in Awake and exposed as
 * public fields. It adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;

namespace game.modules.hero
{
	public class GoodsItemView : MonoBehaviour
	{
		public GameObject Image_goods_bg;
		public GameObject Image_goods_frame;
		public GameObject Image_goods;
		public GameObject Image_goods_add;
		public Text Text_goods_num1;
		public Text Text_goods_num2;
		public GameObject Image_goods_debris2;

        /// <summary>
        /// Each lookup uses a fixed child name, and both Text fields call GetComponent on the
        /// result, so the prefab must contain those children.
        /// </summary>
        void Awake()
        {
            Image_goods_bg = PublicTools.FindChild(this.gameObject, "Image_goods_bg");
            Image_goods_frame = PublicTools.FindChild(this.gameObject, "Image_goods_frame");
            Image_goods = PublicTools.FindChild(this.gameObject, "Image_goods");
            Image_goods_add = PublicTools.FindChild(this.gameObject, "Image_goods_add");
            Text_goods_num1 = PublicTools.FindChild(this.gameObject, "Text_goods_num1").GetComponent<Text>();
            Text_goods_num2 = PublicTools.FindChild(this.gameObject, "Text_goods_num2").GetComponent<Text>();
            Image_goods_debris2 = PublicTools.FindChild(this.gameObject, "Image_goods_debris2");
        }

	}
}
