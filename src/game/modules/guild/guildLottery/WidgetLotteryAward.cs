/*
 * Shows one reward: the item slot is filled from the item id and count, and the count is also
 * written out as text.
 */
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildLottery
{
  public class WidgetLotteryAward : MonoBehaviour
  {
    [UIChild("UIGoodsPrefab")]
    private UIItem m_imgCurrency;

    [UIChild("Text_currency_num")]
    private Text m_textCurrencyNum;
    
    public void SetData(int itemId, int num)
    {
      ItemObj itemInfoObj = StaticData.GetData<ItemObj>(itemId);
      m_imgCurrency.SetItemInfo(new ItemData(itemId, num)); 
      m_textCurrencyNum.text = num.ToString();
    }
    
    private void Awake()
    {
      // Binds the UIChild fields that SetData relies on.
      this.InitAllChildren();
    }
  }
}
