/*
 * Drives one tab button of the hero panel, identified by its tag name. Each tab expects children
 * named the tag plus _select and the tag plus _normal, which are toggled opposite each other to
 * mark the current tab. A click only reports the tag to the callback and leaves the selection to
 * the caller, which can call SetActive(string) on every tab so that just the matching one lights
 * up. UpdateUnlock and SetRedDot both read the tag to pick the unlock row and the red-dot rule.
 */
using System;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using Assets.Scripts.utils;
namespace game.modules.hero
{
    public class TagboardItme
    {
        public GameObject gameObject;

        private readonly GameObject _select;

        private readonly GameObject _normal;

        private Action<string> _clickBack;

        private string _tag;

        public TagboardItme(GameObject go, string tagName, Action<string> backCall)
        {
            gameObject = go;

            _tag = tagName;

            _clickBack = backCall;

            _select = PublicTools.FindChild(gameObject, _tag + "_select");

            _normal = PublicTools.FindChild(gameObject, _tag + "_normal");

            UIEventListener.Get(gameObject).onClick = ClickHandler;
        }

        void ClickHandler(GameObject go)
        {
            _clickBack(_tag);
        }

        public void UpdateUnlock()
        {
            // The tab shows once the user level reaches the row's system_show_lv; with
            // system_show_lv 20, for example, a level-19 user does not see it.
            SystemUnlockObj systemUnlockData = StaticData.GetData<SystemUnlockObj>((int)HeroCommon.TagboardUnlock[_tag]);
            gameObject.SetActive(UserManager.Instance.UserInfo.level >= systemUnlockData.system_show_lv);
            // Tabs mapped to FuncGene or FuncXingYun are shown at any level, overriding the check
            // above.
            if (HeroCommon.TagboardUnlock[_tag] == EFuncUnlockType.FuncGene
                || HeroCommon.TagboardUnlock[_tag] == EFuncUnlockType.FuncXingYun)
            {
                gameObject.SetActive(true);
            }
        }

        public void SetActive(bool value)
        {
            _select.SetActive(value);
            _normal.SetActive(!value);
        }

        public void SetActive(string tagName)
        {
            bool value = tagName == _tag;
            _select.SetActive(value);
            _normal.SetActive(!value);
        }

        public void SetRedDot(HeroData heroData)
        {
            switch (_tag)
            {
                case "Panel_grade_dw":
                    //红点判断条件
                    RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroQuality(heroData), gameObject, RedPosition.Top_Left, RedDotType.NormalRed);
                    break;
                case "Panel_grade_xj":
                    RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroStar(heroData), gameObject, RedPosition.Top_Left, RedDotType.NormalRed);
                    break;
                case "Panel_grade_zh"://基因融合
                    RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroGene(heroData), gameObject, RedPosition.Top_Left, RedDotType.NormalRed);
                    break;
                // Tags without a case get no red-dot update.
                default :
                    break;
            }
        }
    }
}
