/*
 * Drives a board-game activity panel: the player holds a throw control whose gauge swings back and
 * forth, releases it, and a server request returns a dice roll and a grid event. The roll plays a
 * 3D dice animation. A chain of coroutines then hops the character across cached cell positions,
 * wraps to the start cell at the end of a lap, and may teleport before opening the popup for the
 * landed event. Open loads the model, draws the board and subscribes to event-bus messages that
 * adjust dice, money, boxes and battle state; Close removes the same subscriptions. Visited cells
 * are hidden and their indices stored in local account data, so the hidden state survives
 * reopening until a lap completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using AssemblyCSharp;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachestival;
using game.modules.operateactivity.oabeachfestival.model;
using game.modules.Shop;
using MsgPb;
using SRF;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.operateactivity.oabeachfestival
{
    /// <summary>
    /// Expects Open to run before Start, since refreshGrid in Start and every handler read _model.
    /// </summary>
    public class BeachFestivalView : ViewBase
    {
        #region UI绑定

        [UIChild("Image_hqsz")]
        private GameObject _getDiceObj;
        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer _refreshTimer;
        [UIChild("Btn_question")] private GameObject _questionButton;
        [UIChild("Text_jb_num")]
        private Text _totalCoinText;
        [UIChild("Text_zs_num")]
        private Text _totalDiamondText;
        [UIChild("Image_zz")]
        private GameObject _throwRotate;
        [UIChild("Image_jdt")]
        private Image _throwSlider;
        [UIChild("Text_yysz")]
        private Text _ownDiceText;
        /// <summary>
        /// Reward boxes; refreshBox pairs them by position with _model.info.units, so units must
        /// not outnumber these items.
        /// </summary>
        [UIList("Image_quan_0", 1, 5)]
        private List<BeachFestivalBoxItem> _boxItems;
        /// <summary>
        /// Coloured background per cell, indexed the same as the model's board and
        /// _gridImagePoints.
        /// </summary>
        [UIList("Image_0", 1, 22)]
        private List<Transform> _gridPoints;
        /// <summary>
        /// Icon per cell; Awake caches their local positions into _points as the character's
        /// waypoints, and a hidden icon marks a visited cell.
        /// </summary>
        [UIList("Image_goods_0", 1, 22)]
        private List<Image> _gridImagePoints;

        [UIChild("Plane_lqjd")] 
        private Slider _boxSlider;

        [UIChild("honok_aportrait")]
        private GameObject _character;
        [UIChild("Panel")]
        private Transform _imgPanelRoot;
        [UIChild("Image_zhujue")]
        private Animator _anim;
        /// <summary>
        /// Bound to the same children as _gridPoints; gridAnimation plays them one by one and Close
        /// resets their local positions.
        /// </summary>
        [UIList("Image_0", 1, 22)]
        private List<Animation> _gridAnimation;
        [UIChild("Image_sz_bg")]
        private Animation _coneAnim;

        [UIChild("eff_UIBeachLife_zj")] private GameObject _eff_character;

        [UIChild("Panel_gxzt")]
        private Animator _finishAllAnim;
        [UIChild("Text_circle")]
        private Text _circleText;
        [UIChild("Text_gxzt")]
        private Text _endText;
        [UIChild("eff_UIBeachLife_text2")] private GameObject _endEff;

        [UIChild("eff_Btn_sz_zhibiao")] private GameObject _texiao;

        [UIChild("Image_sz")]
        private Animator _diceRotateAnim;

        [UIChild("eff_btn_sz")] 
        private GameObject _eff_throwRotateObj;
        
        [UIChild("Btn_sz")]
        private Animator _throwAnim;

        #endregion

        /// <summary>
        /// World-space placement of the dice created in Awake; it is parented to the main layer,
        /// not under this panel.
        /// </summary>
        private readonly Vector3 dicePos = new Vector3(1.57f, -0.27f, 15.84f);
        private readonly Vector3 diceRot = new Vector3(-21.5f, 60.66f, -33.0f);
        /// <summary>
        /// Gauge fill change per second while pressed, so a full sweep from 0 to 1 takes about 0.67
        /// s.
        /// </summary>
        private readonly float RotateSpeed = 1.5f;
        /// <summary>
        /// Z rotation of the throw control at full gauge (minZValue) and at empty gauge
        /// (maxZValue).
        /// </summary>
        private readonly float minZValue = -40.0f;
        private readonly float maxZValue = 73.0f;
        /// <summary>
        /// Radius of the arc that the indicator effect follows in Update.
        /// </summary>
        private readonly float r = 185;
        /// <summary>
        /// Scratch vectors reused each frame; within one Update, temp.z first holds the control
        /// rotation and then the arc angle.
        /// </summary>
        private Vector3 temp = Vector3.zero;
        private Vector2 tmpV2 = Vector2.zero;
        /// <summary>
        /// Animator bool set by the previous roll; diceAnimation clears it before setting the next,
        /// so only one roll clip is selected.
        /// </summary>
        private string lastStr = string.Empty;
        private BeachFestivalViewModel _model;
        /// <summary>
        /// Latest throw response; tweenMove, openPopup and openCommonPopup read its event type and
        /// award after the move ends.
        /// </summary>
        private RetBeachLifeDice _retDiceData;
        /// <summary>
        /// Mirrors the stored hidden-cell string, so saveIndex can append one index at a time.
        /// </summary>
        private StringBuilder sb;
        private Vector2 conePoint;
        private GameObject diceGo;
        private Animator diceAnim;
        /// <summary>
        /// Last totals seen by refreshMoney, compared to decide whether to animate a label.
        /// </summary>
        private int lastCoins;
        private int lastDiamonds;

        /// <summary>
        /// Binds children, creates the hidden dice and wires the throw control: press starts the
        /// gauge, release records which half it was in and resets it, and click sends the throw
        /// request.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            sb = new StringBuilder();
            // diceAnim and the transform setup are assigned in this callback, so the dice can only
            // be animated once it has run.
            diceGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/I_Dice.prefab"
                , go =>
                {
                    go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                    diceAnim = go.GetComponent<Animator>();
                    go.transform.position = dicePos;
                    go.transform.rotation = Quaternion.Euler(diceRot);
                    go.transform.localScale = Vector3.one * 0.25f;
                    go.SetActive(false);
                }, true);
            _texiao.SetActive(false);
            _eff_character.SetActive(false);
            _finishAllAnim.gameObject.SetActive(false);
            // Start the control at the empty-gauge angle.
            temp.z = maxZValue;
            _throwRotate.transform.localEulerAngles = temp;
            _throwSlider.fillAmount = 0.0f;
            
            UIEventListener.Get(_throwRotate).onClick = onThrowDiceClick;
            // Refuse to start charging without dice; _isPress stays false, so Update leaves the
            // gauge alone.
            UIEventListener.Get(_throwRotate).onDown = go =>
            {
                if (_model.info.dice_num <= 0)
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_70"));
                    return;
                }
                _isPress = true;
                _eff_throwRotateObj.SetActive(false);
                _texiao.SetActive(true);
                _throwAnim.SetBool("click", true);
                _diceRotateAnim.SetBool("play", true);
            };
            UIEventListener.Get(_throwRotate).onUp = go =>
            {
                _texiao.SetActive(false);
                _throwAnim.SetBool("click", false);
                _throwAnim.SetTrigger("clickend");
                _diceRotateAnim.SetBool("play", false);
                _isPress = false;
                // Re-show the ready effect after one second, but only if dice remain.
                Invoke("showEff", 1.0f);
                // Capture the half before resetDiceSlider zeroes the fill; a fill at or below 0.5
                // selects the Q clip set in diceAnimation.
                diceAnim_Q = _throwSlider.fillAmount <= 0.5;
                resetDiceSlider();
            };
            
            UIEventListener.Get(_getDiceObj).onClick = onGetDiceClick;
            UIEventListener.Get(_questionButton).onClick = onRuleClick;
            // Cache each cell's local position as a movement waypoint; index i matches board index
            // i.
            _points = new List<Vector2>();
            for (int i = 0; i < _gridImagePoints.Count; i++)
            {
                _points.Add(_gridImagePoints[i].transform.localPosition);
            }
            // Saved so that Close can put the cone back after its animation.
            conePoint = _coneAnim.transform.localPosition;
            // Makes the first refreshMoney call record the totals without tweening.
            isFirstOpen = true;
            firstPlayEffMusic = true;
        }

        private void showEff()
        {
            _eff_throwRotateObj.SetActive(_model.info.dice_num > 0);
        }
        
        /// <summary>
        /// Returns the gauge to empty and the control to maxZValue, matching the state Awake sets
        /// up.
        /// </summary>
        private void resetDiceSlider()
        {
            _throwSlider.fillAmount = 0.0f;
            temp.z = maxZValue;
            _throwRotate.transform.localEulerAngles = temp;
        }

        /// <summary>
        /// refreshGrid reads the board, so _model must already be set by Open.
        /// </summary>
        private void Start()
        {
            refreshGrid();
        }

        /// <summary>
        /// While pressed, ping-pongs the gauge between 0 and 1 and derives the control angle and
        /// the indicator position from it.
        /// </summary>
        private void Update()
        {
            if (_isPress)
            {
                // a flips direction at each end; it starts at 0, but the fill starts at 0 too, so
                // the first pressed frame sets it to 1.
                if (_throwSlider.fillAmount <= 0.0f)
                {
                    a = 1;
                }
                if (_throwSlider.fillAmount >= 1.0f)
                {
                    a = -1;
                }
                _throwSlider.fillAmount += Time.deltaTime * a * RotateSpeed;
                // Map the fill linearly onto the angle range: fill 0 gives 73, fill 0.5 gives
                // 16.5, fill 1 gives -40.
                temp.z = maxZValue - (maxZValue-minZValue)*_throwSlider.fillAmount;
                _throwRotate.transform.localEulerAngles = temp;
                // Reuse temp.z as an arc angle from 0 to 90 degrees; 0.017453292 converts degrees
                // to radians.
                temp.z = 90 * _throwSlider.fillAmount;
                // Point on a circle of radius 185 offset by (100, -100): fill 0 gives (-85, -100)
                // and fill 1 gives (100, 85).
                tmpV2.x = 100f - r * Mathf.Cos(0.017453292f * temp.z);
                tmpV2.y = r * Mathf.Sin(0.017453292f * temp.z) - 100f;
                _texiao.transform.localPosition = tmpV2;
                // Counter-rotate the effect by the arc angle.
                _texiao.transform.localEulerAngles = temp * -1;
            }
        }

        /// <summary>
        /// Loads the model, draws the state and subscribes to bus events, then closes at once if
        /// the activity has ended.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            SoundPlay.Instance.PlayMusicByID(StaticData.GetData<ActivitySeashoreCommonObj>(1).seashore_bgm);
            // A null model keeps the previous _model, so a reopen without data reuses the old
            // state.
            if (model!=null)
            {
                _model = model as BeachFestivalViewModel;
            }
            refreshUI();
            SuperFunction.Instance.AddEventListener(_anim.gameObject, "play_hero_sound", onAnimSound);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", onOAStateChangebeach);
            EventBus.Instance.Add("BEACH_BATTLE_POCAIMIANZAI", onBattlePoCai);
            EventBus.Instance.Add("BEACH_REFRESH_DICE", onDiceChange);
            EventBus.Instance.Add("BEACH_GETAWARDVIEW_REFRESHBOX", onBoxChange);
            EventBus.Instance.Add("BEACH_REFRESH_MONEY", onMoneyChange);
            EventBus.Instance.Add("BEACH_GETDICE_REDDOT", onGetDiceRedDotChange);

            // openPopup's Battle case sets award_status to 1 and onBattlePoCai clears it; while it
            // is still 1, the event of the current cell is reopened, cast from its board value.
            if (_model.info.award_status == 1)
            {
                openPopup((EGridEventType)_model.info.board[_model.info.current_point]);
            }

            // Checked after subscribing, so Close removes the listeners that were just added.
            if (!OperateActivityManager.Instance.InquireOAIsOpen(
                DynamicActivityId.DynamicActivity_BeachLife))
            {
                AlertPup.Instance().Alert(TextCsv.Load("beachlife_over_tips"));
                Close();
            }
        }

        /// <summary>
        /// refreshMoney here tweens any totals changed meanwhile by openPopup or the bus handlers,
        /// since those do not update the stored snapshot.
        /// </summary>
        public override void ReTop()
        {
            base.ReTop();
            refreshMoney();
        }

        /// <summary>
        /// Removes every listener added in Open and resets the animated positions before the base
        /// close.
        /// </summary>
        public override void Close()
        {
            SuperFunction.Instance.RemoveEventListener(_anim.gameObject, "play_hero_sound", onAnimSound);
            EventBus.Instance.Remove(
                "C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE",
                onOAStateChangebeach);
            EventBus.Instance.Remove("BEACH_BATTLE_POCAIMIANZAI", onBattlePoCai);
            EventBus.Instance.Remove("BEACH_REFRESH_DICE", onDiceChange);
            EventBus.Instance.Remove("BEACH_GETAWARDVIEW_REFRESHBOX", onBoxChange);
            EventBus.Instance.Remove("BEACH_REFRESH_MONEY", onMoneyChange);
            EventBus.Instance.Remove("BEACH_GETDICE_REDDOT", onGetDiceRedDotChange);

            // Grid items go back to local zero and the cone to the position captured in Awake.
            for (int i = 0; i < _gridAnimation.Count; i++)
            {
                _gridAnimation[i].transform.localPosition = Vector2.zero;
            }

            _coneAnim.transform.localPosition = conePoint;
            base.Close();
        }

        /// <summary>
        /// Shows the lap counter. From five laps on, it shows the end text, plays the end sounds
        /// once per view instance and detaches the throw handlers so no further throw can start.
        /// </summary>
        private void finishCircle(int circleNum)
        {
             _circleText.text = TextCsv.Load("Localize_Text_Manual_Replace_97", circleNum);
             _endText.gameObject.SetActive(circleNum >= 5);
             _endEff.SetActive(circleNum >= 5);
             if (circleNum >= 5)
             {
                 if (firstPlayEffMusic)
                 {
                     firstPlayEffMusic = false;
                     SoundPlay.Instance.PlayEffectByID(36);
                     SoundPlay.Instance.PlayEffectByID(151);
                 }
                 _endText.text = TextCsv.Load("Localize_Text_Tool_227");
                 // Detaching the handlers is the lasting lock; onThrowDiceClick also refuses at
                 // five laps.
                 UIEventListener.Get(_throwRotate).onDown = null;
                 UIEventListener.Get(_throwRotate).onUp = null;
                 UIEventListener.Get(_throwRotate).onClick = null;
             }
             else
             {
                 // Below five laps, the banner hides itself after one second through
                 // hideCircleText.
                 SoundPlay.Instance.PlayEffectByID(37);
                 Invoke("hideCircleText", 1.0f);
             }

             // The dice is hidden in both cases before the banner plays.
             diceGo.SetActive(false);
             _finishAllAnim.gameObject.SetActive(true);
             _finishAllAnim.SetBool("Play", true);
        }

        private void hideCircleText()
        {
            _finishAllAnim.gameObject.SetActive(false);
            _finishAllAnim.SetBool("Play", false);
        }

        /// <summary>
        /// Rebuilds the display from _model: character position, hidden cells, lap banner, red dot,
        /// animations, money, dice, timer and boxes.
        /// </summary>
        private void refreshUI()
        {
            // Place the character directly at its cell without animation.
            _character.transform.localPosition = _gridImagePoints[_model.info.current_point].transform.localPosition;
            // Hide the current cell's icon unless its board value is 9; hideImage ignores 0, so
            // passing 0 hides nothing.
            hideImage(_model.info.board[_model.info.current_point] != 9 ? _model.info.current_point : 0);
            // Restore visited cells from text such as "3|7|12|": the trailing separator is cut and
            // each index is hidden.
            if (LocalAccountServerData.HasKey("BEACH_GRID_HIDE"))
            {
                string str = LocalAccountServerData.GetString("BEACH_GRID_HIDE");
                // The stored list is applied only when the current cell's board value is not 1; on
                // value 1, all icons are shown and the record is cleared instead.
                if (!string.IsNullOrEmpty(str) && _model.info.board[_model.info.current_point] != 1)
                {
                    // Seeds sb with the stored text so that later saveIndex calls append to it.
                    sb.Append(str);
                    // Example: "3|7|" becomes "3|7" and splits into 3 and 7.
                    string[] strArray = str.Substring(0, str.Length - 1).Split('|');
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        hideImage(int.Parse(strArray[i]));
                    }
                }

                if (_model.info.board[_model.info.current_point] == 1)
                {
                    showAllImage();
                }
            }

            // A lap count of five or more locks the board as soon as it opens.
            if (_model.info.game_is_over >= 5)
            {
                finishCircle(_model.info.game_is_over);
            }

            if (_model.info.redpoint == 1)
            {
                RedDotCreater.Instance.ShowRedDot(_getDiceObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            StartCoroutineManager.Start(gridAnimation());
            refreshMoney();
            refreshDice();
            refreshTimer();
            refreshBox();
        }

        /// <summary>
        /// Starts each cell animation 0.2 s after the previous one, skipping any that is already
        /// playing, then starts the cone's animation.
        /// </summary>
        private IEnumerator gridAnimation()
        {
            for (int i = 0; i < _gridAnimation.Count; i++)
            {
                if (!_gridAnimation[i].isPlaying)
                {
                    _gridAnimation[i].Play();
                }
                yield return Yielders.WaitForSeconds(0.2f);
            }
            if (!_coneAnim.isPlaying)
            {
                _coneAnim.Play();
            }
        }

        /// <summary>
        /// Dresses each cell by its board value. Value 9 hides the icon and attaches one effect;
        /// values 4 and 8 add their own effect over the icon; any other value loads the icon named
        /// in the event table. Every cell also gets the table's colour image.
        /// </summary>
        private void refreshGrid()
        {
            for (int i = 0; i < _gridImagePoints.Count; i++)
            {
                if (_model.info.board[i] == 9)
                {
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIBeachLife_xw.prefab"
                        , go =>
                        {
                            // Value-9 cells show the effect instead of an icon, placed 10 units
                            // below the cell's centre.
                            _gridImagePoints[i].enabled = false;
                            go.transform.SetParent(_gridImagePoints[i].transform);
                            go.GetComponent<RectTransform>().ResetLocal();
                            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -10.0f);
                        }, true);
                }
                else
                {
                    if(_model.info.board[i] == 4)
                    {
                        GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIBeachLife_zs.prefab"
                            , go =>
                            {
                                go.transform.SetParent(_gridImagePoints[i].transform);
                                go.GetComponent<RectTransform>().ResetLocal();
                                go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                            }, true);
                    }                
                    else if(_model.info.board[i] == 8)
                    {
                        GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIBeachLife_kp.prefab"
                            , go =>
                            {
                                go.transform.SetParent(_gridImagePoints[i].transform);
                                go.GetComponent<RectTransform>().ResetLocal();
                                go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                            }, true);
                    }
                    // img is a per-iteration local, so the native-size callback resizes this
                    // cell's image.
                    Image img = _gridImagePoints[i];
                    TextureUtil.SetImageWithPng(img.gameObject, StaticData.GetData<ActivitySeashoreEventObj>(_model
                        .info.board[i]).event_icon, GameUIPath.Beach, () =>
                    {
                        img.SetNativeSize();
                    });
                }
                TextureUtil.SetImageWithPng(_gridPoints[i].gameObject, StaticData
                    .GetData<ActivitySeashoreEventObj>(_model.info.board[i]).event_color, GameUIPath.Beach);
            }
        }

        /// <summary>
        /// Writes the totals and, after the first call, tweens each label whose total moved since
        /// the last snapshot. Example: gold going from 100 to 150 tweens the coin label once and
        /// stores 150.
        /// </summary>
        private void refreshMoney()
        {
            _totalCoinText.text = _model.info.get_gold.ToString();
            _totalDiamondText.text = _model.info.get_ticket.ToString();

            if (isFirstOpen)
            {
                lastCoins = _model.info.get_gold;
                lastDiamonds = _model.info.get_ticket;
                isFirstOpen = false;
            }
            else
            {
                if (lastCoins != _model.info.get_gold)
                {
                    tweenMoney(_totalCoinText);
                    lastCoins = _model.info.get_gold;
                }

                if (lastDiamonds != _model.info.get_ticket)
                {
                    tweenMoney(_totalDiamondText);
                    lastDiamonds = _model.info.get_ticket;
                }
            }
        }

        /// <summary>
        /// The ready effect tracks whether any dice remain.
        /// </summary>
        private void refreshDice()
        {
            _eff_throwRotateObj.SetActive(_model.info.dice_num > 0);
            _ownDiceText.text = TextCsv.Load("Localize_Text_Manual_Replace_6",_model.info.dice_num.ToString());
        }

        /// <summary>
        /// Counts units whose award_state is 1 or 2 and shows the fraction on the slider, so 2 of 5
        /// gives 0.4. startMove sets state 1 when a lap finishes and onBoxChange sets state 2.
        /// </summary>
        private void refreshBox()
        {
            int complete_count = 0;
            for (int i = 0; i < _model.info.units.Count; i++)
            {
                _boxItems[i].SetData(_model.info.units[i]);
                if (_model.info.units[i].award_state == 1 ||
                    _model.info.units[i].award_state == 2)
                {
                    complete_count++;
                }
            }
            _boxSlider.value = (float) complete_count / (float) _model.info.units.Count;
        }

        /// <summary>
        /// When the countdown from count_down ends, the activity is closed through
        /// OperateActivityManager.
        /// </summary>
        private void refreshTimer()
        {
            _refreshTimer.InitTimer(_model.info.count_down,
                () =>
                {
                    OperateActivityManager.Instance.CloseOperateActivity(DynamicActivityId
                        .DynamicActivity_BeachLife);
                }, TimerShowFormot.D_HHMMSS);
        }

        #region 事件处理

        #region Notify Event

        /// <summary>
        /// Sound id taken from the first animation event and reused for all later events on this
        /// view.
        /// </summary>
        private int soundId = 0;
        /// <summary>
        /// Plays the id from the animator event, parsing e.data[0] only the first time.
        /// </summary>
        private void onAnimSound(SuperEvent e)
        {
            soundId = soundId == 0 ? int.Parse(e.data[0].ToString()) : soundId;
            SoundPlay.Instance.PlayEffectByID(soundId);
        }

        /// <summary>
        /// Adjusts the local count by e.data[0] without a server reload; the value is added, so a
        /// negative number subtracts.
        /// </summary>
        private void onDiceChange(SimpleEvent e)
        {
            _model.info.dice_num += (int) e.data[0];
            refreshDice();
        }

        /// <summary>
        /// Marks the box whose index field equals e.data[0] as state 2. Boxes are matched by value,
        /// not position, and an unknown index changes nothing before the redraw.
        /// </summary>
        private void onBoxChange(SimpleEvent e)
        {
            var box_index = (int) e.data[0];
            for (int i = 0; i < _model.info.units.Count; i++)
            {
                if (_model.info.units[i].index == box_index)
                {
                    _model.info.units[i].award_state = 2;
                    break;
                }
            }
            refreshBox();
        }

        /// <summary>
        /// Adds gold from e.data[0] and, when a second value is present, tickets from e.data[1].
        /// The labels update without a tween and the snapshots stay behind, so the next
        /// refreshMoney tweens the change.
        /// </summary>
        private void onMoneyChange(SimpleEvent e)
        {
            _model.info.get_gold += (int) e.data[0];
            _totalCoinText.text = _model.info.get_gold.ToString();
            if (e.data.Length > 1)
            {
                _model.info.get_ticket += (int) e.data[1];
                _totalDiamondText.text = _model.info.get_ticket.ToString();
            }
        }

        /// <summary>
        /// An e.data[0] of 0 hides the dot; any other value shows it.
        /// </summary>
        private void onGetDiceRedDotChange(SimpleEvent e)
        {
            if ((int) e.data[0] == 0)
            {
                RedDotCreater.Instance.HideRedDot(_getDiceObj, RedDotType.NormalRed);
            }
            else
            {
                RedDotCreater.Instance.ShowRedDot(_getDiceObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }
        
        /// <summary>
        /// If the activity is no longer open, dismisses any open alerts, shows the end notice and
        /// switches to the main game view.
        /// </summary>
        private void onOAStateChangebeach(SimpleEvent e)
        {
            if (!OperateActivityManager.Instance.InquireOAIsOpen(
                DynamicActivityId.DynamicActivity_BeachLife))
            {
                if (DOAUIPanelManager.Instance.CheckHasAlert())
                {
                    DOAUIPanelManager.Instance.CloseAllAlert();
                }
                AlertPup.Instance().Alert(TextCsv.Load("beachlife_over_tips"));
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
            }
        }

        /// <summary>
        /// Settles the battle: adds the gold from e.data[0] and clears award_status, so Open will
        /// not reopen the battle.
        /// </summary>
        private void onBattlePoCai(SimpleEvent e)
        {
            _model.info.get_gold += (int) e.data[0];
            _totalCoinText.text = _model.info.get_gold.ToString();
            _model.info.award_status = 0;
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Opens the shared rule panel with the localized rule text.
        /// </summary>
        private void onRuleClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var dataModel = new UIRuleModel();

            dataModel.ruleStr = TextCsv.Load("beachlife_tips");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, dataModel);
        }

        /// <summary>
        /// Requests dice info and, on ret_code 0, opens the get-dice panel with its units; other
        /// codes are only logged.
        /// </summary>
        private void onGetDiceClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Action<byte[]> action = msg =>
            {
                var retBeachLifeDiceInfo = ProtobufHelper.DeSerialize<RetBeachLifeDiceInfo>(msg);
                if (retBeachLifeDiceInfo.ret_code == 0)
                {
                    var dataModel = new BeachFestivalGetDiceModel();

                    dataModel.AwardList = retBeachLifeDiceInfo.units;

                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalGetDiceView, dataModel);
                }
                else if(retBeachLifeDiceInfo.ret_code == 1)
                {
                    SuperDebug.LogWarning("活动不存在");
                }
                else
                {
                    SuperDebug.LogWarning("配置非法");
                }
            };
            BeachFestivalManager.Instance.ReqGetDiceInfo(action);
        }

        /// <summary>
        /// Guards before any request: no throw at five or more laps, and none when the account's
        /// own gold (not the activity's get_gold) is zero or below. Both refusals reset the gauge.
        /// </summary>
        private void onThrowDiceClick(GameObject go)
        {
            if (_model.info.game_is_over >= 5)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_71"));
                resetDiceSlider();
                return;
            }

            if (UserManager.Instance.UserInfo.gold <= 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("seashore_lack_gold_tips"));
                resetDiceSlider();
                return;
            }

            // On success, the server's roll drives the animation, and the local dice count is
            // decremented to match rather than reloaded.
            Action<byte[]> action = msg =>
            {
                _retDiceData = ProtobufHelper.DeSerialize<RetBeachLifeDice>(msg);
                if (_retDiceData.ret_code == 0)
                {
                    SuperDebug.LogWarning("获取骰子数成功：" + _retDiceData.dice_num);
                    _model.info.dice_num -= 1;
                    refreshDice();
                    StartCoroutineManager.Start(diceAnimation(_retDiceData.dice_num));
                }
                else if(_retDiceData.ret_code == 1)
                {
                    SuperDebug.LogWarning("活动不存在");
                }
                else
                {
                    SuperDebug.LogWarning("配置非法");
                }
            };
            BeachFestivalManager.Instance.ReqThrowDice(action);
        }

        /// <summary>
        /// Blocks UI raycasts, clears the previous roll's animator bool, then sets "Q"+n or "H"+n
        /// from the release half (Q4 for a roll of 4 released at or below half). The move starts
        /// after 1.2 s.
        /// </summary>
        private IEnumerator diceAnimation(int diceNum)
        {
            // Input stays blocked until tweenMove finishes the move and reopens it with the same
            // key.
            SuperGraphicRaycast.SetIsOpen(false, "BeachFestivalView->move");
            string str = diceAnim_Q ? "Q" + diceNum : "H" + diceNum;
            if (!string.IsNullOrEmpty(lastStr))
            {
                diceAnim.SetBool(lastStr, false);
            }
            // Short wait between clearing the old bool and setting the new one.
            yield return Yielders.WaitForSeconds(0.1f);
            if (!diceGo.activeSelf)
            {
                diceGo.SetActive(true);
            }
            SoundPlay.Instance.PlayEffectByID(diceAnim_Q ? 147 : 148);
            diceAnim.SetBool(str, true);
            lastStr = str;
            yield return Yielders.WaitForSeconds(1.2f);
            startMove(diceNum);
        }

        /// <summary>
        /// Hop index into movePoints, shared across the chained tweenMove calls and reset when the
        /// move ends.
        /// </summary>
        private int startIndex = 0;
        private List<Vector2> _points;
        private List<Vector2> movePoints;
        private bool _isPress;
        private bool isFirstOpen;
        private bool diceAnim_Q;
        private bool firstPlayEffMusic;
        /// <summary>
        /// Gauge direction: +1 while filling and -1 while draining.
        /// </summary>
        private int a;

        /// <summary>
        /// Builds the waypoint list for a roll and updates the model position before the animation
        /// runs.
        /// </summary>
        private void startMove(int diceCount)
        {
            movePoints = new List<Vector2>();
            // Wrap when the roll reaches or passes 22: waypoints run from the current cell to the
            // last one, then to cell 0, and the character stops at 0 whatever the excess. Example:
            // at 19 rolling 5, 24 ≥ 22 gives points 19, 20, 21 and 0, and the lap count goes up.
            if (_model.info.current_point+diceCount >= 22)
            {
                movePoints.AddRange(_points.GetRange(_model
                        .info.current_point,
                    _gridImagePoints.Count - _model.info.current_point));
                movePoints.Add(_points[0]);
                // Finishing a lap marks the box for that lap as state 1 before game_is_over
                // advances, so the first lap sets units[0].
                _model.info.units[_model.info.game_is_over].award_state = 1;
                refreshBox();
                _model.info.game_is_over++;
                _model.info.current_point = 0;
                StartCoroutineManager.Start(tweenMove(0.2f));
            }
            else
            {
                // The start cell plus one point per step: at 4 rolling 3, the points are 4 to 7
                // and current_point becomes 7.
                movePoints.AddRange(_points.GetRange(_model.info.current_point
                    , diceCount + 1));
                _model.info.current_point += diceCount;
                StartCoroutineManager.Start(tweenMove(0.2f));
            }
        }

        /// <summary>
        /// Hops one segment per call, with a 0.1 s pause and then a tween of the given time. It
        /// restarts itself from the tween's completion callback until startIndex reaches the last
        /// waypoint, then resolves the landed event.
        /// </summary>
        private IEnumerator tweenMove(float time)
        {
            if (startIndex < movePoints.Count - 1)
            {
                if (!_eff_character.activeSelf)
                {
                    _eff_character.SetActive(true);
                }
                yield return Yielders.WaitForSeconds(0.1f);
                SuperTween.Instance.To(
                    movePoints[startIndex], movePoints[startIndex + 1], time,
                    pos =>
                    {
                        // The jump bool is set once per hop and cleared in the completion
                        // callback.
                        if (!_anim.GetBool("jump"))
                        {
                            _anim.SetBool("jump", true);
                        }

                        _character.transform.localPosition = pos;
                    }, () =>
                    {
                        _anim.SetBool("jump", false);
                        startIndex++;
                        StartCoroutineManager.Start(tweenMove(time));
                    });
            }
            else
            {
                startIndex = 0;
                movePoints.Clear();
                _eff_character.SetActive(false);
                //完成移动
                var type = (EGridEventType) _retDiceData.event_type;
                SuperDebug.LogWarning("当前事件：" + type);
                // The teleport runs alongside this coroutine and only happens when a value-9 cell
                // exists beyond the current one.
                if (type == EGridEventType.Teleport && !isLastTeleport())
                {
                    StartCoroutineManager.Start(teleport());
                }

                // A teleport landing records 0, which hideImage ignores, while saveIndex still
                // appends "0|".
                hideImage(type != EGridEventType.Teleport ? _model.info.current_point : 0);
                saveIndex(type != EGridEventType.Teleport ? _model.info.current_point : 0);
                // The popup opens 0.3 s after landing, then input is restored.
                yield return Yielders.WaitForSeconds(0.3f);
                openPopup(type);
                SuperGraphicRaycast.SetIsOpen(true, "BeachFestivalView->move");
            }
        }

        /// <summary>
        /// Index 0 is never hidden, so the start cell stays visible and 0 works as a value that
        /// hides nothing.
        /// </summary>
        private void hideImage(int index)
        {
            if (index != 0)
            {
                _gridImagePoints[index].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Appends "n|" and writes the whole builder back, so after 3 and then 7 the stored text is
        /// "3|7|".
        /// </summary>
        private void saveIndex(int index)
        {
            sb.AppendFormat("{0}|", index.ToString());
            LocalAccountServerData.SetString("BEACH_GRID_HIDE", sb.ToString());
        }

        /// <summary>
        /// Reactivates every cell icon. If a record exists, it clears the record and starts a new
        /// builder, so the next lap records from empty.
        /// </summary>
        private void showAllImage()
        {
            for (int i = 0; i < _gridImagePoints.Count; i++)
            {
                if (!_gridImagePoints[i].gameObject.activeInHierarchy)
                {
                    _gridImagePoints[i].gameObject.SetActive(true);
                }
            }
            if (LocalAccountServerData.HasKey("BEACH_GRID_HIDE"))
            {
                LocalAccountServerData.SetString("BEACH_GRID_HIDE", string.Empty);
                sb = null;
                sb = new StringBuilder();
            }
        }

        /// <summary>
        /// True when no cell after the current one has board value 9. Example: at 10, with value 9
        /// only at 5 and 8, it returns true and no teleport runs.
        /// </summary>
        private bool isLastTeleport()
        {
            for (int i = _model.info.current_point + 1; i < _model.info.board.Count; i++)
            {
                if (_model.info.board[i] == 9)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Blocks input, plays the first transport phase for 0.75 s, moves the character and model
        /// to the next value-9 cell, then triggers the second phase.
        /// </summary>
        private IEnumerator teleport()
        {
            SuperGraphicRaycast.SetIsOpen(false, "BeachFestivalView->teleport");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            if (_anim.GetBool("jump"))
            {
                _anim.SetBool("jump", false);
            }
            yield return Yielders.WaitForSeconds(0.1f);
            _anim.SetBool("transport1", true);
            yield return Yielders.WaitForSeconds(0.75f);
            // Same search as isLastTeleport; if no cell is found, the position stays unchanged.
            for (int i = _model.info.current_point + 1; i < _model.info.board.Count; i++)
            {
                if (_model.info.board[i] == 9)
                {
                    _model.info.current_point = i;
                    _character.transform.localPosition = _gridImagePoints[i].transform.localPosition;
                    break;
                }
            }

            _anim.SetBool("transport1", false);
            _anim.SetTrigger("transport2");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            SuperGraphicRaycast.SetIsOpen(true, "BeachFestivalView->teleport");
        }

        /// <summary>
        /// Applies the landed event to the local totals and opens its panel. Totals change here
        /// rather than in the response handler, so the labels catch up on the next refreshMoney.
        /// </summary>
        private void openPopup(EGridEventType eventType)
        {
            diceGo.SetActive(false);
            
            switch (eventType)
            {
                // After a wrap, game_is_over is already incremented, so the banner shows the new
                // count; the icons are then reshown and the record cleared.
                case EGridEventType.Start:
                    finishCircle(_model.info.game_is_over);
                    showAllImage();
                    break;
                case EGridEventType.SmallCoin:
                case EGridEventType.BigCoin:
                    // Only the first award item is applied to the totals.
                    _model.info.get_gold += _retDiceData.award.item_awards[0].num;
                    openCommonPopup();
                    break;
                case EGridEventType.DeductCoin:
                    _model.info.get_gold -= _retDiceData.award.item_awards[0].num;
                    openCommonPopup();
                    break;
                case EGridEventType.SmallDiamond:
                    _model.info.get_ticket += _retDiceData.award.item_awards[0].num;
                    openCommonPopup();
                    break;
                // battle_giveup is indexed by the current lap count, and CycleNum is shown
                // one-based.
                case EGridEventType.Battle:
                    _model.info.award_status = 1;
                    var beachFestivalBattleViewModel = new BeachFestivalBattleViewModel();
                    beachFestivalBattleViewModel.CoinNum = _model.info.battle_giveup[_model.info.game_is_over];
                    beachFestivalBattleViewModel.CycleNum = _model.info.game_is_over + 1;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalBattleView,
                        beachFestivalBattleViewModel);
                    break;
                case EGridEventType.Teleport:
                    SuperDebug.LogWarning("此处有传送！");
                    break;
                case EGridEventType.SmallGame:
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalIGuessView);
                    break;
                // The extra die is added locally; no dice reload follows.
                case EGridEventType.Dice:
                    _model.info.dice_num += 1;
                    refreshDice();
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalAwardDiceView);
                    break;
                default:
                    SuperDebug.LogError("EGridEventType error!!!  " + eventType);
                    break;
            }
        }

        /// <summary>
        /// Passes the raw event type and award from the last response to the shared event panel.
        /// </summary>
        private void openCommonPopup()
        {
            var beachFestivalCommonPopup = new BeachFestivalCommonPopupModel();
            beachFestivalCommonPopup.GridEventType = _retDiceData.event_type;
            beachFestivalCommonPopup.Award = _retDiceData.award;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalCommonEventView,
                beachFestivalCommonPopup);
        }

        /// <summary>
        /// Turns the labels green, scales them to 1.5 over 0.3 s and back over 0.3 s, then restores
        /// white; the second tween starts from the first one's completion callback.
        /// </summary>
        private void tweenMoney(params Text[] texts)
        {
            for (int j = 0; j < texts.Length; j++)
            {
                texts[j].color = AssemblyCSharp.ColorConst.EnoughGreen;
            }
            SuperTween.Instance.To(Vector3.one, Vector3.one * 1.5f, 0.3f,
                num =>
                {
                    for (int i = 0; i < texts.Length; i++)
                    {
                        texts[i].rectTransform.localScale = num;
                    }
                }, () =>
                {
                    SuperTween.Instance.To(Vector3.one * 1.5f, Vector3.one, 0.3f,
                        num =>
                        {
                            for (int i = 0; i < texts.Length; i++)
                            {
                                texts[i].rectTransform.localScale = num;
                            }
                        }, () =>
                        {
                            for (int j = 0; j < texts.Length; j++)
                            {
                                texts[j].color = Color.white;
                            }
                        });
                });
        }
        
        #endregion

        #endregion
    }
}
