/*
 * Renders one world boss award row from a WBAwardItemData: an optional description, a rank image
 * for ranks 1 to 3, the reward item list, and one of three state objects. SetData pushes each
 * field through a private setter that tolerates an unassigned widget, then updates the red dot on
 * the claim button. Click handlers registered in Awake read m_data at click time, so they act on
 * the row's latest data and pass back the index stored in it.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.common;
using game.common.info.data;
using game.modules.share;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.WorldBoss
{
    public class WBAwardItem : SuperListCell
    {
        private WBAwardItemData m_data;

        [SerializeField, Header("描述")]
        private Text m_textDesc;

        [SerializeField, Header("图片名次")]
        private Image m_imageRank;

        [SerializeField, Header("奖励")]
        private SuperList m_superlistAwards;

        [SerializeField, Header("领奖")]
        private GameObject m_goCanGet;

        [SerializeField, Header("未达成")]
        private GameObject m_goUnfinished;

        [SerializeField, Header("已领奖")]
        private GameObject m_goAlreadyGet;

        private string Desc
        {
            set
            {
                if (m_textDesc != null)
                {
                    // An empty or null description hides the text object instead of showing a
                    // blank line.
                    bool activeSelf = !string.IsNullOrEmpty(value);
                    m_textDesc.gameObject.SetActive(activeSelf);
                    if (activeSelf)
                    {
                        m_textDesc.text = value;
                    }
                }
            }
        }

        private int ImageRank
        {
            set
            {
                if (m_imageRank != null)
                {
                    // Ranks outside 1 to 3, including the default 0, hide the image; e.g. rank 2
                    // loads its rank picture, rank 4 shows nothing.
                    bool activeSelf = 0 < value && value <= 3;
                    // Changes the active state only when it differs, so repeated refreshes skip a
                    // redundant SetActive.
                    if (m_imageRank.gameObject.activeSelf != activeSelf)
                    {
                        m_imageRank.gameObject.SetActive(activeSelf);
                    }
                    if (activeSelf)
                    {
                        TextureUtil.SetImageWithPng(m_imageRank.gameObject, ArenaData.GetRankImage(value), GameUIPath.Common);
                    }
                }
            }
        }

        private List<ItemData> Awards
        {
            set
            {
                if (m_superlistAwards != null)
                {
                    m_superlistAwards.SetData<ItemData>(value);
                }
            }
        }

        private bool CanGet
        {
            set
            {
                if (m_goCanGet != null)
                {
                    m_goCanGet.SetActive(value);
                }
            }
        }

        private bool Unfinished
        {
            set
            {
                if (m_goUnfinished != null)
                {
                    m_goUnfinished.SetActive(value);
                }
            }
        }

        private bool AlreadyGet
        {
            set
            {
                if (m_goAlreadyGet != null)
                {
                    m_goAlreadyGet.SetActive(value);
                }
            }
        }

        private void Awake()
        {
            if (m_goCanGet != null)
            {
                PointerClickComponent.Get(m_goCanGet).OnClick = OnClickGet;
            }
            if (m_goUnfinished != null)
            {
                PointerClickComponent.Get(m_goUnfinished).OnClick = OnClickUnifished;
            }
        }

        private void OnClickGet(GameObject obj)
        {
            if (m_data.onClickGet != null)
            {
                m_data.onClickGet(m_data.onClickGetReturnIndex);
            }
        }

        private void OnClickUnifished(GameObject obj)
        {
            if (m_data.onClickUnfinished != null)
            {
                m_data.onClickUnfinished(m_data.onClickUnfinishedReturnIndex);
            }
        }

        public override bool SetData(object _data)
        {
            // Any object that is not a WBAwardItemData logs an error and returns false without
            // touching the widgets.
            m_data = _data as WBAwardItemData;
            if (m_data == null)
            {
                SuperDebug.LogErrorFormat("_data为空");
                return false;
            }

            Desc = m_data.desc;
            ImageRank = m_data.rank;
            Awards = m_data.awardDatas;
            // The three flags are mutually exclusive; a state other than these three leaves all
            // three objects hidden.
            Unfinished = m_data.state == WorldBossAwardState.UnFinish;
            CanGet = m_data.state == WorldBossAwardState.CanGet;
            AlreadyGet = m_data.state == WorldBossAwardState.AlreadyGet;
            SetRedDot();
            return base.SetData(_data);
        }

        private void SetRedDot()
        {
            if (m_goCanGet == null)
            {
                return;
            }
            // The red dot shows only while the row is claimable and is cleared in any other state.
            RedDotCreater.Instance.SetRedDotState(m_data.state == WorldBossAwardState.CanGet, m_goCanGet, RedPosition.Top_Right, RedDotType.NormalRed);
        }
    }
}
