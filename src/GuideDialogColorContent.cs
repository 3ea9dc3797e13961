/*
 * Plays a click-through sequence of guide dialog lines, each with a speaker, a portrait side and a
 * hero id. ShowTalk stores three parallel arrays and shows the first line through SetUp. After
 * that, every left mouse press that Update sees shows the next line. The press after the last line
 * hides the object and runs the end callback once. SetUp reads the arrays at _index, splits the
 * loaded text into speaker and body, and then lets SetUIPosition mirror the panel and show, load
 * or hide a portrait.
 */
using UnityEngine;
using UnityEngine.UI;
using game.modules.avg;
using System;

public class GuideDialogColorContent : MonoBehaviour
{
    #region Param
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
    [UIChild("Panel_avg_dialog_content")]
    private Animation Panel_avg_dialog_content;
    [UIChild("Text_avg_dialog_content")]
    private Text _talkContent;
    [UIChild("Text_avg_dialog_host")]
    private Text _talker;
    #endregion

    private AvgPositionLR _avgModelPositionLR;
    private int _heroid;
    private Action _OnPlayEnd;

    /// <summary>
    /// Index of the next line to show. SetUp increments it after each line, so it equals the number
    /// of lines shown so far.
    /// </summary>
    private int _index;
    private string[] _contentList;
    private int[] _heroids;
    private int[] _avgModelPositionLRs;
    /// <summary>
    /// Set just before the end callback runs, so each ShowTalk ends at most once; ShowTalk clears
    /// it again.
    /// </summary>
    private bool isCall = false;
    #endregion
    #region System
    private void Awake()
    {
        this.InitAllChildren();
    }
    #endregion

    #region PrivateMethodes
    public void ShowTalk(string[] content, int[] ids, int[] lrs, Action OnPlayEnd)
    {
        isCall = false;
        this.gameObject.SetActive(true);
        _index = 0;
        _contentList = content;
        _heroids = ids;
        _avgModelPositionLRs = lrs;
        this._OnPlayEnd = OnPlayEnd;

        this.SetUp();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (_index < _contentList.Length)
            {
                this.SetUp();
            }
            else
            {
                if (this._OnPlayEnd != null && !isCall)
                {
                    this.gameObject.SetActive(false);
                    // The callback is copied and cleared before it runs, so a callback that calls
                    // ShowTalk again keeps the new callback it installs.
                    Action onEnd = this._OnPlayEnd;
                    this._OnPlayEnd = null;
                    isCall = true;
                    onEnd();
                }
            }
        }
    }

    public void SetUp()
    {
        // ShowTalk activates the object before calling SetUp, so every line it starts takes the
        // replay branch and animates in.
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.Panel_avg_dialog_content.Play();
        }
        // The int from lrs is cast straight to AvgPositionLR, so its values must match that enum's
        // members.
        _avgModelPositionLR = (AvgPositionLR)_avgModelPositionLRs[_index];
        _heroid = _heroids[_index];
        // The first ASCII or full-width colon splits the line. Text without a colon leaves only
        // one part, and reading [1] then throws.
        _guideConversation = TextCsv.Load(_contentList[_index]).Split(new[] { ':', '：' }, 2);
        this._talker.text = _guideConversation[0];
        this.SetUIPosition();
        this._talkContent.text = _guideConversation[1];
        _index++;
    }

    private void SetUIPosition()
    {
        int cardId = 0 ;
        switch (_avgModelPositionLR)
        {
            //大头像画布跟随消失
            case AvgPositionLR.Defult:
                {
                    _canChangePanel.transform.localScale = new Vector3(-1, 1, 1);
                    _talker.transform.localScale = new Vector3(-1, 1, 1);
                    Panel_avg_role_left.gameObject.SetActive(false);
                    Panel_avg_role_right.gameObject.SetActive(false);
                }
                break;
                //大头像画布左边
            case AvgPositionLR.Left:
                {
                    // The hero record is read before the _heroid > 0 check, so this lookup runs
                    // for every Left line whatever the id.
                    cardId = StaticData.GetData<HeroObj>(_heroid).default_fashion_id;
                    _canChangePanel.transform.localScale = new Vector3(-1, 1, 1);
                    _talker.transform.localScale = new Vector3(-1, 1, 1);
                    Panel_avg_role_left.gameObject.SetActive(true);
                    Panel_avg_role_right.gameObject.SetActive(false);

                    if (_heroid > 0)
                    {
                        TextureUtil.SetImageWithPng(Panel_avg_role_left.gameObject, StaticData.GetData<HeroFashionObj>(cardId).fight_boss_pic, game.modules.GameUIPath.CardHero
 , () =>
 {
     // Runs after the picture is applied, sizing the Image to the loaded sprite.
     Panel_avg_role_left.SetNativeSize();
 });
                    }
                }
                break;
                //大头像画布右边
            case AvgPositionLR.Right:
                {
                    cardId = StaticData.GetData<HeroObj>(_heroid).default_fashion_id;
                    // Right uses scale x of 1 while Defult and Left use -1; the talker text always
                    // gets the same sign as the panel.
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
    #endregion
}
