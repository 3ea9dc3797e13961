/*
 * Shows one hero's head in the victory screen with an animated experience gain. Awake builds the
 * hero head prefab under this object. SetData then looks up the hero's current data, hides the
 * three labels, and either tweens an experience counter or shows the max-level marker. The counter
 * tween is tagged FinishViewOver, and the result view removes that tag when it closes.
 */
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleWinnerHeadCell : MonoBehaviour
{
    [UIChildAttribute("Text_exp")]
    private Text _expText;
    [UIChildAttribute("Text_max")]
    private GameObject _levelMax;
    [UIChildAttribute("Text_exp_arrow")]
    private GameObject _levelUp;

    private UIArenaHeroHead _heroHead;
    private GameObject[] numEffectArr = new GameObject[6];

    private void Awake()
    {
        this.InitAllChildren();

        var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab");
        go.transform.SetParent(this.gameObject.transform, false);
        // The head prefab sits at 0.8 scale and 20 units up, and it carries the UIArenaHeroHead
        // that SetData fills.
        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        go.transform.localPosition = new Vector3(0, 20, 0);
        this._heroHead = go.AddComponent<UIArenaHeroHead>();
    }

    public void SetData(UIBattleWinnerData winnerData)
    {
        // The current hero state comes from HeroDataManager, keyed by the award's hero ID. Its
        // Level is compared with lastLevel when the counter finishes.
        var herodata = HeroDataManager.Instance.HeroDataDic[winnerData.DataHero.ID];
        _heroHead.SetHeroDetialData(herodata);

        _expText.gameObject.SetActive(false);
        _levelMax.gameObject.SetActive(false);
        _levelUp.gameObject.SetActive(false);

        CommonObj commonObj = StaticData.GetData<CommonObj>(1);
        if (herodata.Level < commonObj.max_player_level)
        {
            _expText.gameObject.SetActive(true);

            // The counter counts from 0 up to hero_exp over 0.8 seconds, so 120 exp shows +0
            // rising to +120. If the hero now has a higher level than lastLevel, the counter is
            // then replaced by the level-up arrow.
            int id = SuperTween.Instance.To(0f, (float)winnerData.Award.hero_exp, 0.8f, (float v) =>
             {
                 _expText.text = string.Format("+{0}", (int)v);
             }, () =>
             {
                 if (herodata.Level > winnerData.lastLevel)
                 {
                     _expText.gameObject.SetActive(false);
                     _levelUp.gameObject.SetActive(true);

                 }
             });
            SuperTween.Instance.SetTag(id, "FinishViewOver");
        }
        else
        {
            _levelMax.gameObject.SetActive(true);
        }
    }
}
