/*
 * Shows one trial hero's portrait with HP and anger bars, and opens the trial formation editor
 * when tapped. Awake binds the children, loads the portrait prefab under the icon root and hides
 * the item through a CanvasGroup at alpha 0. SetData fills the portrait and bars and makes the
 * item visible. The click handler is static and ignores its argument, so every item opens the same
 * editor whichever hero was tapped. The formation edited there is written back to
 * EmbattleDataManager when the editor closes.
 */
using game.common;
using jalvonia.game.common.manager;
using game.common.ui;
using game.common.ui.events;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using MsgPb;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using game.modules;

/// <summary>
/// 爬塔-难度等级选择 -- 英雄头像UI
/// </summary>
public class UITrialDifficultHeroHeadItem : MonoBehaviour
{

    [UIChild("Image_juese_icon")]
    private GameObject _heroHeadRoot;
    [UIChild("Slider_life")]
    private GameObject _lifeRoot;
    [UIChild("Slider_anger")]
    private GameObject _angerRoot;
    [UIChild("Fill_life")]
    private Image _lifeFill;
    [UIChild("Fill_anger")]
    private Image _angerFill;
    [UIChild("Click")]
    private GameObject _ClickImage;
    [UIChild("eff_battle_feedback")]
    private GameObject _autoEffect;

    private UIArenaHeroHead _heroHead;
    private TrialSelectHeroData _selectHeroData;
    private Action _onClickAction;
    /// <summary>
    /// Added in Awake and exposed through ItemCg; alpha stays 0 until SetData has filled the item.
    /// </summary>
    private CanvasGroup _cg;
    public CanvasGroup ItemCg
    {
        get { return _cg; }
    }

    void Awake()
    {
        this.InitAllChildren();
		GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab",
			(go) =>
		{
			// The portrait component is only created inside this callback and SetData uses it, so
			// SetData relies on the prefab having been delivered first.
			_heroHead = go.AddComponent<UIArenaHeroHead>();
			go.transform.SetParent(_heroHeadRoot.transform, false);
		}, true);
        UIEventListener.Get(_ClickImage).onClick = OnHeroHeadClick;

        _autoEffect.SetActive(false);

        _cg = this.gameObject.AddComponent<CanvasGroup>();
        _cg.alpha = 0;

    }

    public void SetData(TrialSelectHeroData data)
    {
        _selectHeroData = data;
        _heroHead.SetHeroDetialData(data.herodata,false);
        // Both bars are switched to Filled so that the fillAmount set below controls how much of
        // each is drawn.
        _lifeFill.type = Image.Type.Filled;
        _angerFill.type = Image.Type.Filled;
        SetHeroHpAndAnger(data.cliHero);
        _cg.alpha = 1;
    }

    public void SetAction(Action onClickAction)
    {
        _onClickAction = onClickAction;
    }

    /// <summary>
    /// A null hero state hides both bars instead of showing them empty.
    /// </summary>
    private void SetHeroHpAndAnger(CliHero clihero)
    {
        if (clihero != null)
        {
            _lifeRoot.SetActive(true);
            _angerRoot.SetActive(true);
            // hp_p is divided by 100, so 75 gives a fill of 0.75; anger is divided by 1000, so 500
            // gives 0.5.
            _lifeFill.fillAmount = clihero.hp_p / 100f;
            _angerFill.fillAmount = clihero.anger / 1000f;
        }
        else
        {
            _lifeRoot.SetActive(false);
            _angerRoot.SetActive(false);
        }
    }

    public static void OnHeroHeadClick(GameObject go)
    {
        // Fetches the saved trial formation first; everything else runs in the callback with the
        // server's list of slot entries.
        EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.TRIALBATTLE, (embattleDataList) =>
        {
            List<TrialSelectHeroData> autoIntolist=TrialManager.Instance.AutoIntoBattle();
            // If no hero qualifies for auto entry, a tip is shown and the editor is not opened.
            if (autoIntolist.Count == 0)
            {
                AlertPup.Instance().AlertOfTextID("Tips_tower_uncondition");
                return;
            }
            DailyEmbattleModel model = new DailyEmbattleModel();
            model.EmbattleEnterType = EmbattleType.TRIALBATTLE;
            int[] embattleHeroIdList = new int[6];
            // With no saved formation, the six slots are seeded by index from TrialManager's
            // embattle list, which must then hold at least six entries; entries without a hero
            // become 0.
            if (embattleDataList.Count <= 0)
            {
                for (int t = 0; t < embattleHeroIdList.Length; t++)
                {
                    if (TrialManager.Instance.EmbattleHeroDataList[t].herodata != null)
                    {
                        embattleHeroIdList[t] = TrialManager.Instance.EmbattleHeroDataList[t].herodata.ID;
                    }
                    else
                    {
                        embattleHeroIdList[t] = 0;
                    }
                }
            }
            else
            {
                for (int t = 0; t < embattleDataList.Count; t++)
                {
                    // Saved positions are 1-based, so pos 3 lands in index 2; slots not listed
                    // stay 0.
                    embattleHeroIdList[embattleDataList[t].pos - 1] = embattleDataList[t].heroid;
                }
            }

            model.HeroDataList = new game.modules.fashion.FashionData[embattleHeroIdList.Length];


            for (int i = 0; i < embattleHeroIdList.Length; i++)
            {
                // Ids above zero are looked up in HeroDataDic, so every placed hero must be
                // present there; zero slots stay null in the editor model.
                if (embattleHeroIdList[i] > 0)
                {
                    model.HeroDataList[i] = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].fashionData;
                    model.HeroDataList[i].Quality = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].GetQuality();
                    model.HeroDataList[i].Power = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].FightPower;
                }
                else
                {
                    model.HeroDataList[i] = null;
                }
            }

            // When the editor closes, its formation is saved as pos = index + 1 for all six slots,
            // with empty slots sent as heroid 0.
            model.ClosAction = (data) =>
            {
                List<formationitem> formationlist = new List<formationitem>();
                for (int i = 0; i < embattleHeroIdList.Length; i++)
                {
                    formationitem formationitem = new formationitem();
                    formationitem.pos = i + 1;
                    formationitem edited = data.hero_pos.Find(fi => fi.pos == i + 1);
                    formationitem.heroid = edited != null ? edited.heroid : 0;
                    formationlist.Add(formationitem);
                }
                EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, formationlist);
            };

            WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, EmbattleType.TRIALBATTLE, false, model);
        });
    }

    /// <summary>
    /// Does nothing for an item whose slot has no hero.
    /// </summary>
    public void ShowAutoEffect()
    {
        if (_selectHeroData.herodata != null)
        {
            Assets.Scripts.game.common.ui.StartCoroutineManager.Start(enableAutoEffect());
        }
    }

    /// <summary>
    /// The effect is turned off and switched back on only after the end of the frame, so it starts
    /// over even if it was already active.
    /// </summary>
    private IEnumerator enableAutoEffect()
    {
        _autoEffect.SetActive(false);
        yield return utils.Yielders.EndOfFrame;
        _autoEffect.SetActive(true);
    }

    public void HideAutoEffect()
    {
        _autoEffect.SetActive(false);
    }

}
