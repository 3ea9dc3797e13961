/*
 * One row of the lottery ranking, showing the name, rank, hit count and head icon from a
 * ConsortiaLotteryRankItem.
 */
using game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildLottery
{
  public class WidgetSingleLotteryRankInfo : MonoBehaviour
  {
    [UIChild("item")]
    private UIItem m_item;

    [UIChild("Text_name")]
    private Text m_textName;

    [UIChild("Text_winning_num")]
    private Text m_textShowContent;

    [UIChild("rank_special")]
    private Image m_imgRank;

    private GameObject m_rankEffect;

    [UIChild("rank_normal")]
    private Text m_textRank;
    
    public void SetData(ConsortiaLotteryRankItem data)
    {
      m_textName.text = data.name;
      // Ranks are zero-based: 0, 1 and 2 get a special image, and later ranks get text.
      m_imgRank.gameObject.SetActive(data.rank < 3);
      m_textRank.gameObject.SetActive(data.rank >= 3);
      if (data.rank < 3)
      {
        TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)data.rank), GameUIPath.Common, delegate ()
        {
          m_imgRank.SetNativeSize();
        });
      }
      else
      {
        // For example, rank 3 shows "4".
        m_textRank.text = (data.rank + 1).ToString();
      }
      // The hit count fills the localized text template.
      m_textShowContent.text = string.Format(TextCsv.Load("UI_society_lottery1"), data.hit_cnt);
      // The head icon is looked up in static data by the item's icon id.
      UserHeadObj headData = StaticData.GetData<UserHeadObj>(data.icon);
      m_item.SetIcon(headData.user_head_icon);
    }
    
    private void Awake()
    {
      this.InitAllChildren();
    }
  }
}
