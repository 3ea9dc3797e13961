/*
 * Runs the multi-row number roll. BeginRock gives every digit row a target digit and a start
 * delay, starts the rows, and counts completions until the last row finishes; it then stops the
 * looping sound and raises OnErnieWorkComplete. While the roll runs, a touch layer is moved under
 * GuideLayer; tapping it speeds all rows up and switches off graphic raycasting, which is switched
 * back on only at the end. SetData shows digits without animation.
 */
namespace game.modules.operateActivity
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.superGraphicRaycast;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.manager;
    using game.common.ui.events;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class WidgetFortuneCatErnie : MonoBehaviour
    {
        private int m_numberListCount;
        [SerializeField, HeaderAttribute("数字的出现顺序")]
        private ShowType showType = ShowType.RightToLeft;
        /// <summary>
        /// Set by a tap during the roll; tells OnActionFinished to switch raycasting back on.
        /// </summary>
        private bool m_isTouch;
        [UIChild("single_model")]
        private WidgetSingleNumber m_singleModel;
        [UIList("Panel_superList_", 1, 5, false)]
        private List<WidgetOneListNumbers> m_listRows;
        [UIChild("TouchLayer")]
        private UIEventListener m_touchLayer;
        private int m_winNumber;
        private DOnErnieWorkComplete m_onErnieWorkComplete;

        public event DOnErnieWorkComplete OnErnieWorkComplete
        {
            add
            {
                this.m_onErnieWorkComplete = (DOnErnieWorkComplete) Delegate.Combine(this.m_onErnieWorkComplete, value);
            }
            remove
            {
                this.m_onErnieWorkComplete = (DOnErnieWorkComplete) Delegate.Remove(this.m_onErnieWorkComplete, value);
            }
        }

        public void BeginRock(string numbers)
        {
            SoundPlay.Instance.PlayAvgVoice(0x3f, AvgVoiceType.LoopVoice);
            this.m_touchLayer.gameObject.SetActive(true);
            this.m_touchLayer.transform.SetParent(GameObject.Find("GuideLayer").transform);
            this.m_isTouch = false;
            // Number of rows still rolling; OnActionFinished counts it down.
            this.m_numberListCount = this.m_listRows.Count;
            for (int i = 0; i < this.m_listRows.Count; i++)
            {
                WidgetOneListNumbers numbers2 = this.m_listRows[i];
                numbers2.TimeScale = 1f;
                // Row 0 takes the last character, so rows map to digits from the least
                // significant, and missing leading digits become '0'. E.g. "42" on 5 rows gives 2,
                // 4, 0, 0, 0.
                int index = (numbers.Length - 1) - i;
                char cNumber = (index < 0) ? '0' : numbers[index];
                float delayTime = 0f;
                switch (this.showType)
                {
                    case ShowType.LeftToRight:
                        // With 5 rows, LeftToRight gives delays from 1.5 for row 0 down to 0.3 for
                        // row 4, and RightToLeft gives 0 up to 1.2; the delay lengthens each row's
                        // constant-speed phase, so rows with larger delays finish later.
                        delayTime = (this.m_listRows.Count - i) * 0.3f;
                        break;

                    case ShowType.RightToLeft:
                        delayTime = i * 0.3f;
                        break;
                }
                numbers2.OnActionComplete = new Action<WidgetOneListNumbers>(this.OnActionFinished);
                numbers2.Begin(delayTime, cNumber);
            }
        }

        public static bool CheckHaveNotYetBegun(string listOption)
        {
            // Returns true when every character is '0', and also for an empty string.
            for (int i = 0; i < listOption.Length; i++)
            {
                if (listOption[i] != '0')
                {
                    return false;
                }
            }
            return true;
        }

        private void Awake()
        {
            this.InitAllChildren();
            this.m_touchLayer.gameObject.SetActive(false);
            this.m_touchLayer.onClick = new Action<GameObject>(this.OnTouchLayerClicked);
        }

        private void OnActionFinished(WidgetOneListNumbers obj)
        {
            this.m_numberListCount--;
            if (this.m_numberListCount <= 0)
            {
                SoundPlay.Instance.StopAvgVoice(AvgVoiceType.LoopVoice, false);
                SoundPlay.Instance.PlayEffectByID(0x47);
                // Only the row that finishes last has its callback cleared here; BeginRock assigns
                // it again on every row.
                obj.OnActionComplete = null;
                this.m_touchLayer.transform.SetParent(base.transform);
                this.m_touchLayer.gameObject.SetActive(false);
                if (this.m_isTouch)
                {
                    SuperGraphicRaycast.SetIsOpen(true, "OA_FORTUNE_CAT_ERNIE_ING");
                }
                if (this.m_onErnieWorkComplete != null)
                {
                    this.m_onErnieWorkComplete();
                }
            }
        }

        private void OnTouchLayerClicked(GameObject obj)
        {
            this.m_isTouch = true;
            for (int i = 0; i < this.m_listRows.Count; i++)
            {
                // TimeScale multiplies each state's DeltaTime, so every remaining phase runs
                // faster by this configured factor.
                this.m_listRows[i].TimeScale = StaticData.GetData<CommonObj>(1).sociaty_bar_animation_accelerate;
            }
            this.m_touchLayer.gameObject.SetActive(false);
            SuperGraphicRaycast.SetIsOpen(false, "OA_FORTUNE_CAT_ERNIE_ING");
        }

        public void SetData(string numbers)
        {
            for (int i = 0; i < this.m_listRows.Count; i++)
            {
                int index = (numbers.Length - 1) - i;
                char c = (index < 0) ? '0' : numbers[index];
                this.m_listRows[i].SetData(c, true);
            }
        }

        private void Start()
        {
            this.m_singleModel.gameObject.SetActive(false);
        }

        public delegate void DOnErnieWorkComplete();

        private enum ShowType
        {
            LeftToRight,
            RightToLeft
        }
    }
}
