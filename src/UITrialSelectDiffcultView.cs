/*
 * Drives the trial difficulty selection panel. Three difficulty items get the current stage id and
 * TrialManager's stage reply, and six hero heads are fed from a local copy of TrialManager's
 * embattle list. InitRole recomputes the total fight power from that copy and plays the digit
 * animation only when the total has changed since the last call. The auto-deploy button asks
 * TrialManager for a line-up and sends it to EmbattleDataManager only when it differs slot by
 * slot. The sync-finished and single-hero events refresh the copy or the heads.
 */
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.game.modules.DailyActivity;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;

public class UITrialSelectDiffcultView : jalvonia.game.common.ui.ViewBase
{
    private TrialMainModel _model;
    private MsgPb.RetCliStage _retStage;

    private GameObject _thisRoot;

    //难度项
    private UITrialDifficultItem[] _difficultItem = new UITrialDifficultItem[3];
    //队伍中英雄头像条目,第0个是主将
    private UITrialDifficultHeroHeadItem[] _heroHeadItem = new UITrialDifficultHeroHeadItem[6];

    private int _curDifficultId;

    private int[] _embattleHeroIdList;

    [UIChild("Text_zzl_num")]
    private Text _totalPower;
    [UIChild("Btn_yjsz")]
    private GameObject _autoIntoBattleBtn;
    [UIChild("Btn_bz")]
    private GameObject _embattleBtn;

    [UIChild("eff_combat_effectiveness")]
    private Animator _powerEffect;
    /// <summary>
    /// Last power total shown. It starts at 0, so a first Open with a non-zero total plays the
    /// animation.
    /// </summary>
    private int _curPowerValue;

    private List<TrialSelectHeroData> _embattleHeroDataList = new List<TrialSelectHeroData>();

    /// <summary>
    /// Digit slots position01 to position08 of the power animation.
    /// </summary>
    private GameObject[] _powerEffectArr = new GameObject[8];

    // Use this for initialization
    void Awake () {
        // Fills the UIChild-marked fields. It must come first because _totalPower and _powerEffect
        // are used below.
        MonBehaviourExtension.InitAllChildren(this);

        for (int i = 0; i < _difficultItem.Length; i++)
        {
            _difficultItem[i] = PublicTools.FindChild(this.gameObject, "Panel_up_bg_" + (i + 1)).AddComponent<UITrialDifficultItem>();
        }

        for (int i = 0; i < _heroHeadItem.Length; i++)
        {
            _heroHeadItem[i] = PublicTools.FindChild(this.gameObject, "Panel_icon" + (i + 1)).AddComponent<UITrialDifficultHeroHeadItem>();
        }

        for (int i = 0; i < _powerEffectArr.Length; i++)
        {
            _powerEffectArr[i] = PublicTools.FindChild(this.gameObject, "position0" + (i + 1));
        }

        _totalPower.gameObject.SetActive(true);

        // When the animation ends, it hides itself and the plain total text is shown again.
        SuperFunction.Instance.AddEventListener(_powerEffect.gameObject, "effect_stop", delegate(SuperEvent se)
        {
            _powerEffect.gameObject.SetActive(false);
            _totalPower.gameObject.SetActive(true);
        });

        game.common.ui.events.UIEventListener.Get(_autoIntoBattleBtn).onClick = OnAutoIntoBattleClick;
        game.common.ui.events.UIEventListener.Get(_embattleBtn).onClick = UITrialDifficultHeroHeadItem.OnHeroHeadClick;

        EventBus.Instance.Add("TrialUpdateDiffHeroData", TrialUpdateDiffHeroData);
        EventBus.Instance.Add("HideAddEffect", HideAllAddEffect);
        EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
    }

	public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as TrialMainModel;

        _powerEffect.gameObject.SetActive(false);

        for (int i = 0; i < _heroHeadItem.Length; i++)
        {
            // Heads start transparent on each Open, and Close resets them the same way.
            _heroHeadItem[i].ItemCg.alpha = 0;
        }

        _retStage = TrialManager.Instance.RetStage;

        InitView();
        InitData();

