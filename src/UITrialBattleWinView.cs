/*
 * Shows the trial battle victory screen: which of three star conditions were met, and the points
 * earned. Points are a base score times a star-based difficulty rate, plus any VIP percentage
 * bonus. Open hides the condition rows, the continue prompt and the tap listener. InitView then
 * fills the texts and starts ShowStar, which reveals the stars and rows one at a time and then
 * fades in the points block. Only after that fade ends does a tap close the screen and request
 * fresh trial main data.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.modules;
using game.modules.vip;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UITrialBattleWinView : ViewBase
{

    [UIListAttribute("Image_finish_star", 1, 3, false)]
    private List<Image> _starList;
    [UIListAttribute("Image_bg", 1, 3, false)]
    private List<GameObject> _contentRootList;
    [UIListAttribute("Text_content", 1, 3, false)]
    private List<Text> _conditionTextList;   
    [UIListAttribute("Text_dc", 1, 3, false)]
    private List<GameObject> _finishTextList;
    [UIListAttribute("Text_wdc", 1, 3, false)]
    private List<GameObject> _unFinishTextList;
    private GameObject _levelText;
    private TrialWinModel _model;
    [UIChildAttribute("Text_finish_continue")]
    private GameObject _continueObj;
    private UIEventListener _listener;

    [UIChildAttribute("InteralRoot")]
    private CanvasGroup _interalRoot;
    [UIChildAttribute("Text_num2")]
    private Text _rateNum;
    [UIChildAttribute("Text_num3")]
    private Text _lastNum;
    [UIChildAttribute("Text_num1")]
    private Text _baseNum;

    [UIListAttribute("Image_line_adopt", 1, 3, false)]
    private List<GameObject> _completeGo;


    [UIListAttribute("Image_line_not_through", 1, 3, false)]
    private List<GameObject> _noCompleteGo;
    
    void Awake()
    {
        this.InitAllChildren();
        _levelText = PublicTools.FindChild(gameObject, "Text_level_name");
        _listener = UIEventListener.Get(gameObject);
        _listener.onClick = OnCloseClick;
    }
    
    // Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as TrialWinModel;

        for (int i = 0; i < _contentRootList.Count; i++)
        {
            _contentRootList[i].SetActive(false);
        }

        _continueObj.SetActive(false);
        // Tapping stays disabled until ShowStar's fade completes, so the screen cannot be closed
        // mid-animation.
        _listener.enabled = false;
        InitView();
        base.Open(model);
    }

    private void InitView()
    {
        _conditionTextList[0].text = TextCsv.Load("UI_Fight_balance5");
        _conditionTextList[1].text = TextCsv.Load("UI_Fight_balance4");
        _conditionTextList[2].text = TextCsv.Load("UI_Fight_balance3");

        // Condition i counts as done when i < starNum; with 2 stars, rows 0 and 1 show done and
        // row 2 shows not done.
        for (int i = 0; i < 3; i++)
        {
            if (i < _model.starNum)
            {              
                _finishTextList[i].SetActive(true);
                _unFinishTextList[i].SetActive(false);
            }
            else
            {            
                _finishTextList[i].SetActive(false);
                _unFinishTextList[i].SetActive(true);
            }
        }


        int vipLv = (int) UserManager.Instance.UserInfo.vip_level;
        int rate = 0;
        // The VIP bonus percentage stays 0 unless the player's VIP level unlocks the climb-tower
        // additional score function.
        if (VipDataManager.Instance.CheckVipFuncIsUnlock(vipLv, VipFuncType.VipFuncType_ClimbTowerAdditionalScorePrecent))
        {
            rate += VipDataManager.Instance.GetVipFuncWithCount(vipLv, VipFuncType.VipFuncType_ClimbTowerAdditionalScorePrecent);
        }

        var towerObj = StaticData.GetData<TowerObj>(TrialManager.Instance.CurShowTrialId);
        float baseNum = (float) _model.baseIntegral;
        // The rate is chosen by star count, so starNum 1, 2 or 3 maps to entry 0, 1 or 2.
        float dificultyRate = towerObj.diff_integral_rate[_model.starNum - 1];
        if (rate > 0)
        {
            // For example, base 100, rate 1.5 and a 10% VIP bonus give (int)(1.5 × 100 × 1.1) =
            // 165, shown with a green "(10%↑)" suffix; without a bonus the value is 150.
            _lastNum.text = string.Format("{0}<color=#4fec43>({1}%↑)</color>", (int)(dificultyRate * baseNum * (1 + rate / 100f)), rate);
        }
        else
        {
            _lastNum.text = ((int)(dificultyRate * baseNum)).ToString();
        }
        _rateNum.text = dificultyRate.ToString();
        _baseNum.text = baseNum.ToString();

        // Kept invisible until ShowStar fades it in.
        _interalRoot.alpha = 0;

        StartCoroutineManager.Start(ShowStar());
    }

    /// <summary>
    /// After a 0.5 s delay, each star is lit or greyed along with its matching line marker, and 0.3
    /// s later its condition row appears. Once all stars are done, the points block fades in over
    /// 0.2 s and the continue prompt and tap listener are then switched on.
    /// </summary>
    private IEnumerator ShowStar()
    {
        yield return utils.Yielders.WaitForSeconds(0.5f);
        for (int i = 0; i < _starList.Count; i++)
        {
            if (i < _model.starNum)
            {
                _starList[i].GrayMe(false);
                _completeGo[i].SetActive(true);
                _noCompleteGo[i].SetActive(false);
            }
            else
            {
                _starList[i].GrayMe(true);
                _completeGo[i].SetActive(false);
                _noCompleteGo[i].SetActive(true);
            }
            yield return utils.Yielders.WaitForSeconds(0.3f);
            _contentRootList[i].SetActive(true);
        }


        SuperTween.Instance.To(0, 1, 0.2f, v =>
        {
            _interalRoot.alpha = v;
        }, () =>
        {
            _continueObj.SetActive(true);
            _listener.enabled = true;
        });
        
    }

    /// <summary>
    /// Closes the battle view and asks TrialManager to load the trial main data into a new
    /// FinishModel.
    /// </summary>
    private void OnCloseClick(GameObject go)
    {
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialBattleView);
        FinishModel model = new FinishModel();
        TrialManager.Instance.GetTrialMianData(model, false);
    }
}
