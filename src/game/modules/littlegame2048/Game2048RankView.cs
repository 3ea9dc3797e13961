/*
 * Shows the 2048 leaderboard and the player's own rank and best score, merging the just-played
 * game into the server list before display. Open reads the score and highest merged number from a
 * Game2048RankModel, clears the self area, subscribes to the activity state event and requests
 * rank type 8; Close unsubscribes. ReturnRankingInfo lets UpdateRankingInfo splice in the player's
 * result and compute the player's rank, then fills the SuperList and the self area and plays the
 * list animation. OnDisable empties the list.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{
    public class Game2048RankView : ViewBase
    {
        #region ui

        [UIChild("Panel_range")]
        private SuperList m_SuperList;

        [UIChild("Panel_list_animation")]
        private Animation m_ListAnimation;

        [UIChild("Panel_cell")]
        private GameObject m_ListCell;

        [UIChild("Button_question")]
        private Button btnQuestion;

        [UIChild("Panel_mine_ranking")]
        private GameObject m_SelfInfoPanel;

        /// <summary>
        /// 自己的排名
        /// </summary>
        [UIChild("Text_wdpm_num")]
        private Text m_selfRankNumText;
        /// <summary>
        /// 历史高分
        /// </summary>
        [UIChild("Text_lszgf_num")]
        private Text m_selfHighScoreText;

        /// <summary>
        /// 未上榜 文字
        /// </summary>
        [UIChild("Text_wdpm_wsb")]
        private GameObject m_noRankObj;
        #endregion

        /// <summary>
        /// 2048活动信息model
        /// </summary>
        private Game2048RankModel m_model;

        /// <summary>
        /// 当前游戏总得分
        /// </summary>
        private int m_CurrentScore;
        /// <summary>
        /// 当前游戏最大合成数
        /// </summary>
        private int m_CurrentMaxNum;

        /// <summary>
        /// 最多显示的排行榜数
        /// </summary>
        private int m_ShowNum = 50;

        #region api

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_ListCell.SetActive(false);
            btnQuestion.onClick.AddListener(OnBtnQuestionClick);
        }

        private void OnDisable()
        {
            this.m_SuperList.Clear();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChange);
            if (model != null)
            {
                // A null model keeps the model from an earlier Open, and the next lines read it
                // without a check, so the first Open needs a model.
                this.m_model = (model as Game2048RankModel);
            }
            this.m_CurrentScore = this.m_model.score;
            this.m_CurrentMaxNum = this.m_model.maxNum;

            m_selfRankNumText.text = string.Empty;
            m_selfHighScoreText.text = string.Empty;
            m_noRankObj.SetActive(false);

            RequestRankingInfo();
        }

        public override void Close()
        {
            base.Close();

            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChange);
        }
        #endregion

        /// <summary>
        /// 获取排行榜数据
        /// </summary>
        private void RequestRankingInfo()
        {
            ReqRankList data = new ReqRankList();
            data.rank_type = 8;
            DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, data, Command.RET_RANK_LIST_2048_LIST, ReturnRankingInfo);
        }

        /// <summary>
        /// 刷新排行榜列表
        /// </summary>
        /// <param name="bytes"></param>
        private void ReturnRankingInfo(byte[] bytes)
        {
            RetRankList2048List data = ProtobufHelper.DeSerialize<RetRankList2048List>(bytes);
            // A non-zero retcode shows a generic error alert, logs the code and leaves the list as
            // it was.
            if (data.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                SuperDebug.LogErrorFormat("2048 rank return error code ={0}", new object[]
                {
                    data.retcode
                });
                return;
            }
            int rank;
            int score;
            List<Rank2048Unit> rankList = this.UpdateRankingInfo(data, out rank, out score);
            this.SetRankingInfo(rankList);
            this.SetSelfInfo(rank, score);
            m_ListAnimation.Play();
        }

        /// <summary>
        /// Returns the rows to display and outputs the player's rank and best score. The best score
        /// is the larger of the server record and the game just played. The reply's row objects are
        /// changed in place.
        /// </summary>
        private List<Rank2048Unit> UpdateRankingInfo(RetRankList2048List msg, out int myRank, out int myScore)
        {
            Rank2048Unit selfData = msg.rank_self;
            // E.g. a server best of 800 and a current score of 1200 gives 1200; the merge count
            // likewise keeps the larger value.
            myScore = Mathf.Max(this.m_CurrentScore, selfData.score);
            selfData.score = myScore;
            selfData.composite_num = Mathf.Max(selfData.composite_num, this.m_CurrentMaxNum);

            bool needSort = false;
            // A missing list becomes an empty one, so the rules below also cover an empty board.
            List<Rank2048Unit> showList = (msg.rank_list == null) ? new List<Rank2048Unit>() : msg.rank_list;
            int selfIndex = showList.FindIndex((Rank2048Unit x) => x.user_id == selfData.user_id);
            // Player not in the list: joins only if the score at least reaches the last entry's
            // score (or is positive when the list is empty), starting just below the last row and
            // bubbling upward.
            if (selfIndex < 0)
            {
                if ((showList.Count > 0) ? myScore >= showList[showList.Count - 1].score : myScore > 0)
                {
                    // Worked case: rows scoring 100, 80 and 60 with ranks 1 to 3, and a player
                    // score of 90, start the player at rank 4. The 60 and 80 rows are overtaken
                    // and pushed to 4 and 3, the player takes rank 2, and the loop stops at 100.
                    selfData.rank = showList.Count + 1;
                    for (int i = showList.Count - 1; i >= 0; --i)
                    {
                        // A higher score always wins; an equal score wins only with a strictly
                        // larger merge count.
                        if (myScore > showList[i].score || (myScore == showList[i].score && selfData.composite_num > showList[i].composite_num))
                        {
                            int rank = showList[i].rank;
                            selfData.rank = rank;
                            showList[i].rank = rank + 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                    showList.Add(selfData);
                    needSort = true;
                }
            }
            else
            {
                // When the player is already listed, the listed row becomes the player entry and
                // keeps its server rank unless it overtakes rows above it.
                myScore = Mathf.Max(showList[selfIndex].score, myScore);
                selfData = showList[selfIndex];
                selfData.score = myScore;
                selfData.composite_num = Mathf.Max(selfData.composite_num, this.m_CurrentMaxNum);

                if (selfIndex > 0)
                {
                    // Walks upward from the row just above the player by the same rule, stopping
                    // at the first row that still ranks higher; needSort is set only if at least
                    // one row is overtaken.
                    for (int i = selfIndex - 1; i >= 0; --i)
                    {
                        if (myScore > showList[i].score || (myScore == showList[i].score && selfData.composite_num > showList[i].composite_num))
                        {
                            int rank = showList[i].rank;
                            selfData.rank = rank;
                            showList[i].rank = rank + 1;
                            needSort = true;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            if (needSort)
            {
                showList.Sort((Rank2048Unit x, Rank2048Unit y) => x.rank - y.rank);
            }

            // Drops the row at index m_ShowNum, e.g. the 51st row when a newly added player pushes
            // a full list of 50 one past the limit.
            if (showList.Count > m_ShowNum)
            {
                showList.RemoveAt(m_ShowNum);
            }

            // If the player was neither listed nor qualified, this is the rank the server sent in
            // rank_self.
            myRank = selfData.rank;
            return showList;
        }

		/// <summary>
		/// 刷新排行榜
		/// </summary>
		/// <param name="rankList"></param>
		private void SetRankingInfo(List<Rank2048Unit> rankList)
		{
			m_SuperList.SetData<Rank2048Unit>(rankList);
		}

        /// <summary>
        /// 设置自己区域信息
        /// </summary>
        private void SetSelfInfo(int myRank, int myScore)
        {
            // Ranks from 1 to m_ShowNum show the number; zero, negative or larger ranks show the
            // not-ranked text instead. The best score is shown either way.
            bool needShow = myRank > 0 && myRank <= m_ShowNum;
            if (needShow)
            {
                m_selfRankNumText.text = myRank.ToString();
                m_noRankObj.SetActive(false);
            }
            else
            {
                m_selfRankNumText.text = string.Empty;
                m_noRankObj.SetActive(true);
            }
            m_selfHighScoreText.text = myScore.ToString();
        }

        /// <summary>
        /// 游戏玩法按钮点击
        /// </summary>
        private void OnBtnQuestionClick()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UI2048RuleModel param = new UI2048RuleModel();
            // Passes the activity info on to the rules panel, or null when no model has been set.
            param.infoMsg = m_model == null ? null : m_model.infoMsg;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LittleGame2048RuleView, param);
        }

        /// <summary>
        /// 活动状态改变
        /// </summary>
        /// <param name="e"></param>
        private void OnActivityStateChange(SimpleEvent e)
        {
            // Acts only when the first event value is 49 and the second value reports the activity
            // closed.
            if ((int)e.data[0] != 49)
            {
                return;
            }

            bool isOpenActivity = (bool)e.data[1];
            if (!isOpenActivity)
            {
                // Only when the rank view's State is 1 does it alert that the activity is over,
                // close open alerts and switch to the game main function.
                if (ModuleVoAssemble.LittleGame2048RankView.State == 1)
                {
                    AlertPup.Instance().Alert(Game2048TextConst.activityOver);
                    DOAUIPanelManager.Instance.CloseAllAlert();
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain, new object[0]);
                }
            }
        }
    }
}
