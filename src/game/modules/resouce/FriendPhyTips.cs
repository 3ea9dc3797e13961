/*
 * Tip panel about stamina from friends, refreshed each time it is enabled. OnEnable reads the
 * player's own claim state for in-game energy. A recorded 0 hides every child. Otherwise it shows
 * one text when a friend gift can be claimed, and another text filled with a total from the first
 * FriendObj row when none can. The button opens the friend view, or closes all alerts when the
 * friend view's State is non-zero.
 */
using UnityEngine;
using game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules.share;
using MsgPb;
using game.modules.friend;

namespace game.modules.resouce
{
    public class FriendPhyTips : MonoBehaviour
    {
        [UIChildAttribute("Text_hyzs")]
        private UnityEngine.UI.Text m_textTips;

        [UIChildAttribute("Button_qw")]
        private GameObject m_go;

        /// <summary>
        /// 可以领取体力时，提示文本。
        /// </summary>
        private const string tips1 = "Auto_UIVitPrefab_6";
        /// <summary>
        /// 没有可以领取的好友体力时，提示文本。
        /// </summary>
        private const string tips2 = "Auto_UIVitPrefab_7";

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_go).OnClick = ClickGo;
        }

        /// <summary>
        /// 前往好友界面。
        /// </summary>
        /// <param name="obj"></param>
        private void ClickGo(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (ModuleVoAssemble.friendView.State == 0)
            {
                FriendTools.OpenFriendView(RelationshipType.RelationshipType_Friend);
            }
            else
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
            }
        }

        private void OnEnable()
        {
            uint phyState;
            //true : 本人领取状态是关的
            bool isClosed = FriendDataManager.Instance.TodayCanGetPhysical.TryGetValue(EnergyType.EnergyType_GameInside,
                out phyState) && phyState == 0;

            //本人领取状态是关的
            if (isClosed)
            {
                SetAllActive(false);
            }
            //好友体力有可以领取的
            else if (!isClosed && FriendDataManager.Instance.HaveCanGetFriendPhy())
            {
                SetAllActive(true);
                m_textTips.text = TextCsv.Load(tips1);
            }
            //好友体力无可以领取的
            else
            {
                SetAllActive(true);
                // The FriendObj table needs at least one row. For example, receive_times 5 and
                // value 2 give a total of 10 in the text.
                FriendObj friendInfo = StaticData.GetList<FriendObj>()[0];
                int count = friendInfo.receive_times * friendInfo.value;
                m_textTips.text = TextCsv.Load(tips2, count);
            }
        }

        private void SetAllActive(bool _state)
        {
            // Only direct children are toggled. The panel object itself stays active, so OnEnable
            // still runs on the next enable.
            for (int index = 0; index < transform.childCount; index++)
            {
                transform.GetChild(index).gameObject.SetActive(_state);
            }
        }
    }
}
