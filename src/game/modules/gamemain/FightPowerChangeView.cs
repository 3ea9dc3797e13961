/*
 * Shows a short rise or fall indicator when the player's fight power changes. Awake collects seven
 * digit slots for each panel and subscribes to the "FightPowerChange" event. Each event compares
 * the power from UserManager with the stored CurrentFightPower, shows the matching panel with its
 * animations and digits, and stores the new value. The view then hides after 1.3 seconds. A new
 * event cancels the pending hide, so rapid changes keep the view visible.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.eventBus;

namespace game.modules.gamemain
{
	public class FightPowerChangeView :MonoBehaviour
	{
        [UIChildAttribute("Text_num_up")]
        private Text Text_num_up;
        [UIChildAttribute("Text_num_down")]
        private Text Text_num_down;
        [UIChildAttribute("Panel_up")]
        private GameObject Panel_up;
        [UIChildAttribute("Panel_down")]
        private GameObject Panel_down;
        [UIChildAttribute("Panel_up")]
        private Animator _upAnim;
        [UIChildAttribute("eff_combat_up")]
        private Animator _upEffectAnim;
        [UIChildAttribute("Panel_down")]
        private Animator _downAnim;
        [UIChildAttribute("eff_combat_down")]
        private Animator _downEffectAnim;
        private List<GameObject> _upNumberList;
        private List<GameObject> _downNumberList;

        /// <summary>
        /// Handle of the pending hide tween; -1000 means none is scheduled.
        /// </summary>
        private int _hideGameObjIndex = -1000;

        public FightPowerChangeView()
		{

		}

		private void Awake()
		{
            MonBehaviourExtension.InitAllChildren(this);
            _upNumberList = new List<GameObject>();
            _downNumberList = new List<GameObject>();
            // Children number01 to number07 are collected in both panels, so at most seven digit
            // slots exist.
            for (int i = 1; i <= 7; i++)
            {
                _upNumberList.Add(PublicTools.FindChild(Panel_up, "number0" + i ));
                _downNumberList.Add(PublicTools.FindChild(Panel_down, "number0" + i ));
            }
            EventBus.Instance.Add("FightPowerChange", fightPowerChangeHandler);

            Panel_up.SetActive(false);
            Panel_down.SetActive(false);
        }

        private void fightPowerChangeHandler(SimpleEvent e)
        {
            if (_hideGameObjIndex != -1000)
            {
                // Cancels the previous hide so it cannot close the view that this event shows.
                SuperTween.Instance.Remove(_hideGameObjIndex);
            }

            gameObject.SetActive(true);
            int newValue = UserManager.Instance.GetPlayerFightPower();
            // A higher value shows the up panel and a lower one the down panel. An equal value
            // touches neither panel, yet the view is still activated and a new hide is scheduled.
            if (newValue > UserManager.Instance.CurrentFightPower)
            {
                Panel_down.SetActive(false);
                Panel_up.SetActive(true);
                _upEffectAnim.SetTrigger("up");
                _upAnim.SetTrigger("up");
                Text_num_up.text = newValue.ToString();
                int len = newValue.ToString().Length;
                // One slot per digit: 12345 has five digits, so slots 0 to 4 show and slots 5 and
                // 6 hide.
                for (int i = 0; i < 7; i++)
                {
                    _upNumberList[i].SetActive(false);
                    if (i < len)
                    {
                        _upNumberList[i].SetActive(true);
                    }
                }
            }
            else if (newValue != UserManager.Instance.CurrentFightPower)
            {
                Panel_up.SetActive(false);
                Panel_down.SetActive(true);
                _downEffectAnim.SetTrigger("down");
                _downAnim.SetTrigger("down");
                Text_num_down.text = newValue.ToString();
                int len = newValue.ToString().Length;
                for (int i = 0; i < 7; i++)
                {
                    _downNumberList[i].SetActive(false);
                    if (i < len)
                    {
                        _downNumberList[i].SetActive(true);
                    }
                }
            }
            // Stored after the comparison so the next event compares against this value.
            UserManager.Instance.CurrentFightPower = newValue;
            _hideGameObjIndex = SuperTween.Instance.DelayCall(1.3f, hideGameObj);
        }

        private void hideGameObj()
        {
            // Resets the handle so the next event does not cancel a tween that has already run.
            _hideGameObjIndex = -1000;
            gameObject.SetActive(false);
            Panel_up.SetActive(false);
            Panel_down.SetActive(false);
        }

        private void OnDestroy()
        {
            // Unsubscribes so the event no longer reaches a destroyed view.
            EventBus.Instance.Remove("FightPowerChange", fightPowerChangeHandler);
        }

        private void Start()
		{
			
		}

		private void Update()
		{
			
		}
	}
}
