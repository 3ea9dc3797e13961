/*
 * Shows one click-gold reward tier, with its count threshold and its ratio as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 点金手活动项
/// </summary>
public class OAClickGoldProcee : MonoBehaviour
{
	[UIChild("Text_num1_1")]
	public Text _num1;
	[UIChild("Text_num1_2")]
	public Text _num2;

	public MsgPb.RetClickGold.Extra _extra;

	public void Awake()
	{

	}

	/// <summary>
	/// 设置信息
	/// </summary>
	public void SetInfo(MsgPb.RetClickGold.Extra extra)
	{
		_extra = extra;
		_num1.text = extra.count.ToString();
		_num2.text = extra.ratio + "%";
		int addGoldCount = OADoubleClickGoldActivityProxy.GetAddGoldCount();
		// Both labels are interactable only once the activity's current click count reaches this
		// tier's threshold.
		bool can = addGoldCount >= extra.count;
		_num1.GetComponent<Selectable>().interactable = can;
		_num2.GetComponent<Selectable>().interactable = can;
	}

}
