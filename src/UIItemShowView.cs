/*
 * A panel that shows one item enlarged, with optional text for the activity it needs. Open takes a
 * UIItemShowModel, fills in the text, and asks the factory for a goods prefab. In the callback it
 * attaches a BossRuleItem under the item parent at 1.2 scale. The close button plays a sound and
 * goes back to the previous panel.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using game.modules.guild.guildbosslevel;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using jalvonia.game.common.ui.model;

public class UIItemShowModel : PanelModelBase
{
    public ItemData _itemData;
    public int ActiveNeed;
}
public class UIItemShowView : ViewBase
{
    [UIChildAttribute("BaseBagItem01")]
    public GameObject _bagItemParent;


    [UIChildAttribute("btn_close")]
    public Button _closeBtn;

    //显示需要争夺战活跃度
    [UIChildAttribute("ActiveNeedLab")]
    public Text _activeNeedLab;

    UIItemShowModel _model;

    void Awake()
    {
        // Binds the UIChildAttribute fields before the listener below uses _closeBtn.
        this.InitAllChildren();

        _closeBtn.onClick.AddListener(OnClose);

    }

    public override void Open(PanelModelBase model)
    {
        _model = model as UIItemShowModel;
        // Returns without calling base.Open when the model is missing or has another type.
        if (_model == null)
        {
            return;
        }
        // The label is optional, so a prefab without ActiveNeedLab still works.
        if (_activeNeedLab!=null)
        {
            _activeNeedLab.text = TextCsv.Load("ActiveNeed",_model.ActiveNeed);
        }
        // The callback reads _model when it runs rather than when Open is called.
        GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
        {
            BossRuleItem item = go.AddComponent<BossRuleItem>();
            item.transform.SetParent(_bagItemParent.transform);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one * 1.2f;
            item.SetData(_model._itemData);
        }, true);


        base.Open(model);
    }

    public void OnClose()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.BackPanel();
    }
}
