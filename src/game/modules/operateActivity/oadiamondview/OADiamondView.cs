/*
 * Tab page of a progress reward activity that lists its tiers with OADiamondCell. Open requests
 * the info for m_selfOAId. The reply fills the time and description texts, sorts the tiers, hands
 * them to the list and lights the tab red dot when any tier is claimable (award_state 1).
 */
using Assets.Scripts.lib.superList;
using game.common.manager;
using game.modules.Shop;
using game.modules.operateActivity;
using game.modules.vip;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;

namespace game.modules.operateactivity.oadiamondview
{
    public class OADiamondView : OATabPageBase
    {
        [UIChild("Image_list_fanwei")]
        public SuperList sList;

        [UIChild("Text_introduction")]
        public Text txtDesc;
        [UIChild("Text_time_num")]
        public Text txtTime;
        [UIChild("Button_cz")]
        public GameObject btnCZ;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void Start()
        {
            // The list gets its cell type in Start, after Awake has bound sList.
            sList.Init<OADiamondCell>();
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, (msg) =>
            {
                txtTime.text = msg.time_desc;
                txtDesc.text = msg.activity_desc;
                msg.units.Sort(delegate (AwardUnit u1, AwardUnit u2)
                {
                    // XOR with 1 maps state 1 to 0, state 0 to 1 and state 2 to 3. Claimable tiers
                    // therefore come first, then in-progress ones, then claimed ones. Ties sort by
                    // ascending right, e.g. rights 10 and 5 in the same state put 5 first.
                    int st1 = u1.award_state ^ 1;
                    int st2 = u2.award_state ^ 1;
                    if (st1 != st2)
                        return st1 - st2;
                    return u1.right - u2.right;
                });
                sList.SetData<AwardUnit>(msg.units);
                CheckRedPoint(msg);
            });
        }

        private void onCZClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            VipDataModel model = new VipDataModel();
            model.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_CHARGE;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, model);
        }

        private void CheckRedPoint(RetDynamicActivity msg)
        {
            for(int i = 0; i < msg.units.Count; i++)
            {
                var unit = msg.units[i];
                // One claimable unit is enough to light the tab; if none is found, the dot is
                // cleared after the loop.
                if (unit.award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }
    }
}
