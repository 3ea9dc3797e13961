/*
 * Shows queued broadcasts as a single line of text scrolling right to left through a mask, driven
 * by a four-state machine in Update. Idle polls ChatBroadcastDataManager.GetMessage once per
 * inspectionInterval seconds and also when a new-message or main-view event arrives. Init parks
 * the text past the mask's right side, Play moves it left at playSpeed pixels per second, and once
 * it is past the left side it waits playNextWaitTime. After that wait it either replays a looping
 * GM message or fetches the next one. WaitEnd gives one more chance after waitEndTime before the
 * panel is hidden and the state returns to Idle.
 */
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.timer;
using game.modules.gamemain;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.chat
{
    public class ChatBroadcastController : MonoBehaviour
    {
        public enum BroadcastState
        {
            Idle = 0,
            Init = 1,
            Play = 2,
            WaitEnd = 3
        }

        [UIChild("Panel_UI")]
        private GameObject m_goUI;
        [UIChild("Text_broadcast_content")]
        private Text _content;
        [UIChild("Mask_broadcast_content")]
        private RectTransform _mask;
        private BroadcastState _state;
        private BroadcastData m_nowData;
        private float _timer;
        [SerializeField]
        [Header("播放下一条的等待时间")]
        private float playNextWaitTime = 1.5f;
        [Header("playNextWaitTime结束后等待结束的时间")]
        [SerializeField]
        private float waitEndTime = 0.5f;
        private float inspectionInterval = 1;
        [Header("播放速度（像素/秒）")]
        [SerializeField]
        private int playSpeed = 80;

        /// <summary>
        /// InitAllChildren must run before SetUI so the UIChild fields are bound; the listeners
        /// added here are removed in OnDestroy with the same handlers.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            SetUI(false);
            EventBus.Instance.Add("HAVE_NEW_BROADCAST_MESSAGE", HaveNewMessage);
            EventBus.Instance.Add("GM_BROADCAST_MESSAGE_BE_DELETE", MessageBeDelete);
            EventBus.Instance.Add(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE, MainViewStateChange);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("HAVE_NEW_BROADCAST_MESSAGE", HaveNewMessage);
            EventBus.Instance.Remove("GM_BROADCAST_MESSAGE_BE_DELETE", MessageBeDelete);
            EventBus.Instance.Remove(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE, MainViewStateChange);
        }

        private void SetUI(bool state)
        {
            m_goUI.SetActive(state);
        }

        private void HaveNewMessage(SimpleEvent obj)
        {
            // Event-driven starts happen only when GameMain.State equals 1 and nothing is showing;
            // otherwise the Idle poll or the current cycle picks the message up later.
            if (ModuleVoAssemble.GameMain.State == 1 && _state == BroadcastState.Idle)
            {
                this.TryPlay();
            }
        }

        private void MessageBeDelete(SimpleEvent obj)
        {
            if (m_nowData == null)
                return;
            // The data manager sends the deleted nid boxed as an int in data[0], so this unboxing
            // cast matches that sender.
            int nid = (int)obj.data[0];
            if (m_nowData.messageType == BroadcastMessageType.GMMessage && m_nowData.nid == nid)
            {
                // Only a flag is set, so the current scroll is not cut short; the Play branch sees
                // it and does not loop the message again.
                m_nowData.hasBeenDelete = true;
            }
        }

        private void MainViewStateChange(SimpleEvent obj)
        {
            if ((bool)obj.data[0] && _state == BroadcastState.Idle)
            {
                this.TryPlay();
            }
        }

        private bool TryPlay()
        {
            BroadcastData data = ChatBroadcastDataManager.Instance.GetMessage();
            if (data != null)
            {
                // Line breaks are stripped again because GM messages, unlike system ones, keep
                // them in their constructor.
                data.content = data.content.Replace("\r\n", string.Empty);
                data.content = data.content.Replace("\r", string.Empty);
                data.content = data.content.Replace("\n", string.Empty);
                _content.text = data.content;
                SetUI(true);
                m_nowData = data;
                // Positioning waits for the Init branch in Update rather than happening here.
                _state = BroadcastState.Init;
                return true;
            }
            return false;
        }

        private void Update()
        {
            switch (_state)
            {
                case BroadcastState.Idle:
                    _timer += Time.deltaTime;
                    if (_timer > inspectionInterval)
                    {
                        _timer = 0;
                        this.TryPlay();
                    }
                    break;
                case BroadcastState.Init:
                    // The text is centred at half of its preferred width plus the mask width: for
                    // a width of 400 and a mask of 600 it starts at x = 500.
                    _content.transform.localPosition = new Vector3((_content.preferredWidth + _mask.sizeDelta.x) / 2, 0, 0);
                    _timer = 0;
                    _state = BroadcastState.Play;
                    break;
                case BroadcastState.Play:
                    // The end point is the negative of half of the text rect width plus the mask
                    // width; with 400 and 600 that is below -500, so at 80 pixels per second one
                    // pass from 500 takes about 12.5 seconds.
                    if (_content.transform.localPosition.x < -(_content.rectTransform.sizeDelta.x + _mask.sizeDelta.x) / 2)
                    {
                        _timer += Time.deltaTime;
                        if (_timer > playNextWaitTime)
                        {
                            _timer = 0;
                            // A GM message replays only while it is undeleted, looping, and the
                            // server time is still before its end time; system messages have
                            // isLoop false and never replay.
                            if (!m_nowData.hasBeenDelete && m_nowData.isLoop &&
                                ServerTime.Instance.GetTime() < m_nowData.endTime)
                            {
                                _state = BroadcastState.Init;
                            }
                            else
                            {
                                // The current data is cleared before fetching, so a later delete
                                // event cannot flag a message that is no longer showing.
                                m_nowData = null;
                                if (!this.TryPlay())
                                {
                                    _state = BroadcastState.WaitEnd;
                                }
                            }
                        }
                    }
                    else
                    {
                        _content.transform.localPosition -= new Vector3(playSpeed * Time.deltaTime, 0, 0);
                    }
                    break;
                case BroadcastState.WaitEnd:
                    _timer += Time.deltaTime;
                    if (_timer > waitEndTime)
                    {
                        _timer = 0;
                        if (!this.TryPlay())
                        {
                            SetUI(false);
                            _state = BroadcastState.Idle;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Carries one message chosen by GetMessage to the controller; GM entries fill nid, endTime and
    /// interval, while system entries set only the type, the content and isLoop.
    /// </summary>
    public class BroadcastData
    {
        public bool hasBeenDelete
        {
            get; set;
        }
        public BroadcastMessageType messageType
        {
            get; set;
        }
        public string content
        {
            get; set;
        }
        public int nid
        {
            get; set;
        }
        public bool isLoop //是否重复播放
        {
            get; set;
        }
        public int interval //重新播放的间隔时间，单位ms
        {
            get; set;
        }
        public int endTime //当前广播的结束时间
        {
            get; set;
        }
    }
}
