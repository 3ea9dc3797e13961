/*
 * Runs the beach guessing minigame. Open blocks input, plays the intro and sets up three cards,
 * with the hero at index 1, then starts countdown. After three seconds every card flips to its
 * back, and tweenPos swaps pairs of cards seven times. Input then opens, and a click flips the
 * chosen card. showResult plays the right or wrong sequence, onComplete sends the result and shows
 * the awards and the ending talk, and a further click returns to the main beach view. Input blocks
 * are set and released by SetIsOpen pairs that use the same tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.operateactivity.oabeachestival;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.common.ui;
using utils;
using game.common.ui.events;
using game.modules.fashion;
using game.modules.album;
using game.common.info.data;
using game.common;
using game.modules.operateactivity.oabeachfestival.model;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalIGuessView : ViewBase
    {
        /// <summary>
        /// Dialogue animation that is rewound and played when the ending talk appears.
        /// </summary>
        private const string ANIM_NAME = "Novice_Dialogue_in";

        [UIChild("Text_name")]
        private Text _titleText;
        [UIChild("Text_des")]
        private Text _desText;
        [UIChild("Text_finish_continue")]
        private GameObject _text_finish_continue;
        [UIChild("Panel_ck_game")]
        private GameObject _gamePanel;
        /// <summary>
        /// cardList and _cards are bound with the same name pattern. refreshUI uses index i in both
        /// lists for the same card.
        /// </summary>
        [UIList("Image_", 1, 3)]//卡牌列表
        private List<BeachFestivalGuessCardItem> cardList;
        [UIChild("Panel_jl")]
        private GameObject _awardPanel;
        /// <summary>
        /// Award slots. onComplete fills one slot per award item, so a reply must not hold more
        /// items than there are slots.
        /// </summary>
        [UIList("Image_jl_0", 1, 2)]//奖励列表
        private List<Transform> _awardTransformList;
        [UIChild("Panel_end")]
        private GameObject _endPanel;
        [UIChild("Text_left")]
        private Text _endTalk;
        [UIList("Image_", 1, 3)]
        private List<BeachFestivalGuessCardItem> _cards;
        [UIChild("Rose_Talk")]
        private Animation anim;
        [UIChild("eff_UIBeachLifeSmallGame_321")]
        private Animator _countDownAnim;

        private List<UIItemHead> uiItemHeadList = new List<UIItemHead>();
        private GameObject guessTrueEffObj;
        private Animator guessTrueEffAnim;
        private Vector3 tmp1, tmp2;

        /// <summary>
        /// Swap rounds left. tweenPos counts it down and sets it back to 7 after the last round.
        /// </summary>
        private int times = 7;
        /// <summary>
        /// Seconds per swap. The time is doubled when the two cards are more than 400 units apart.
        /// </summary>
        private float time = 0.25f;
        /// <summary>
        /// Peak size growth in the middle of a swap. Half of it, 5 percent, is added over the 0.6
        /// base scale.
        /// </summary>
        private float scale = 0.1f;
        /// <summary>
        /// Scratch lists that are cleared after every swap round.
        /// </summary>
        private List<int> _intList = new List<int>();
        private List<Transform> _transList = new List<Transform>();
        private List<BeachFestivalGuessCardItem> _tmpList = new List<BeachFestivalGuessCardItem>();

        private void Awake()
        {
            this.InitAllChildren();
            _countDownAnim.gameObject.SetActive(false);
            //奖励
            for (var i = 0; i < _awardTransformList.Count; i++)
            {
                // Creates one goods prefab with a UIItemHead per award slot, so uiItemHeadList[i]
                // matches _awardTransformList[i]. The slots start hidden.
                var item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab");
                item.transform.SetParent(_awardTransformList[i], false);
                uiItemHeadList.Add(item.AddComponent<UIItemHead>());
                _awardTransformList[i].gameObject.SetActive(false);
            }
            //卡牌特效
            guessTrueEffObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIBeachLifeSmallGame_kp.prefab", (obj) =>
            {
                // Caches the animator and hides the effect until a right guess places it on a
                // card.
                guessTrueEffAnim = obj.GetComponent<Animator>();
                obj.SetActive(false);
            });

        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Released under the same tag at the end of tweenPos, when the cards may be picked.
            SuperGraphicRaycast.SetIsOpen(false, "BeachFestivalIGuessView->animation");

            //进入动画
            SoundPlay.Instance.PlayEffectByID(56);
            SoundPlay.Instance.PlayAvgVoice(100430, AvgVoiceType.RoleVoice);
          
            refreshUI();

            StartCoroutineManager.Start(countdown());
        }

        public override void Close()
        {
            // Replaces the continue handler set in onComplete with an empty one, so a click after
            // closing does not reopen the main view.
            UIEventListener.Get(this.gameObject).onClick = (obj) =>
            {
                
            };

            base.Close();
        }

        private void refreshUI()
        {
            // start_text must contain a full-width colon. The part before it becomes the title,
            // and the part after it becomes the countdown description.
            _titleText.text = TextCsv.Load(StaticData.GetData<ActivitySeashoreEventObj>(8).start_text).Split('：')[0];
            _desText.gameObject.SetActive(false);
            _gamePanel.SetActive(true);
            _awardPanel.SetActive(false);
            _endPanel.SetActive(false);
            _text_finish_continue.SetActive(false);

            for (int i = 0; i < _cards.Count; i++)
            {
                _cards[i].IsChange = true;
            }

            for (int i = 0; i < cardList.Count; i++)
            {
                // The card at index 1 starts as the hero. The swaps decide where it ends up.
                if (i == 1)
                {
                    cardList[i].SetData(true);
                }
                else
                {
                    cardList[i].SetData(false);
                }

                _cards[i].ClickAction = (isTrue, card) =>
                {
                    // Blocks further clicks so only one guess is sent; it is opened again once the
                    // award's reply is in, granted or refused.
                    SuperGraphicRaycast.SetIsOpen(false, "BeachGuessView->ShowResult");
                    SuperDebug.LogWarning((isTrue) ? "猜对了" : "猜错了");
                    // The flip takes about 1 s, and showResult starts only after it has ended.
                    card.RollOver(true, isTrue,()=>  
                    { 
                        StartCoroutineManager.Start(showResult(isTrue, card)); 
                    });
                };
            }
        }

        private IEnumerator showResult(bool isTrue,BeachFestivalGuessCardItem card)
        {
            yield return Yielders.WaitForSeconds(0.5f);
            // On a wrong guess, the other two cards turn face up to show where the hero was, and 1
            // s passes before the request. On a right guess, the effect plays on the chosen card
            // for 1 s.
            if (!isTrue)
            {
                for (int i = 0; i < _cards.Count; i++)
                {
                    if (_cards[i] != card)
                        _cards[i].RollOver(true, false, null);
                }
                yield return Yielders.WaitForSeconds(1f);
            }
            else
            {
                guessTrueEffObj.transform.SetParent(card.EffRoot,false);
                guessTrueEffObj.SetActive(true);
                guessTrueEffAnim.SetBool("Play", true);
                SoundPlay.Instance.PlayEffectByID(56);
                card.PlayAnim();
                yield return Yielders.WaitForSeconds(1f);
                guessTrueEffObj.SetActive(false);
                guessTrueEffAnim.SetBool("Play", false);
            }
            // Sends 1 for a right guess and 2 for a wrong one. The ending text is chosen by the
            // same value.
            onComplete((!isTrue) ? 2 : 1);

           
        }

        private void onComplete(int result)
        {
            BeachFestivalManager.Instance.ReqBattle(result, (ret) =>
            {
                RetBeachLifeAward _info = ProtobufHelper.DeSerialize<RetBeachLifeAward>(ret);
                if (_info.ret_code == 0)
                {
                    _desText.gameObject.SetActive(false);
                    _gamePanel.SetActive(false);
                    _awardPanel.SetActive(true);
                    // Every slot is hidden first, so a slot filled earlier does not stay visible
                    // when fewer items arrive.
                    for (int i = 0; i < _awardTransformList.Count; i++)
                        _awardTransformList[i].gameObject.SetActive(false);
                    for (int i = 0; i < _info.award.item_awards.Count; i++)
                    {
                        uiItemHeadList[i].SetItemInfo(new ItemData(_info.award.item_awards[i].item_id, _info.award.item_awards[i].num), true, true);
                        _awardTransformList[i].gameObject.SetActive(true);
                    }
                    SoundPlay.Instance.PlayEffectByID(56);
                    _endPanel.SetActive(true);
                    anim.Play(ANIM_NAME);
                    // Rewinds the talk animation so it plays from its start each time.
                    anim[ANIM_NAME].time = 0;
                    ActivitySeashoreEventObj _eventInfo = StaticData.GetData<ActivitySeashoreEventObj>(8);
                    _endTalk.text = (result == 1) ? TextCsv.Load(_eventInfo.win_text) : TextCsv.Load(_eventInfo.loes_text);

                    // The whole view acts as the continue button. A click reopens the main beach
                    // view without retaining this one, then closes this view.
                    UIEventListener.Get(this.gameObject).onClick = (obj) =>
                    {
                        BeachFestivalManager.Instance.OpenBeachView(false);
                        this.Close();
                    };
                    
                    _text_finish_continue.SetActive(true);
                }
                else if (_info.ret_code == 1)
                {
                    // ret_code 1 only logs a warning. No award and no continue handler appear.
                    SuperDebug.LogWarning("活动结束了，小游戏完成将要回到主界面！ret_code：" + _info.ret_code);
                }
                else
                {
                    SuperDebug.LogWarning("活动结束了，小游戏完成将要回到主界面！ret_code：" + _info.ret_code);
                    // Any other code shows an alert and leaves for the main game screen.
                    AlertPup.Instance().Alert(TextCsv.Load("beachlife_over_tips"));
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
                }
                // Input is opened again after every reply, so the block set by the card click does
                // not stay.
                SuperGraphicRaycast.SetIsOpen(true, "BeachGuessView->ShowResult");
            });
        }

        IEnumerator countdown()
        {
            _desText.gameObject.SetActive(true);
            _desText.text = TextCsv.Load(StaticData.GetData<ActivitySeashoreEventObj>(8).start_text).Split('：')[1];
            _countDownAnim.gameObject.SetActive(true);
            _countDownAnim.SetBool("Play", true);
            yield return Yielders.WaitForSeconds(3);
            _countDownAnim.gameObject.SetActive(false);
            _countDownAnim.SetBool("Play", false);
            for (int i = 0; i < _cards.Count; i++)
            {
                _cards[i].RollOver(false, false, null);
            }
            yield return Yielders.WaitForSeconds(1);
            // One random card stays still, and the other two form the first swapping pair.
            // Range(0, 3) with ints yields 0, 1 or 2.
            _cards[UnityEngine.Random.Range(0, 3)].IsChange = false;
            tweenPos();
        }

        /// <summary>
        /// Swaps the two cards marked by IsChange, so exactly two cards must be marked on entry.
        /// After each swap, the still card is marked together with one random card of the pair that
        /// just moved. With A and B moving and C still, the next swap is C with A or C with B.
        /// After seven rounds the guess prompts appear and input opens.
        /// </summary>
        private void tweenPos()
        {
            for (int i = 0; i < _cards.Count; i++)
            {
                if (_cards[i].IsChange)
                    _transList.Add(_cards[i].transform);
            }

            // Brings both moving cards to the front so they are drawn over the still card.
            _transList[0].SetAsLastSibling();
            _transList[1].SetAsLastSibling();

            tmp1 = _transList[0].localPosition;
            tmp2 = _transList[1].localPosition;
            SoundPlay.Instance.PlayEffectByID(143);
            // For example, cards at x -450 and 0 are 450 apart, so the swap takes 0.5 s. Cards
            // next to each other take 0.25 s.
            SuperTween.Instance.To(tmp1, tmp2, (Math.Abs(_transList[0].localPosition.x - _transList[1].localPosition.x) > 400) ? time * 2 : time, (pos) =>
            {
                // percent runs from 0 to 1 along the move, and the size peaks at the midpoint. For
                // example, 0.5 gives (1 + 0.5 * 0.1 / 2) * 0.6 = 0.615, against 0.6 at either end.
                float percent = Math.Abs(pos.x - tmp1.x) / Math.Abs(tmp2.x - tmp1.x);
                if (percent <= 0.5f)
                {
                    _transList[0].localScale = Vector3.one * (1 + percent * scale / 2f) * 0.6f;
                    _transList[1].localScale = Vector3.one * (1 + percent * scale / 2f) * 0.6f;
                }
                else
                {
                    _transList[0].localScale = Vector3.one * (1 + (1 - percent) * scale / 2f) * 0.6f;
                    _transList[1].localScale = Vector3.one * (1 + (1 - percent) * scale / 2f) * 0.6f;
                }

                _transList[0].localPosition = pos;
                // The second card mirrors the first by the formula tmp2 + tmp1 - pos, so both
                // reach each other's starting position at the same time.
                _transList[1].localPosition = tmp2 + tmp1 - pos;
            }, () =>
            {
                times--;
                if (times > 0)
                {
                    for (int i = 0; i < _cards.Count; i++)
                    {
                        if (_cards[i].IsChange)
                            _intList.Add(i);
                        // Flipping every flag leaves only the card that stayed still marked.
                        _cards[i].IsChange = !_cards[i].IsChange;
                    }
                    // Range(0, 2) yields 0 or 1, which picks one of the two cards that just moved.
                    if (_intList.Count > 1)
                        _cards[_intList[(int)UnityEngine.Random.Range(0, 2)]].IsChange = true;

                    _intList.Clear();
                    _transList.Clear();
                    tweenPos();
                }
                else
                {
                    times = 7;
                    _intList.Clear();
                    _transList.Clear();
                    SuperDebug.Log("移动完毕");
                    _desText.text = TextCsv.Load(StaticData.GetData<ActivitySeashoreEventObj>(8).guesstime_text).Split('：')[1];
                    for (int i = 0; i < _cards.Count; i++)
                    {
                        _cards[i].ShowGuessText(true);
                    }
                    SuperGraphicRaycast.SetIsOpen(true, "BeachFestivalIGuessView->animation");
                }
            });
        }
    }
}
