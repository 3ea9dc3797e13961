/*
 * Drives one card of the beach guessing game. SetData shows the card's face: the hero card loads
 * its background, portrait, name and frames from the activity's common config row 1, while the
 * other cards show only the background. RollOver turns the card edge-on, swaps face and back at 90
 * degrees and turns it back, playing a sound that depends on direction and result. A click reports
 * through ClickAction whether this card is the hero. IsChange is the flag the game view uses to
 * choose which cards swap places.
 */
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.network;
using game.common.ui.events;
using game.modules.album;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalGuessCardItem : MonoBehaviour
    {
        /// <summary>
        /// Parent under which the game view places the right-guess effect.
        /// </summary>
        [UIChild("Eff_rote")]
        public Transform EffRoot;
        [UIChild("Image_back")]
        private GameObject _backCard;
        [UIChild("Image_hero")]
        private GameObject _forwardCard;
        [UIChild("Text_guess")]
        private Animator _guessText;
        [UIChild("Image_hero_card_bg")]
        private CanvasGroup _heroCardBg;
        [UIList("Image_frame", 1, 4)]
        private List<GameObject> _framesList;
        [UIChild("Image_hero_card")]
        private CanvasGroup _heroHeadImage;
        [UIChild("Image_hero_name")]
        private GameObject _heroName;

        private Animator _effAnim;
        private bool _isHero;
        /// <summary>
        /// Reused for every rotation step. x and z stay 0, so the card turns about y only.
        /// </summary>
        private Vector3 tmpV3 = Vector3.zero;
        /// <summary>
        /// Set by the game view. True marks a card that moves in the next swap.
        /// </summary>
        public bool IsChange { get; set; }
        public Action<bool, BeachFestivalGuessCardItem> ClickAction;

        private void Awake()
        {
            this.InitAllChildren();
            // ClickAction must be set before the first click. The game view sets it in refreshUI.
            UIEventListener.Get(gameObject).onClick = (obj) => { ClickAction(_isHero, this); };
            _effAnim = this.GetComponent<Animator>();
        }

        public void SetData(bool isHero)
        {
            _isHero = isHero;
            _forwardCard.SetActive(true);
            _backCard.SetActive(false);
            ShowGuessText(false);
            // card_hero in config row 1 chooses the hero whose images are loaded. The non-hero
            // cards use that hero's background as well.
            FashionData _heroInfo = new FashionData(StaticData.GetData<ActivitySeashoreCommonObj>(1).card_hero);
            if (isHero)
            {
                SuperDebug.Log("isHero");
                // Alpha is raised only after the image has loaded, so the card stays invisible
                // instead of showing an empty image.
                TextureUtil.SetImageWithPng(_heroCardBg.gameObject, _heroInfo.CardDetailBg, GameUIPath.CardHero, () => { _heroCardBg.alpha = 1; });
                TextureUtil.SetImageWithPng(_heroHeadImage.gameObject, _heroInfo.DrawCardIcon, GameUIPath.CardHero, () =>
                 {
                     _heroHeadImage.transform.localScale = new Vector3(_heroInfo.CardScale, _heroInfo.CardScale, _heroInfo.CardScale);
                     _heroHeadImage.GetComponent<Image>().SetNativeSize();
                     _heroHeadImage.alpha = 1;
                 });
                TextureUtil.SetImageWithPng(_heroName, "niudan_name_" + _heroInfo.HeroId, GameUIPath.HeroNameIcon, () => { _heroName.GetComponent<Image>().SetNativeSize(); });
                _heroHeadImage.gameObject.SetActive(true);
                _heroName.SetActive(true);

                // All four frames are shown and given an image only on the hero card. The non-hero
                // branch hides them.
                for (int i = 0; i < _framesList.Count; i++)
                {
                    _framesList[i].SetActive(true);
                    TextureUtil.SetImageWithPng(_framesList[i], AlbumData.GetCardPath(5, i + 1), GameUIPath.Board);
                }
            }
            else
            {
                TextureUtil.SetImageWithPng(_heroCardBg.gameObject, _heroInfo.CardDetailBg, GameUIPath.CardHero, () => { _heroCardBg.alpha = 1; });
                for (int i = 0; i < _framesList.Count; i++)
                {
                    _framesList[i].SetActive(false);
                }
                _heroHeadImage.gameObject.SetActive(false);
                _heroName.gameObject.SetActive(false);

            }

        }

        public void ShowGuessText(bool isShow)
        {
            _guessText.gameObject.SetActive(isShow);
            _guessText.SetBool("Play", isShow);
        }

        public void PlayAnim()
        {
            _effAnim.SetTrigger("Play");
        }

        /// <summary>
        /// isforward true turns the card to its face, false to its back. Sound 144 plays only when
        /// turning face-up with a right result. Sound 145 plays when turning to the back or for a
        /// wrong result.
        /// </summary>
        public void RollOver(bool isforward, bool result,System.Action callBack)
        {
            if (!isforward)
            {
                SoundPlay.Instance.PlayEffectByID(145);
            }
            else
            {
                if (result)
                {
                    SoundPlay.Instance.PlayEffectByID(144);
                }
                else
                {
                    SoundPlay.Instance.PlayEffectByID(145);
                }
            }
            // Each half of the flip takes 0.5 s, so callBack runs about 1 s after the call.
            SuperTween.Instance.To(0, 90, 0.5f, (num) =>
            {
                tmpV3.y = num;
                transform.localRotation = Quaternion.Euler(tmpV3);
            }, () =>
            {
                // Face and back swap at the midpoint, when the card is edge-on and neither side
                // can be seen.
                if (isforward)
                {
                    _backCard.SetActive(false);
                    _forwardCard.SetActive(true);
                }
                else
                {
                    _backCard.SetActive(true);
                    _forwardCard.SetActive(false);
                }
                SuperTween.Instance.To(90, 0, 0.5f, (num) =>
                 {
                     tmpV3.y = num;
                     transform.localRotation = Quaternion.Euler(tmpV3);
                 }, () =>
                 {
                     if (callBack!=null)
                     {
                         callBack();
                     }
                 });
            });
        }
    }
}