        base.Open(model);
    }

    /// <summary>
    /// 静态数据
    /// </summary>
    private void InitView()
    {
        for (int i = 0; i < _difficultItem.Length; i++)
        {
            _difficultItem[i].SetData(i, _model.mainViewData.cur_id, _retStage);
        }
    }

    /// <summary>
    /// 动态数据
    /// </summary>
    private void InitData()
    {
        _embattleHeroDataList.Clear();
        // A separate list is kept so that the Clear above never empties the manager's list; the
        // entries themselves are shared references.
        _embattleHeroDataList.AddRange(TrialManager.Instance.EmbattleHeroDataList);

        InitRole();
    }

    private void InitRole()
    {
        for (int i = 0; i < _heroHeadItem.Length; i++)
        {
            // Indexes 0 to 5 directly, so the list must hold at least six entries, one per slot,
            // with herodata null for an empty slot.
            _heroHeadItem[i].SetData(_embattleHeroDataList[i]);
        }

        //计算战斗力
        int power = 0;
        for (int i = 0; i < _embattleHeroDataList.Count; i++)
        {
            if (_embattleHeroDataList[i].herodata != null)
            {
                power += _embattleHeroDataList[i].herodata.FightPower;
            }
        }

        // Example: a total of 12345 differs from the last value of 9000, so len is 5. Slots 0 to 4
        // are shown, 5 to 7 are hidden, and the "show" trigger plays; the effect_stop handler
        // brings the text back afterwards.
        if (_curPowerValue != power)
        {
            _curPowerValue = power;

            int len = power.ToString().Length;

            for (int i = 0; i < _powerEffectArr.Length; i++)
            {
                if (i < len)
                {
                    _powerEffectArr[i].SetActive(true);
                }
                else
                {
                    _powerEffectArr[i].SetActive(false);
                }
            }

            _powerEffect.gameObject.SetActive(true);

            _powerEffect.SetTrigger("show");
        }
        else
        {
            _totalPower.gameObject.SetActive(true);
        }

        _totalPower.text = power.ToString();
    }

    /// <summary>
    /// 刷新单个英雄数据
    /// </summary>
    private void TrialUpdateDiffHeroData(SimpleEvent se)
    {
        // The first event value is the slot index, 0 to 5, of the head to flash before power is
        // recomputed.
        int index = (int)se.data[0];
        _heroHeadItem[index].ShowAutoEffect();
        InitRole();
    }

    /// <summary>
    /// 隐藏所有特效
    /// </summary>
    /// <param name="se"></param>
    private void HideAllAddEffect(SimpleEvent se)
    {
        for (int i = 0; i < _heroHeadItem.Length; i++)
        {
            _heroHeadItem[i].HideAutoEffect();
        }
        _powerEffect.gameObject.SetActive(false);
    }

    public override void Close()
    {
        for (int i = 0; i < _heroHeadItem.Length; i++)
        {
            _heroHeadItem[i].HideAutoEffect();
            _heroHeadItem[i].ItemCg.alpha = 0;
        }
        base.Close();
    }

    private void OnAutoIntoBattleClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        //检测是否有上阵变更
        bool change = false;

        List<TrialSelectHeroData> autoIntoDataList = TrialManager.Instance.AutoIntoBattle();
        // An empty line-up means no hero qualifies, so a tip is shown and nothing changes.
        if (autoIntoDataList.Count == 0)
        {
            game.modules.AlertPup.Instance().AlertOfTextID("Tips_tower_uncondition");
            return;
        }

        // Compares the first six slots of both lists. A slot differs when one side is empty and
        // the other is not, or when the hero IDs differ. Example: old slot 2 empty and new slot 2
        // holding a hero counts as a change.
        for (int i = 0; i < 6; i++)
        {
            if (_embattleHeroDataList[i].herodata != null)
            {
                if (autoIntoDataList[i].herodata == null || autoIntoDataList[i].herodata.ID != _embattleHeroDataList[i].herodata.ID)
                {
                    change = true;
                    break;
                }
            }
            else
            {
                if (autoIntoDataList[i].herodata != null)
                {
                    change = true;
                    break;
                }
            }
        }

        // The local list is replaced before the request, so the callback's InitRole works on the
        // new line-up.
        if (change)
        {
            //本地修改数据
            _embattleHeroDataList = autoIntoDataList;

            //向服务器发送请求
            List<MsgPb.formationitem> heroList = new List<MsgPb.formationitem>();

            for (int i = 0; i < autoIntoDataList.Count; i++)
            {
                //若是玩家库中没有英雄，herodata是为空的
                if (autoIntoDataList[i].herodata != null)
                {
                    MsgPb.formationitem sendHero = new MsgPb.formationitem();
                    sendHero.heroid = autoIntoDataList[i].herodata.ID;
                    // Positions are sent 1-based and empty slots are left out. Example: heroes in
                    // slots 0 and 2 go out as pos 1 and 3.
                    sendHero.pos = i + 1;
                    heroList.Add(sendHero);
                }
            }
            // The callback re-runs InitRole on the already replaced local list and flashes every
            // head.
            EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, heroList, () =>
            {
                //更新界面
                InitRole();
                for (int i = 0; i < _heroHeadItem.Length; i++)
                {
                    _heroHeadItem[i].ShowAutoEffect();
                }
            });
        }
        else
        {
            //更新界面
            for (int i = 0; i < _heroHeadItem.Length; i++)
            {
                // With no change, no request is sent and the heads only flash.
                _heroHeadItem[i].ShowAutoEffect();
            }
        }
    }

    private void OnFinishSyncEmbattleInfo(SimpleEvent se)
    {
        // Events with no data, or for other embattle types, are ignored. For the trial type, the
        // manager's hero data is refreshed and InitData then rebuilds the local copy.
        if (se.data.Length > 0)
        {
            if ((int)se.data[0] == (int)EmbattleType.TRIALBATTLE)
            {
                TrialManager.Instance.SetTrialUpHeroData(() => { InitData(); });
            }
        }
    }
}
