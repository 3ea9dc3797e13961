/*
 * Drives one team-talent icon that sits on a plain GameObject rather than being a component. The
 * constructor finds the child widgets and routes clicks to OnClick. SetData binds a
 * TeamTalentDevelopObj and calls Refresh. Refresh evaluates three unlock conditions and the talent
 * level, then sets the icons, level text and red dot. The resulting state chooses which panel a
 * click opens. tempState carries the previous Refresh's state, so a talent that unlocks between
 * two Refresh calls plays the unlock effect.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.manager;
using game.modules.hero;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.team
{
    public class TeamAttrItemView
    {
        public GameObject gameObject;
        private GameObject Icon_flair_normal;
        private GameObject Icon_flair_kaiqi;
        private GameObject Icon_flair_weikaiqi;
        public GameObject Image_linshi1;
        private Text number_0;
        private Text number_2;
        private GameObject _arrows;
        public TeamTalentDevelopObj teamObj;
        private GameObject eff_UIGuildMapPrefab_jiesuo;
        private GameObject Icon_blue_kaiqi;
        private GameObject Icon_purple_kaiqi;
        private GameObject Icon_yellow_kaiqi;
        /// <summary>
        /// 0 means locked, 1 means at level 10, 2 means unlocked below 10. Refresh sets it and
        /// OnClick reads it to choose the panel.
        /// </summary>
        private int state;
        /// <summary>
        /// State from the previous Refresh. SetData resets it to -1, so the first Refresh of a
        /// binding never plays the unlock effect.
        /// </summary>
        private int tempState = -1;

        public TeamAttrItemView(GameObject go)
        {
            this.gameObject = go;
            eff_UIGuildMapPrefab_jiesuo = PublicTools.FindChild(gameObject, "eff_UIGuildMapPrefab_jiesuo");
            // The unlock effect starts hidden; only Refresh turns it on.
            eff_UIGuildMapPrefab_jiesuo.SetActive(false);
            this.Icon_flair_normal = PublicTools.FindChild(gameObject, "Icon_flair_normal");
            this.Icon_flair_kaiqi = PublicTools.FindChild(gameObject, "Icon_flair_kaiqi");
            this.Icon_flair_weikaiqi = PublicTools.FindChild(gameObject, "Icon_flair_weikaiqi");
            this.Image_linshi1 = PublicTools.FindChild(gameObject, "Image_linshi1");
            this.Icon_blue_kaiqi = PublicTools.FindChild(gameObject, "Icon_blue_kaiqi");
            this.Icon_purple_kaiqi = PublicTools.FindChild(gameObject, "Icon_purple_kaiqi");
            this.Icon_yellow_kaiqi = PublicTools.FindChild(gameObject, "Icon_yellow_kaiqi");
            this.number_0 = PublicTools.FindChild(gameObject, "number_0").GetComponent<Text>();
            this.number_2 = PublicTools.FindChild(gameObject, "number_2").GetComponent<Text>();
            // Clicks anywhere on the item go to OnClick.
            gameObject.AddComponent<PointerClickComponent>().OnClick = OnClick;
        }

        /// <summary>
        /// Opens the lock, max-level or level-up panel according to state. Only the level-up panel
        /// receives LevelUpSuc as its callback.
        /// </summary>
        private void OnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            TeamAttrItemViewModel model = new TeamAttrItemViewModel();
            model.TeamObj = teamObj;
            switch (state)
            {
                case 0:
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairLockView, model);
                    break;
                case 1:
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairLevelMaxView, model);
                    break;
                case 2:
                    model.CallBack = LevelUpSuc;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairLevelUpView, model);
                    break;
            }
        }

        public void SetData(TeamTalentDevelopObj data, GameObject arrows)
        {
            // Resetting tempState and hiding the effect before Refresh keeps an effect from the
            // previous talent from carrying over to this one.
            tempState = -1;
            eff_UIGuildMapPrefab_jiesuo.SetActive(false);
            teamObj = data;
            _arrows = arrows;
            Refresh();
        }

        public void Refresh()
        {
            var lv = TrainManager.Instance.GetLvByTal(teamObj.ID);
            Image_linshi1.SetImageWithPng(this.teamObj.art_name, GameUIPath.Team);
            // talent_big 1 and 2 select the blue and purple marks; any other value falls back to
            // yellow.
            if (teamObj.talent_big == 1)
            {
                Icon_blue_kaiqi.SetActive(true);
                Icon_purple_kaiqi.SetActive(false);
                Icon_yellow_kaiqi.SetActive(false);
            }
            else if (teamObj.talent_big == 2)
            {
                Icon_blue_kaiqi.SetActive(false);
                Icon_purple_kaiqi.SetActive(true);
                Icon_yellow_kaiqi.SetActive(false);
            }
            else
            {
                Icon_blue_kaiqi.SetActive(false);
                Icon_purple_kaiqi.SetActive(false);
                Icon_yellow_kaiqi.SetActive(true);
            }

            var teamTalent = 0;
            // unlock_condition2 holds the prerequisite talent id and the level it needs. A null
            // array is skipped here and treated as no requirement below.
            if (teamObj.unlock_condition2 != null && teamObj.unlock_condition2.Length > 0)
            {
                //获取前置talent_id的等级
                teamTalent = TrainManager.Instance.GetLvByTal(teamObj.unlock_condition2[0]);
            }

            // An unlock_condition1 of 0 means no player-level requirement. unlock_condition2 {5,
            // 3} passes once talent 5 is at level 3 or higher.
            var condition1 = teamObj.unlock_condition1 == 0 || UserManager.Instance.UserInfo.level >= teamObj.unlock_condition1;
            var condition2 = teamObj.unlock_condition2 == null || teamObj.unlock_condition2.Length == 0 ||
                             (teamTalent >= teamObj.unlock_condition2[1]);

            var heroState = 0;
            // unlock_condition3[0] picks which TlInfo state to compare: 1 reads state1 and 2 reads
            // state2. Any other value leaves heroState at 0, which passes only a required value of
            // 0 or less.
            if (teamObj.unlock_condition3 != null && teamObj.unlock_condition3.Length > 0)
            {
                switch (teamObj.unlock_condition3[0])
                {
                    case 1:
                        heroState = TrainManager.Instance.TlInfo.state1;
                        break;
                    case 2:
                        heroState = TrainManager.Instance.TlInfo.state2;
                        break;
                }
            }

            var condition3 = teamObj.unlock_condition3 == null || teamObj.unlock_condition3.Length == 0 ||
                             (heroState >= teamObj.unlock_condition3[1]);
            if (condition1 && condition2 && condition3)
            {
                // The effect plays only when an earlier Refresh of the same binding found the
                // talent locked. The level-up panel is closed first when its State is 1.
                if (tempState == 0)
                {
                    if (ModuleVoAssemble.teamFlairLevelUpView.State == 1)
                    {
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairLevelUpView);
                    }

                    eff_UIGuildMapPrefab_jiesuo.SetActive(true);
                    // The listener removes itself and hides the effect once the effect reports
                    // effect_stop.
                    SuperFunction.Instance.AddEventListener(eff_UIGuildMapPrefab_jiesuo, "effect_stop",
                        e =>
                        {
                            SuperFunction.Instance.RemoveEventListener(eff_UIGuildMapPrefab_jiesuo);
                            eff_UIGuildMapPrefab_jiesuo.SetActive(false);
                        });
                }

                // Level 10 is the cap: it shows the normal icon and fills number_0. Lower levels
                // fill number_2 instead, and a locked talent fills neither.
                if (lv == 10)
                {
                    state = 1;
                    Icon_flair_normal.SetActive(true);
                    Icon_flair_kaiqi.SetActive(false);
                    Icon_flair_weikaiqi.SetActive(false);
                    number_0.text = lv + "/" + 10;
                }
                else
                {
                    state = 2;
                    Icon_flair_normal.SetActive(false);
                    Icon_flair_kaiqi.SetActive(true);
                    Icon_flair_weikaiqi.SetActive(false);
                    number_2.text = lv + "/" + 10;
                }
            }
            else
            {
                state = 0;
                Icon_flair_normal.SetActive(false);
                Icon_flair_kaiqi.SetActive(false);
                Icon_flair_weikaiqi.SetActive(true);
            }

            tempState = state;
            // The red dot is recomputed on every Refresh, whatever the state.
            RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetTeam(teamObj), gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        /// <summary>
        /// Given to the level-up panel as CallBack. It raises LevelUpSuc on this item's GameObject
        /// for listeners registered there.
        /// </summary>
        void LevelUpSuc()
        {
            var sEvent = new SuperEvent("LevelUpSuc");
            SuperFunction.Instance.DispatchEvent(gameObject, sEvent);
        }
    }

    /// <summary>
    /// Carries the clicked talent, plus the success callback, which only the level-up panel
    /// receives.
    /// </summary>
    public class TeamAttrItemViewModel : PanelModelBase
    {
        public TeamTalentDevelopObj TeamObj;
        public System.Action CallBack;
    }
}
