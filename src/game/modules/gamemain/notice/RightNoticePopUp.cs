/*
 * Popup that shows the details of one RightNotice. Open takes the notice from the panel model,
 * opens the base view, then Refresh fills the level text, title, introduction and description.
 * Refresh also sets the two NPC images and leaves active only the effect object named by the
 * notice. The close button calls Back.
 */
using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common.ui.events;
using game.modules.gamemain;
using Assets.Scripts.lib.eventBus;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.notice
{
    public class RightNoticePopUp : ViewBase
    {
        [UIChild("Text_gnmc")]
        public Text txtGNMC;
        [UIChild("Text_introduce")]
        public Text txtIntroduce;
        [UIChild("Text_description")]
        public Text txtDescription;
        [UIChild("Image_example")]
        public Image imgIcon;
        [UIChild("Image_example2")]
        public Image imgIcon2;
        [UIChild("Button_close")]
        public GameObject btnClose;
        [UIChild("Text_level")]
        public Text Level;

        [UIList("eff_", 1, 11, false)]
        public List<GameObject> Effs;
        RightNotice notice;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btnClose).onClick = (g) => { this.Back(); };
        }

        public override void Open(PanelModelBase model)
        {
            // Set before Refresh runs. If model.Obj is not a RightNotice, notice becomes null and
            // Refresh leaves the previous contents untouched.
            notice = model.Obj as RightNotice;
            base.Open(model);
            Refresh();
        }

        public override void Close()
        {
            base.Close();
        }

        void Refresh()
        {
            if (notice != null)
            {
                Level.text = notice.ShortMessage;
                txtGNMC.text = notice.Title;
                txtIntroduce.text = notice.Introduce;
                txtDescription.text = notice.Description;

                SetTexture(imgIcon);
                SetTexture(imgIcon2);

                // Only the effect whose name equals EffectName stays active. If none matches,
                // every effect is hidden.
                foreach (var item in Effs)
                {
                    item.SetActive(item.name == notice.EffectName);
                }
            }
        }

        /// <summary>
        /// For the ShowNPC special type, the image is enabled and the NPC picture loads
        /// asynchronously. After loading, the callback applies native size and then sets the x
        /// scale to SacleX while keeping y and z. A value of -1 mirrors the picture horizontally.
        /// </summary>
        void SetTexture(Image img)
        {
            if (notice.SpecialType == (int)EPopUpSpecialType.ShowNPC)
            {
                img.enabled = true;
                TextureUtil.SetImageWithPng(img.gameObject, notice.NPCImage, GameUIPath.CardHero, () =>
                {
                    img.SetNativeSize();
                    var scale = img.rectTransform.localScale;
                    img.rectTransform.localScale = new Vector3(notice.SacleX, scale.y, scale.z);
                });
            }
            else
            {
                // Every other special type hides the image.
                img.enabled = false;
            }
        }
    }
}
