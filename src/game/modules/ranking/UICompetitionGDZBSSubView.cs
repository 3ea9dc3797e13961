/*
 * Shows the ladder ranking tab. InitView sends a ReqRankList request, and the RetLadderRank reply
 * fills both the list and the player's own panel. A non-zero ret_code shows a generic alert and
 * leaves the view unchanged. When the server returns no units, three vacant rows ranked 1 to 3 are
 * built, so the cells render their placeholder layout. The list is cleared whenever the component
 * is disabled, and the self panel stays hidden until a successful reply arrives.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionGDZBSSubView : MonoBehaviour
	{
		#region UI

		[UIChildAttribute("Image_list_gdzbs_fanwei")]
		SuperList m_SuperList;
		[UIChildAttribute("Panel_list_animation")]
		Animation m_ListAnimation;
		[UIChildAttribute("Panel_list_gdzbs_cell")]
		GameObject m_ListCell;
		//左侧个人信息
		[UIChildAttribute("Panel_gdzbs_myself")]
		GameObject m_SelfInfoPanel;
		[UIChildAttribute("Image_list_gdzbs_icon_myself")]
		GameObject m_SelfHeadIcon;
		[UIChildAttribute("Text_list_gdzbs_name_myself")]
		Text m_SelfNameText;
		[UIChildAttribute("Text_list_gdzbs_jf_myself")]
		Text m_SelfScoreText;
		[UIChildAttribute("Text_list_gdzbs_sc_myself")]
		Text m_SelfWinNumText;
		[UIChildAttribute("Image_list_gdzbs_rank1_myself")]
		Image m_SelfRankImg;
		[UIChildAttribute("Text_list_gdzbs_rank_num_myself")]
		Text m_SelfRankText;
		[UIChildAttribute("Text_list_gdzbs_vip_myself")]
		Text m_SelfVipText;
		[UIChildAttribute("Text_gdzbs_rank_wsb")]
		GameObject m_NoRankObj;
		
		#endregion
		void Awake()
		{
			this.InitAllChildren();
			// Both objects stay hidden until data arrives; SetDWARankInfo switches the self panel
			// on.
			m_ListCell.SetActive(false);
			m_SelfInfoPanel.SetActive(false);
		}

		void OnDisable()
		{
			// Because the list is emptied on disable, showing the tab again depends on InitView to
			// request and rebuild it.
			m_SuperList.Clear();
		}

		public void InitView()
		{
			this.RequestGDZBSRankInfo();
		}

		void RequestGDZBSRankInfo()
		{
			ReqRankList req = new ReqRankList();
			DOAService.Instance.CallRemote<ReqRankList>(
				game.common.Command.REQ_LADDER_RANK,
				req,
				game.common.Command.RET_LADDER_RANK,
				ResponseGDZBSRankInfo
			);
		}

		void ResponseGDZBSRankInfo(byte[] msg)
		{
			RetLadderRank retObj = ProtobufHelper.DeSerialize<RetLadderRank>(msg);
			if (retObj.ret_code != 0)
			{
				AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
				return;
			}
			SetDWARankInfo(retObj.units, retObj.self);
            // The list animation plays only after the rows have been bound.
            m_ListAnimation.Play();
        }

		void SetDWARankInfo(System.Collections.Generic.List<LadderRankUnit> rankList, LadderRankUnit rankSelf)
		{
			// Example: an empty units list yields rows with rank 1, 2 and 3 and a null user_name,
			// which UICompetitionGDZBSSubCell shows as vacant slots.
			if (rankList.Count == 0)
			{
				System.Collections.Generic.List<LadderRankUnit> list = new System.Collections.Generic.List<LadderRankUnit>();
				for (int i = 1; i < 4; i++)
				{
					LadderRankUnit rankUnit = new LadderRankUnit();
					rankUnit.rank = i;
					rankUnit.user_name = null;
					list.Add(rankUnit);
				}
				m_SuperList.SetData<LadderRankUnit>(list);
			}
			else
			{
				m_SuperList.SetData<LadderRankUnit>(rankList);
			}

			//左侧个人信息
			m_SelfInfoPanel.SetActive(true);
			TextureUtil.SetImageWithPng(m_SelfHeadIcon, StaticData.GetData<UserHeadObj>(rankSelf.user_icon).user_head_icon, GameUIPath.GoodsIcon);
			m_SelfNameText.text = rankSelf.user_name;
			m_SelfWinNumText.text = rankSelf.win_cnt.ToString();
			m_SelfScoreText.text = rankSelf.score.ToString();
			m_SelfVipText.text = rankSelf.user_vip_lv.ToString();
			// A self rank of 0 means the player is unranked, so the no-rank marker is shown and
			// SetRankInfo gets false. Any other rank hides the marker and passes true.
			if(rankSelf.rank==0)
            {
                m_NoRankObj.SetActive(true);
                UITotalRankingListManager.SetRankInfo(false, rankSelf.rank, m_SelfRankImg, m_SelfRankText);
            }
			else
            {
                m_NoRankObj.SetActive(false);
                UITotalRankingListManager.SetRankInfo(true, rankSelf.rank, m_SelfRankImg, m_SelfRankText);
            }
		}
	}
}
