/*
 * Shows one hero entry in a level-gated reward row: a hero head, a career icon, the hero's name, a
 * lock overlay and a click area that opens the hero's card detail panel. Awake builds the head
 * object under the hero image root. InitView fills everything for a given level and hero id.
 * UpateItem refreshes only the lock against the player's current level.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules.share;
using game.modules.card;

public class UIDrawDiaHeroItem : MonoBehaviour
{
    [UIChild("Image_lock")]
    GameObject _lockImage;
    [UIChild("Text_name")]
    Text _heroName;
    [UIChild("Image_zy")]
    GameObject _careerImage;
    [UIChild("Image_hero")]
    GameObject _heroHendRoot;
    [UIChild("Click")]
    GameObject _click;
    GameObject _heroHead;
    int _level;
    void Awake()
    {
        this.InitAllChildren();

        // The head prefab can only be parented here because InitAllChildren has already bound
        // _heroHendRoot.
        _heroHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null, true);
        _heroHead.transform.SetParent(_heroHendRoot.transform, false);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void InitView(int level, int heroId)
    {
        _level = level;
        var heroObj = StaticData.GetData<HeroObj>(heroId);
        TextureUtil.SetImageWithPng(_careerImage, "hero_career_" + heroObj.career, game.modules.GameUIPath.Common);

        // The UIArenaHeroHead and PointerClickComponent are added on the first InitView call and
        // reused on later calls.
        var heroHead = _heroHead.GetComponent<UIArenaHeroHead>();
        if (heroHead == null) heroHead = _heroHead.AddComponent<UIArenaHeroHead>();
        heroHead.SetHeroData(heroObj);
        this._heroName.text = TextCsv.Load(heroObj.name);

        var clickComponent = _click.GetComponent<PointerClickComponent>();
        if (clickComponent == null) clickComponent = _click.AddComponent<PointerClickComponent>();
        // Plain assignment replaces any handler set by an earlier InitView, so a reused item opens
        // the detail for the latest heroId only.
        clickComponent.OnClick = (click) =>
        {
            SoundPlay.Instance.PlayEffectByID(35);
            var index = HeroDataManager.Instance.getIndexByHeroId(heroId);
            CardDetailModel model = new CardDetailModel();
            // An owned hero (index not -1) is opened by its roster index; an unowned one is opened
            // by its config id.
            if(index != -1)
            {
                model.selectHeroIndex = index;
            }
            else
            {
                model.heroId = heroId;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardDetailView, model);
        };

        this.UpateItem();
    }

    public void UpateItem()
    {
        // The lock shows only while the player is below the item's level. For example, at player
        // level 20 an item of level 25 stays locked, and it unlocks at 25 or above.
        if (UserManager.Instance.UserInfo.level >= _level)
        {
            _lockImage.SetActive(false);
        }
        else
        {
            _lockImage.SetActive(true);
        }
    }
}
