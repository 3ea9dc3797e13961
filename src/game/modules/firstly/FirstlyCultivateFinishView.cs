/*
 * Popup shown when a firstly cultivation team is finished. Open looks up the HeroFirstlyTeamObj
 * for the model's id and fills two explanation texts. A click anywhere on the popup closes it and
 * then passes that id to the model's callBack.
 */
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.firstly
{
    public class FirstlyCultivateFinishView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Text_explain")]
        private Text Text_explain;
        [UIChild("Text_explain1")]
        private Text Text_explain1;

        private FirstlyCultivateFinishViewModel _finishModel;

        private void Awake()
        {
            this.InitAllChildren();
            // The click handler sits on the view's own root object, so the whole popup acts as the
            // close button.
            UIEventListener.Get(gameObject).onClick = OnCloseClick;
        }

        private void OnCloseClick(GameObject gameObject)
        {
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble.FirstlyCultivateFinish);
            // The alert is closed first, and then callBack gets the id. callBack must be set,
            // because it is invoked without a null check.
            _finishModel.callBack.Invoke(_finishModel.id);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _finishModel = model as FirstlyCultivateFinishViewModel;

            var item = StaticData.GetData<HeroFirstlyTeamObj>(_finishModel.id);
            // The team's name is wrapped in a yellow color tag. The number of hero_id entries is
            // passed as a second format argument.
            Text_explain.text = TextCsv.Load("UI_firstly_task_desc3", " <color='#FFF700'>" + TextCsv.Load(item.name) + "</color>", item.hero_id.Length);
            Text_explain1.text = TextCsv.Load("UI_firstly_task_desc4", " <color='#FFF700'>"+item.firstly + "</color>");
        }
    }
}
