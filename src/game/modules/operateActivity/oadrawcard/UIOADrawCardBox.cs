/*
 * Shows one points reward box. SetData stores the AwardUnit, writes its right value as the box
 * number and shows the closed or open image by award_state. A click opens the
 * oaDrawCardInteralAward panel with the stored unit in a new UIOADrawCardAwardModel. The click
 * handler is set in Awake on the box's own object.
 */
using UnityEngine;
using Assets.Scripts.utils;
using MsgPb;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using game.common.ui.events;
using Assets.Scripts.lib.superList;

namespace game.modules.operateactivity.oadrawcard
{
    public class UIOADrawCardBox : MonoBehaviour
    {
        [UIChildAttribute("Image_box_normal")]
        GameObject _boxClose;
        [UIChildAttribute("Image_box_touch")]
        GameObject _boxOpen;
        [UIChildAttribute("Text_box_num")]
        Text _interalText;

        NoDrawGraphic _click;
        AwardUnit _unit;

        void Awake()
        {
            this.InitAllChildren();
            _click = GetComponent<NoDrawGraphic>();
            UIEventListener.Get(gameObject).onClick = OnBoxClick;
        }

        void Start()
        {

        }

        void Update()
        {

        }

        /// <summary>
        /// award_state 0 and 1 both show the closed box and 2 shows the open one. Any other value
        /// leaves the images as they were.
        /// </summary>
        public void SetData(AwardUnit unit)
        {
            _unit = unit;
            _interalText.text = unit.right.ToString();
            if (unit.award_state == 0)
            {
                _boxClose.SetActive(true);
                _boxOpen.SetActive(false);
            }
            else if (unit.award_state == 1)
            {
                _boxClose.SetActive(true);
                _boxOpen.SetActive(false);
            }
            else if (unit.award_state == 2)
            {
                _boxClose.SetActive(false);
                _boxOpen.SetActive(true);
            }
        }

        /// <summary>
        /// A click before SetData passes a null unit to the panel.
        /// </summary>
        void OnBoxClick(GameObject go)
        {
            UIOADrawCardAwardModel model = new UIOADrawCardAwardModel();
            model.awardUnit = _unit;
            DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.oaDrawCardInteralAward, model);
        }
    }
}
