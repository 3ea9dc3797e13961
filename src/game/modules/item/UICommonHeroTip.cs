/*
 * Defines the data for a hero tip and the script that fills it with the hero's portrait, name,
 * aptitude badge, location text, fragment progress and three skill icons, then places it beside a
 * target transform. InitData runs InitView as a coroutine, and the tip stays transparent until
 * SetPos runs at the end of the frame. SetPos converts the target's position and picks a side in
 * the same order as the gene tip, with a 20 unit margin and literal 640 and 360 bounds in its
 * first checks.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.publicTools;
using game.modules.fashion;
using lib.fit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.item
{
    /// <summary>
    /// Carries the hero, fashion and star level to show, plus the canvas and the transform that the
    /// tip is positioned against.
    /// </summary>
    public class UICommonHeroTipModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        public int heroid;
        public int fashionid;
        public int heroStar;
        public Canvas HeroRootCanvas;
        public Transform HeroTransform;
    }

    public class UICommonHeroScript : MonoBehaviour
    {
        [UIChild("Text_name")]
        private Text Text_name;

        [UIChild("Text_yy_num")]
        private Text Text_yy_num;

        [UIChild("Image_zz")]
        private GameObject Image_zz;

        [UIChild("Text_dw_num")]
        private Text Text_dw_num;

        [UIList("Panel_skill", 1, 3)]
        List<GameObject> Panel_skill;

        private CanvasGroup _cg;

        [UIChild("Panel_hero")]
        UIHeroHead m_heroHead;

        void Awake()
        {
            this.InitAllChildren();
            _cg = this.transform.GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// setNativeSize is passed on to the hero head's SetData.
        /// </summary>
        public void InitData(UICommonHeroTipModel data, bool setNativeSize = false)
        {
            StartCoroutineManager.Start(InitView(data, setNativeSize));
        }

        private void SetPos(UICommonHeroTipModel data)
        {
            //坐标转换
            Canvas canvas = data.HeroRootCanvas;
            // Converts the world position to screen space through the canvas camera, then to a
            // point local to the canvas rect.
            Vector3 worldpos = canvas.worldCamera.WorldToScreenPoint(data.HeroTransform.position);
            Vector2 pos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), worldpos, canvas.worldCamera, out pos))
            {
                RectTransform trHero = data.HeroTransform as RectTransform;
                RectTransform trTip = (this.transform as RectTransform);

                // Offsets the point by the pivot difference, scaled by the hero transform's size,
                // as in the gene tip.
                pos.x = pos.x + trHero.rect.width * (trTip.pivot.x - trHero.pivot.x);
                pos.y = pos.y + trHero.rect.height * (trTip.pivot.y - trHero.pivot.y);

                // The margin here is 20 units. The above, left and right checks use literal 360
                // and 640 bounds, while the bottom check inside the side branches uses
                // ScreenFit.DevelopHeigh.
                float height = trHero.rect.height/2 + trTip.rect.height+20f;
                float width = trHero.rect.width/2 + trTip.rect.width+20f;

                //上
                if (360 - pos.y > height && 640 + pos.x > trTip.rect.width / 2 && 640 - pos.x > trTip.rect.width / 2)
                {
                    pos.y += (trHero.rect.height + trTip.rect.height) / 2;
                }

                else if (640 + pos.x > width)
                {
                    // On the left or right side, the tip moves out by half the two widths and down
                    // by half their height difference, and moves up by its own height if it would
                    // pass the bottom edge.
                    pos.x = pos.x - (trHero.rect.width + trTip.rect.width) / 2;
                    pos.y = pos.y - (Mathf.Abs(trHero.rect.height - trTip.rect.height) / 2);

                    if (ScreenFit.DevelopHeigh / 2 + pos.y + trHero.rect.height / 2 < trTip.rect.height)
                    {
                        pos.y += trTip.rect.height;
                    }
                }

                else if (640 - pos.x > width)
                { 
                    pos.x = pos.x + (trHero.rect.width + trTip.rect.width) / 2;
                    pos.y = pos.y - (Mathf.Abs(trHero.rect.height - trTip.rect.height) / 2);

                    if (ScreenFit.DevelopHeigh / 2 + pos.y + trHero.rect.height / 2 < trTip.rect.height)
                    {
                        pos.y += trTip.rect.height;
                    }
                }
                else
                {
                    pos.y -= (trHero.rect.height + trTip.rect.height) / 2;
                }
                Vector3 pos3 = new Vector3(pos.x, pos.y, -1000f);
                RectTransform tip = this.transform as RectTransform;
                tip.anchoredPosition3D = pos3;
                _cg.alpha = 1;
            }
        }

        private IEnumerator InitView(UICommonHeroTipModel data, bool setNativeSize = false)
        {
            this._cg.alpha = 0;
            HeroObj heroObj = StaticData.GetData<HeroObj>(data.heroid);
            // The portrait comes from fashionid, while the name, badge and skills come from
            // heroid, so both ids must be set.
            FashionData fashion = new FashionData(data.fashionid);
            m_heroHead.SetIsNormalUse(false);
            m_heroHead.SetData(fashion, data.heroStar, -1, setNativeSize);
            Text_name.text = TextCsv.Load(heroObj.name);

            // The badge path comes from the tens of aptitude_color (140 gives 14), and the image
            // is resized to its native size once it has loaded.
            TextureUtil.SetImageWithPng(Image_zz, game.modules.equip.EquipCommonUse.GetAptitudeImgPath(heroObj.aptitude_color / 10), game.modules.GameUIPath.Common, () =>
           {
               Image_zz.GetComponent<Image>().SetNativeSize();
           });
            Text_dw_num.text = TextCsv.Load(heroObj.fight_boss_local);
            // Fragment progress is shown as owned/required, such as 12/50, with the owned count
            // taken from the bag entry for the hero's fragment_id.
            Text_yy_num.text = jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(heroObj.fragment_id).num + "/" + heroObj.fragment_compound;

            // Slots 0 and 1 show the small and big skill icons from SkillObj; slot 2 shows a
            // BuffObj icon taken from card_skill_observe.
            TextureUtil.SetImageWithPng(PublicTools.FindChild(Panel_skill[0], "Image_skill"), StaticData.GetData<SkillObj>(heroObj.skill_little).icon, GameUIPath.SkillBollIcon);
            TextureUtil.SetImageWithPng(PublicTools.FindChild(Panel_skill[1], "Image_skill"), StaticData.GetData<SkillObj>(heroObj.skill_big).icon, GameUIPath.SkillBollIcon);
            TextureUtil.SetImageWithPng(PublicTools.FindChild(Panel_skill[2], "Image_skill"), StaticData.GetData<BuffObj>(heroObj.card_skill_observe).buff_icon, GameUIPath.SkillBollIcon);

            // Positioning waits for the end of the frame so that the tip's size reflects the
            // content just filled in.
            yield return utils.Yielders.EndOfFrame;
            SetPos(data);
        }
    }
}
