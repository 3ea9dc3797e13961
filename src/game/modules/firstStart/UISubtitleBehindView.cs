/*
 * Types two fixed passages one character at a time. Open starts the first, and Update adds a
 * character every 0.06 seconds of accumulated time. When a passage is done, printNext stops
 * printing and uses Invoke to start the second passage 2 seconds later. After the second passage
 * it calls printEnd, which plays story 1000301 and then opens the login panel.
 */
using game.modules.firstStart;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.firststart
{
    public class UISubtitleBehindView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Text_content")]
        private Text Text_content;
        /// <summary>
        /// Leading U+3000 ideographic spaces indent each line so the passage sits visually centred.
        /// </summary>
        private string _text1 =
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000战斗下去，这就是我活着的意义吗？\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000我的时间已经不多了，但是...我...我们...为什么要毁灭我...\n" +
            "\u3000\u3000\u3000\u3000\u3000待在实验室里沉睡的时间，培养液入口的时候，形体变换的一瞬，无数交织的记忆，\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000就算不是时常也好，就算一百次中一次也好，希望想起我，因为我身在那里。\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000在这1%屏障的另一面，我也客观存在过。";

        private string _text2 =
            "\u3000\u3000\u3000\u3000\u3000彻底崩坏的「阶段4」，伴随着能量高速聚合溢散，扭曲时空，引发微型的克尔黑洞。\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000时间凝滞在这一时刻，任凭光束都无法挣脱，忍者众人被卷入其中。\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000待到他们再次醒来之时，面对的将是怎样一个全新的世界...\n" +
            "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000浑然不知的众人又将面临什么样的挑战呢...";

        private string _printTxt;
        private int _txtIndex;
        private float _deltaTime;
        private bool _startPrint;
        private StringBuilder _currentContent = new StringBuilder();

        private int _counter;
        private UISubtitleBehindViewModel _svm;

        void Awake()
        {
            this.InitAllChildren();
        }

		void Start()
		{
		}


        void Update()
        {
            if (_startPrint)
            {
                _deltaTime += Time.deltaTime;
                // Subtracting rather than zeroing keeps leftover time, but at most one character
                // is added per frame. For example, a 0.1 s frame adds one character and carries
                // 0.04 s forward.
                if (_deltaTime > 0.06)
                {
                    _deltaTime -= 0.06f;
                    if (_counter < _printTxt.Length)
                    {
                        _currentContent.Append(_printTxt[_counter]);
                        // The whole accumulated string is reassigned on every character.
                        Text_content.text = _currentContent.ToString();
                        _counter++;
                    }
                    else
                    {
                        // Called on the first tick after the passage has been fully printed.
                        printNext();
                    }
                }
            }
        }

        private void printNext()
        {
            // Stops Update from printing until the Invoke-scheduled method sets it again.
            _startPrint = false;
            _txtIndex++;
            // _txtIndex counts finished passages. At 1 the second passage follows, and any later
            // value ends the sequence.
            if (_txtIndex == 1)
            {
                // Invoke looks methods up by name, so renaming secondPrint or printEnd would
                // silently stop the sequence.
                Invoke("secondPrint", 2);
            }
            else {
                Invoke("printEnd", 2);
            }
        }

        private void printEnd()
        {
            AvgStoryPlayer.Instance.Play(1000301, false, (bool value) => {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.GameLogin, null);
            }, 0);
        }



        /// <summary>
        /// 初始化显示数据
        /// </summary>
        /// <param name="model"></param>
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _svm = model as UISubtitleBehindViewModel;
            this.firstPrint();
        }

        private void firstPrint()
        {
            _startPrint = true;
            // Setting Length to 0 empties the builder so the passage starts from blank text.
            _currentContent.Length = 0;
            Text_content.text = string.Empty;
            _printTxt = _text1;
            _counter = 0;
            // Each passage has its own vertical offset: -52 here and -93.3 in secondPrint.
            Text_content.transform.localPosition = new Vector3(0, -52f, 0);
        }
        
        private void secondPrint()
        {
            _startPrint = true;
            _currentContent.Length = 0;
            Text_content.text = string.Empty;
            _printTxt = _text2;
            _counter = 0;
            Text_content.transform.localPosition = new Vector3(0f, -93.3f, 0f);
        }
    }
}
