/*
 * Drives a single unique-skill close-up object. SetData activates it, stores the hero, fashion and
 * end action, and loads the skill-name image; when the animation raises "ShowPose", the end action
 * runs once and the object hides itself while staying cached for reuse.
 */
using UnityEngine;
using System;
using Assets.Scripts.lib.superFunction;
using UnityEngine.UI;
using Assets.Scripts.utils;
using game.modules.fashion;
namespace game.modules.battle.battleview
{
    public class BattleUniqueSkillEffectScript : MonoBehaviour
    {

        private Action _endAction;

        private HeroObj _heroObj;

        private FashionData _fashionData;

        /// <summary>
        /// The same "juese" child is bound both as a GameObject and as its Image.
        /// </summary>
        [UIChildAttribute("juese")]
        private GameObject _bigImage;

        [UIChildAttribute("juese")]
        private Image _bigImageColor;

        [UIChildAttribute("jineng_image")]
        private GameObject _skillName;

        private NoDrawGraphic _noDrawGraphic;



        private void Awake()
        {
            // Runs before the next line, which depends on the bound fields; the big image then
            // starts fully transparent.
            this.InitAllChildren();
            SuperFunction.Instance.AddEventListener(this.gameObject, "ShowPose", ShowPose);
            _bigImageColor.color = Color.clear;
        }

        private void AnimOver(SuperEvent se)
        {
        }

        /// <summary>
        /// _endAction is cleared after it runs so that a repeated "ShowPose" event does not call it
        /// twice.
        /// </summary>
        private void ShowPose(SuperEvent se)
        {
            if (_endAction != null)
            {
                _endAction();
                _endAction = null;
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Because the object is reused, a pending end action from an earlier call is replaced
        /// without being called.
        /// </summary>
        public void SetData(HeroObj heroObj, FashionData fashionData, Action endAction)
        {
            gameObject.SetActive(true);
            
            _fashionData = fashionData;

            _endAction = endAction;
            _heroObj = heroObj;
            InitView();
        }

        private void InitView()
        {
            // Loads the image named by the fashion's SkillNameBopian and resizes it to the
            // texture's native size once loading finishes; fashionData must not be null.
            TextureUtil.SetImageWithPng(_skillName, _fashionData.SkillNameBopian, GameUIPath.SkillName, () =>
                {
                _skillName.GetComponent<Image>().SetNativeSize();
                });
        }
    }

}
