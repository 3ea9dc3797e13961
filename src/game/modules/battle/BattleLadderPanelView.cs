/*
 * Ladder form of the animated battle view. It adds a ladder sub-view and sends the head, anger
 * bar, hit count and damage display to it. Awake and Update drive AwakeUi and UpdateUi.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
    public class BattleLadderPanelView : BattleAnimView
    {
        BattleLadderPanelSubView _ladderPanelSubView;

        private void Awake()
        {
            AwakeUi();
        }

        private void Update()
        {
            UpdateUi();
        }
        protected override void AwakeUi()
        {
            base.AwakeUi();
            _ladderPanelSubView = gameObject.AddComponent<BattleLadderPanelSubView>();
        }

        public override void Open(PanelModelBase model)
        {
            // The ladder sub-view gets the model before the lower layers open.
            _ladderPanelSubView.Open(model);
            base.Open(model);

            // The head and anger bar are set up only after the whole chain has opened. SetAngerBar
            // passes null to the sub-view.
            SetDwaHead();
            SetAngerBar();
        }

        public override void ClearUI()
        {
            base.ClearUI();
            _ladderPanelSubView.ClearUI();
        }

        public override void Destroy()
        {
            base.Destroy();
            _ladderPanelSubView.Destroy();
        }


        public override void SetDwaHead()
        {
            _ladderPanelSubView.SetDwaHead();
        }

        public override void SetAngerBar()
        {
            _ladderPanelSubView.SetAngerBar(null);
        }


        public override void ShowHitNum(int hitNum)
        {
            _ladderPanelSubView.ShowHitNum(hitNum);
        }

        public override void ShowTotalDamage(int damage)
        {
            _ladderPanelSubView.ShowTotalDamage(damage);
        }

        public override void HideTotalDamage()
        {
            _ladderPanelSubView.HideTotalDamage();
        }
    }
}
