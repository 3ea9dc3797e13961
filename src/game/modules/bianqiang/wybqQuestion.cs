/*
 * Shows the pending question from WYBQManager with up to four answer buttons and a reward preview,
 * sends the chosen answer to the server and marks the result. Open must run first: it resets the
 * answered flag, stores the question ID and the correct option, and fills the buttons with IDs 1
 * to 4. The reply handler clears the pending question on a right or wrong result and leaves the
 * view answerable on any other code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;

namespace game.modules.bianqiang
{
    public class wybqQuestion : ViewBase
    {
        [UIChildAttribute("Btn_close")]
        public GameObject btnClose;
        [UIListAttribute("Btn_",1,4,false)]
        public List<wybqQuestionBtn> mCandidates;
        [UIChildAttribute("Text_question")]
        public Text txtQuestion;
        [UIChildAttribute("icon")]
        public UIItemCanPress PressItem;
        [UIChildAttribute("Text_right")]
        public Text txtResultTag; 

        /// <summary>
        /// The question being answered, copied from WYBQManager in Open.
        /// </summary>
        private int QuestionID;
        /// <summary>
        /// The correct option ID from the question row, in the same 1 to 4 range as the button IDs.
        /// </summary>
        private int rightID;
        /// <summary>
        /// Blocks further answers once the server has judged one; Open resets it.
        /// </summary>
        private bool answered;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btnClose).onClick += OnCloseClicked;
            for (int i = 0; i < mCandidates.Count; i++)
            {
                // Every candidate reports its ID through this one handler.
                mCandidates[i].OnAnswerClicked += C_OnAnswerClicked;
            }
        }

        void C_OnAnswerClicked(int id)
        {
            if(answered)
            {
                return;
            }

            ReqQuestionReply req = new ReqQuestionReply();
            req.id = QuestionID;
            req.reply_id = id;

            DOAService.Instance.CallRemote(Command.REQ_QUESTION_REPLY, req, Command.RESP_QUESTION_REPLY, msg =>
            {
                // answered is set only here, in the reply handler, so several clicks before the
                // first reply can send several requests. This second check lets only the first
                // judged reply act.
                if (answered)
                {
                    return;
                }
                answered = true;

                RespQuestionReply resp = ProtobufHelper.DeSerialize<RespQuestionReply>(msg);
                if (resp.res_code == 0)
                {
                    // Clearing the question ID makes the entry's popup hide on its next OnQuestion
                    // check.
                    WYBQManager.Instance.SetQuestionID(0);
                    CorrectAnswer(id);
                    if (resp.awards != null && resp.awards.Count > 0)
                    {
                        GainReward(resp.awards);
                    }

                    this.txtResultTag.gameObject.SetActive(true);
                    this.txtResultTag.text = TextCsv.Load("UI_question_desc_4");

                }
                else if (resp.res_code == 1)
                {
                    WYBQManager.Instance.SetQuestionID(0);
                    WrongAnswer(id);
                    // On a wrong answer, both the chosen button and the correct one are marked, so
                    // the player sees the right option.
                    CorrectAnswer(rightID);
                    SoundPlay.Instance.PlayEffectByID(68);
				
                    this.txtResultTag.gameObject.SetActive(true);
					
                    this.txtResultTag.text = TextCsv.Load("UI_question_desc_3");
                }
                else
                {
                    // Any other result code re-enables answering so the player can try again.
                    answered = false;
                }
            });
        }



        void CorrectAnswer(int id)
        {
            for (int i = 0; i < mCandidates.Count; i++)
            {
                if (mCandidates[i].ID == id)
                {
                    mCandidates[i].SetRightState();
                }
            }
        }

        void WrongAnswer(int id)
        {
            for (int i = 0; i < mCandidates.Count; i++)
            {
                if (mCandidates[i].ID == id)
                {
                    mCandidates[i].SetWrongState();
                }
            }
        }

        void GainReward(List<ItemAward> awards)
        {
            List<ItemData> itemList = new List<ItemData>();
            // Each award becomes an item entry with its id and count for the acquire-goods panel.
            for(int i=0;i<awards.Count;i++)
            {
                ItemData item = new ItemData(awards[i].item_id, awards[i].num);
                itemList.Add(item);
            }

            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = itemList;
            model.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
        }

        bool GetRewardItemInfo(out int id,out int num)
        {
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            // Only the first configured reward is previewed. Its text holds the item id and count
            // separated by '%'. int.Parse throws if either part is not a whole number, and text
            // without '%' fails on the missing second part.
            if (commonObj.question_reward.Length > 0)
            {
                string[] _rew = commonObj.question_reward[0].Split('%');
                id = int.Parse(_rew[0]);
                num = int.Parse(_rew[1]);

                return true;
            }
            else
            {
                id = 0;
                num = 0;
            }

            // Reached only when no reward is configured, with id and num both set to 0.
            return false;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            answered = false;
            this.txtResultTag.gameObject.SetActive(false);

            QuestionID = WYBQManager.Instance.QuestionID;
            QuestionObj obj = WYBQManager.Instance.GetQuestionObj();

            // With no question row there is nothing to show, so the view closes itself at once.
            if(obj == null)
            {
                Back();
                return;
            }
            rightID = obj.answer;

            int itemId = 0;
            int itemNum = 0;
            if (GetRewardItemInfo(out itemId, out itemNum))
            {
                this.PressItem.gameObject.SetActive(true);
                PressItem.SetItemInfo(new ItemData(itemId, itemNum));
            }
            else
            {
                this.PressItem.gameObject.SetActive(false);
            }
            txtQuestion.text = TextCsv.Load(obj.question);

            // Options A to D fill buttons 0 to 3 with IDs 1 to 4, so mCandidates must hold at
            // least four entries. An empty option hides its button.
            if (!string.IsNullOrEmpty(obj.option_a))
            {
                mCandidates[0].gameObject.SetActive(true);
                mCandidates[0].SetData(1,obj.option_a);
            }
            else
            {
                mCandidates[0].gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(obj.option_b))
            {
                mCandidates[1].gameObject.SetActive(true);
                mCandidates[1].SetData(2,obj.option_b);
            }
            else
            {
                mCandidates[1].gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(obj.option_c))
            {
                mCandidates[2].gameObject.SetActive(true);
                mCandidates[2].SetData(3,obj.option_c);
            }
            else
            {
                mCandidates[2].gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(obj.option_d))
            {
                mCandidates[3].gameObject.SetActive(true);
                mCandidates[3].SetData(4,obj.option_d);
            }
            else
            {
                mCandidates[3].gameObject.SetActive(false);
            }
        }

        void OnCloseClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Refreshing the entry on close updates its question popup and hints after an answer.
            if (wybqEntry.Instance != null)
            {
                wybqEntry.Instance.Refresh();
            }
            Back();
        }
    }
}
