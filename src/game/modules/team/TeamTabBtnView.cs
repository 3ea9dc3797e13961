/*
 * Wraps one tab button of the team talent screen. The constructor finds the button's children, the
 * texts of the shared lock panel and the description object. SetData loads the tab's
 * TeamTalentDevelopObj. Show is called for every tab on each refresh and checks up to three unlock
 * conditions against the user level and TrainManager values. It greys out and marks locked tabs;
 * for the selected tab it also writes the description, lock panel and condition lines, and picks
 * the visible shared effect. A tab with no loaded data hides its button.
 */
using Assets.Scripts.lib.publicTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common.manager;
using AssemblyCSharp;

namespace game.modules.team
{
    public class TeamTabBtnView
    {
        public GameObject gameObject;
        /// <summary>
        /// Tab index, used to build the description key and to pick this tab's entry in the shared
        /// effect list.
        /// </summary>
        int _stage;

        GameObject Image_zxqh_normal;
        GameObject Image_zxqh_select;
        GameObject Image_zxqh;
        GameObject Panel_zxqh_close;
        GameObject decObj;
        List<GameObject> _effectList;
        Text decText;
        GameObject _lockObj;
        Text Text_jstj;
        Text Text_tj1;
        Text Text_tj2;

        public TeamTalentDevelopObj teamObj;
        public TeamTabBtnView(int stage, GameObject go, GameObject dec, GameObject lockObj,List<GameObject> eff)
        {
            gameObject = go;
            _effectList = eff;
            _stage = stage;
            Image_zxqh_normal = PublicTools.FindChild(gameObject, "Image_normal");
            Image_zxqh_select = PublicTools.FindChild(gameObject, "Image_select");
            Image_zxqh = PublicTools.FindChild(gameObject, "Image_normal");
            Panel_zxqh_close = PublicTools.FindChild(gameObject, "Panel_close");
            _lockObj = lockObj;
            Text_jstj = PublicTools.FindChild(_lockObj, "Text_jstj").GetComponent<Text>();
            Text_tj1 = PublicTools.FindChild(_lockObj, "Text_tj1").GetComponent<Text>();
            Text_tj2 = PublicTools.FindChild(_lockObj, "Text_tj2").GetComponent<Text>();
            decObj = dec;
            decText = PublicTools.FindChild(decObj, "Text_dec").GetComponent<Text>();
            utils.UiUtils.SetGaryMaskMaterial(Image_zxqh, false);

        }
        /// <summary>
        /// A tid of zero or less leaves teamObj null, which makes Show hide the button.
        /// </summary>
        public void SetData(int tid)
        {
            if (tid > 0)
            {
                teamObj = StaticData.GetData<TeamTalentDevelopObj>(tid);

            }
        }
        public void Show(bool value)
        {
            Image_zxqh_normal.SetActive(!value);
            Image_zxqh_select.SetActive(value);
            decObj.SetActive(value);
            if (teamObj != null)
            {
                int parentTid = TrainManager.Instance.GetLvByTal(teamObj.ID);
                int needTid = 0;
                if (teamObj.unlock_condition2 != null && teamObj.unlock_condition2.Length > 0)
                {
                    needTid = TrainManager.Instance.GetLvByTal(teamObj.unlock_condition2[0]);
                }
                // Each lock flag is true when its condition is met or absent; lock1 holds when
                // there is no level requirement (0) or the user level reaches it.
                bool lock1 = teamObj.unlock_condition1 == 0 || jalvonia.game.common.manager.UserManager.Instance.UserInfo.level >= teamObj.unlock_condition1;
                // unlock_condition2 holds a talent id in element 0 and a required value in element
                // 1, and the check compares that value with GetLvByTal for the talent.
                bool lock2 = teamObj.unlock_condition2 == null ||  teamObj.unlock_condition2.Length == 0 || needTid >= teamObj.unlock_condition2[1];
                int hasUse = 0;
                // Element 0 of unlock_condition3 picks state1 (1) or state2 (2); any other
                // selector leaves hasUse at 0. Example: {1, 50} with state1 at 30 gives 30 < 50,
                // so lock3 is false, the close panel shows and the grey mask is set to 1.
                if (teamObj.unlock_condition3 != null && teamObj.unlock_condition3.Length > 0)
                {
                    if (teamObj.unlock_condition3[0] == 1)
                    {
                        hasUse = TrainManager.Instance.TlInfo.state1;

                    }
                    else if (teamObj.unlock_condition3[0] == 2)
                    {
                        hasUse = TrainManager.Instance.TlInfo.state2;
                    }
                }
                bool lock3 = teamObj.unlock_condition3 == null || teamObj.unlock_condition3.Length == 0 || hasUse >= teamObj.unlock_condition3[1];
                Panel_zxqh_close.SetActive(!(lock1 && lock2 && lock3));
                if (lock1 && lock2 && lock3)
                {
                    utils.UiUtils.SetGaryMask(Image_zxqh, 0);
                }
                else
                {
                    utils.UiUtils.SetGaryMask(Image_zxqh, 1);
                }
                if (value)
                {
                    // The key uses the 1-based stage, so stage 0 reads the key ending in 1.
                    decText.text = TextCsv.Load("UI_team_talent_big_stage" + (_stage + 1));
                    _lockObj.SetActive(!(lock1 && lock2 && lock3));
                    // Only the selected tab touches the shared effects: its own entry is on only
                    // when all conditions are met, and every other entry is turned off.
                    for (int i = 0; i < _effectList.Count; i++)
                    {
                        if (i == _stage)
                            _effectList[i].SetActive(lock1 && lock2 && lock3);
                        else
                            _effectList[i].SetActive(false);
                    }
                    if (!lock1 || !lock2 || !lock3)
                    {
                        // Conditions are numbered only when present, so with no level requirement
                        // the talent condition is labelled 1. Both texts are cleared first because
                        // all tabs write into the same panel.
                        int index = 0;
                        Text_tj1.text = "";
                        Text_tj2.text = "";
                        if (teamObj.unlock_condition1 > 0)
                        {
                            index++;
                            Text_tj1.text = TextCsv.Load("UI_team_talent_unlock1", index + "、", teamObj.unlock_condition1);
                            if (lock1)
                                Text_tj1.color = ColorConst.EnoughGreen;
                                else
                                Text_tj1.color = ColorConst.LackRed;
                        }
                        if (teamObj.unlock_condition2.Length > 0)
                        {
                            index++;
                            TeamTalentDevelopObj data = StaticData.GetData<TeamTalentDevelopObj>(teamObj.unlock_condition2[0]);
                            Text_tj2.text = TextCsv.Load("UI_team_talent_unlock2", index + "、", TextCsv.Load(data.talent_name), teamObj.unlock_condition2[1]);
                            if (lock2)
                                Text_tj2.color = ColorConst.EnoughGreen;
                            else
                                Text_tj2.color = ColorConst.LackRed;
                        }
                        if (teamObj.unlock_condition3.Length > 0)
                        {
                            index++;
                            // Shares Text_tj2 with condition 2: a new line after it when both exist,
                            // green only when both are met (lock2 is true when condition 2 is absent).
                            Text_tj2.text += (string.IsNullOrEmpty(Text_tj2.text) ? "" : "\n") + TextCsv.Load("UI_team_talent_unlock3", index + "、", teamObj.unlock_condition3[1]);
                            if (lock2 && lock3)
                                Text_tj2.color = ColorConst.EnoughGreen;
                            else
                                Text_tj2.color = ColorConst.LackRed;
                        }
                    }
                }
            }
            else
            {
                // Tabs without data are hidden instead of being shown as locked.
                gameObject.SetActive(false);
            }
        }

    }
}
