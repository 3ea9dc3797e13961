/*
 * Shows one guide dialog line with a typewriter effect, then ends it by timer or by click. SetUp
 * fills in the speaker and portrait and starts a repeating invoke of ShowDialogContent, which
 * appends one body character per tick. When the body runs out, PrintEnd stops printing and
 * schedules EndPlay. A click while printing jumps to the full text, and a click after that ends
 * the line at once. EndPlay clears the print state, hides the object and runs the end callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GuideDialogContent : MonoBehaviour
{
    [SerializeField]
    private float _autoNextDelay;
    [SerializeField]
    private float _clickNextDelay;
    /// <summary>
    /// Holds the characters printed so far; only EndedOperate empties it.
    /// </summary>
    private readonly System.Text.StringBuilder _currentContent = new System.Text.StringBuilder();

    private string[] _guideConversation;
    //对话时主持人显示
    #region HostDialog component
    [UIChild("Panel_avg_dialog_canChange")]
    private GameObject _canChangePanel;
    [UIChild("Panel_avg_role_left")]
    private Image Panel_avg_role_left;
    [UIChild("Panel_avg_role_right")]
    private Image Panel_avg_role_right;
    #endregion
    //对话
    #region BaseDialog component
    [UIChild("Text_avg_dialog_content")]
    private Text _talkContent;
    [UIChild("Text_avg_dialog_host")]
    private Text _talker;
    #endregion
    private bool _isPrintFinish;

    /// <summary>
    /// Frame of the last EndPlay, so a second EndPlay in the same frame returns without running the
    /// callback again.
    /// </summary>
    private int _lastInvokeEndPlayFrameCount;
    private Action _OnPlayEnd;
    [SerializeField]
    private float _printRate;
    [SerializeField]
    private float _showDelay;

    private int counter;
    private float timer;

    private game.modules.avg.AvgPositionLR _avgModelPositionLR;
    private int _heroid;

    #region System
    private void Awake()
    {
        this.InitAllChildren();

        // These assignments replace any values serialized from the inspector. With them, a
        // three-character body prints at 0.05, 0.13 and 0.21 s. The tick at 0.29 s calls PrintEnd,
        // and EndPlay follows 2 s later at 2.29 s.
        _showDelay = 0.05f;
        _printRate = 0.08f;
        _autoNextDelay = 2f;
        _clickNextDelay = 3f;

        game.common.ui.events.UIEventListener.Get(this.gameObject).onClick = ClickHandler;
    }

    private void ClickHandler(GameObject obj)
    {
        this.OnClickScreen();
    }

    #endregion

    #region PrivateMethodes
    /// <summary>
    /// counter and _currentContent are reset only in EndedOperate, so a line starts from an empty
    /// buffer only if EndPlay or OnSkipInvoke has run since the previous one.
    /// </summary>
    public void SetUp(string content, int heroid, game.modules.avg.AvgPositionLR avgModelPositionLR, Action OnPlayEnd)
    {
        this.gameObject.SetActive(true);
        this._avgModelPositionLR = avgModelPositionLR;
        this._OnPlayEnd = OnPlayEnd;
        _heroid = heroid;
        // Element [1] is the body that ShowDialogContent and OnClickScreen read.
        _guideConversation = TextCsv.Load(content).Split(new char[] { ':', '：' }, 2);
        this._talker.text = _guideConversation[0];
        this.SetUIPosition();
        this._talkContent.text = string.Empty;
        this.InvokeRepeating("ShowDialogContent", _showDelay, _printRate);
    }

    private void SetUIPosition()
    {
        // Looked up before the switch, so the hero record is read even for Defult lines and for
        // ids not above zero.
        int cardId = StaticData.GetData<HeroObj>(_heroid).default_fashion_id;
        switch (_avgModelPositionLR)
        {
            //大头像画布跟随消失
            case game.modules.avg.AvgPositionLR.Defult:
                {
                    _canChangePanel.transform.localScale = new Vector3(-1, 1, 1);
                    _talker.transform.localScale = new Vector3(-1, 1, 1);
                    Panel_avg_role_left.gameObject.SetActive(false);
                    Panel_avg_role_right.gameObject.SetActive(false);
                }
                break;
            //大头像画布左边
            case game.modules.avg.AvgPositionLR.Left:
                {
                    _canChangePanel.transform.localScale = new Vector3(-1, 1, 1);
                    _talker.transform.localScale = new Vector3(-1, 1, 1);
                    Panel_avg_role_left.gameObject.SetActive(true);
                    Panel_avg_role_right.gameObject.SetActive(false);

                    if (_heroid > 0)
                    {
                        TextureUtil.SetImageWithPng(Panel_avg_role_left.gameObject, StaticData.GetData<HeroFashionObj>(cardId).fight_boss_pic, game.modules.GameUIPath.CardHero
 , () =>
 {
     Panel_avg_role_left.SetNativeSize();
 });
                    }
                }
                break;
            //大头像画布右边
            case game.modules.avg.AvgPositionLR.Right:
                {
                    _canChangePanel.transform.localScale = new Vector3(1, 1, 1);
                    _talker.transform.localScale = new Vector3(1, 1, 1);
                    Panel_avg_role_left.gameObject.SetActive(false);
                    Panel_avg_role_right.gameObject.SetActive(true);
                    if (_heroid > 0)
                    {
                        TextureUtil.SetImageWithPng(Panel_avg_role_right.gameObject, StaticData.GetData<HeroFashionObj>(cardId).fight_boss_pic, game.modules.GameUIPath.CardHero
, () =>
{
    Panel_avg_role_right.SetNativeSize();
});
                    }
                }
                break;
        }
    }

    private void ShowDialogContent()
    {
        if (counter < _guideConversation[1].Length)
        {
            this._currentContent.Append(_guideConversation[1][counter]);
            this._talkContent.text = this._currentContent.ToString();
            counter++;
        }
        else
        {
            this.PrintEnd();
        }
    }

    private void PrintEnd()
    {
        // CancelInvoke with no argument cancels every pending invoke on this component, both the
        // ShowDialogContent repeat and any EndPlay already scheduled.
        this.CancelInvoke();
        this.Invoke("EndPlay", _autoNextDelay);
        this._isPrintFinish = true;
    }

    private void EndPlay()
    {
        if (this._lastInvokeEndPlayFrameCount == Time.frameCount)
        {
            SuperDebug.LogWarning("我类个神，真有人在计时结束调用endplay的同一帧点击屏幕~~~请无视");
            return;
        }
        this._lastInvokeEndPlayFrameCount = Time.frameCount;
        // State is cleared before the callback, so a callback that calls SetUp for the next line
        // starts with counter 0 and an empty buffer.
        this.EndedOperate();
        this.gameObject.SetActive(false);
        if (this._OnPlayEnd != null)
        {
            this._OnPlayEnd();
        }
    }

    private void EndedOperate()
    {
        this.CancelInvoke();
        this._currentContent.Remove(0, this._currentContent.Length);
        this.counter = 0;
        this._isPrintFinish = false;
    }

    public void OnClickScreen()
    {
        if (this._isPrintFinish)
        {
            this.EndPlay();
        }
        else
        {
            // Shows the whole body at once. PrintEnd then stops the typing and schedules EndPlay,
            // so either a second click or the timer closes the line.
            this._talkContent.text = this._guideConversation[1];
            this.PrintEnd();
        }
    }

    public void OnSkipInvoke()
    {
        // Cancels invokes and clears print state without hiding the object or running the
        // callback.
        this.EndedOperate();
    }
    #endregion
}
