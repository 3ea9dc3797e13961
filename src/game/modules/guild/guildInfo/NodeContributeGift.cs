/*
 * One contribute chest node. Setup stores the gift id and computes the contribution needed from
 * the guild's OldLevel. It then draws the chest as reached or grayed, and as locked or opened,
 * from the manager's per-gift flags. Clicking opens the contribute box panel with can-get and
 * has-got values computed at that moment. Update keeps the chest canvas's sorting order in step
 * with the guild scene's alert layer count.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common.ui.events;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class NodeContributeGift : MonoBehaviour
    {
        private int m_contributeNeed;
        [UIChildAttribute("eff_map_UIPanel_chests_normal_box")]
        private GameObject m_effect;
        private int m_giftId;
        /// <summary>
        /// Bound to the same image_lock child as m_canvasGift, one as Image and one as Canvas.
        /// </summary>
        [UIChildAttribute("image_lock")]
        private Image m_imgGift;
        [UIChildAttribute("image_has_open")]
        private GameObject m_imgGiftHasOpen;
        [UIChildAttribute("image_lock")]
        private Canvas m_canvasGift;
        [UIChildAttribute("text_contribute")]
        private Text m_textNeedContribute;
        /// <summary>
        /// Created lazily by Setup and owned by this node. OnDestroy destroys it because a Material
        /// made with new is not released with the GameObject.
        /// </summary>
        private Material m_grayMaterial;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(base.gameObject).onClick = new Action<GameObject>(this.OnGiftBtnClicked);
        }

        private void OnDestroy()
        {
            if (this.m_grayMaterial != null)
            {
                Destroy(this.m_grayMaterial);
                this.m_grayMaterial = null;
            }
        }

        private void OnGiftBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            // CanGet is recomputed from today's liveness at click time rather than taken from the
            // state Setup drew.
            ContributeBoxModel model = new ContributeBoxModel {
                GiftId = this.m_giftId,
                CanGet = GuildManager.Instance.GuildTodayTotalLiveness >= this.m_contributeNeed,
                HasGot = GuildManager.Instance.GuildContributeGiftType[this.m_giftId - 1]
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildContributeBox, model);
        }

        public void Setup(int giftId)
        {
            this.m_giftId = giftId;
            this.m_contributeNeed = GuildCommonUse.GetFinalContributeNeed(giftId, GuildManager.Instance.OldLevel);
            this.m_textNeedContribute.text = this.m_contributeNeed.ToString();
            // Flags are indexed by giftId - 1. An id past the end logs an error and leaves the
            // chest images untouched, though the needed-contribution text is already set.
            if ((giftId - 1) >= GuildManager.Instance.GuildContributeGiftType.Count)
            {
                GuildDebug.LogError("贡献礼包配置表错误，没有第" + giftId + "行");
            }
            else
            {
                // The chest counts as reached when today's total liveness is at least the need,
                // e.g. liveness 120 against a need of 100.
                if (GuildManager.Instance.GuildTodayTotalLiveness >= this.m_contributeNeed)
                {
                    this.m_imgGift.material = null;
                    this.m_effect.SetActive(true);
                }
                else
                {
                    // A locked chest reuses one gray material across refreshes.
                    if (this.m_grayMaterial == null)
                    {
                        this.m_grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
                        this.m_grayMaterial.SetFloat("_ShowGrayState", 1f);
                    }
                    this.m_imgGift.material = this.m_grayMaterial;
                    this.m_effect.SetActive(false);
                }
                // The lock image shows while the gift's flag is unset, and the opened image shows
                // once it is set.
                this.m_imgGift.gameObject.SetActive(!GuildManager.Instance.GuildContributeGiftType[giftId - 1]);
                this.m_imgGiftHasOpen.SetActive(GuildManager.Instance.GuildContributeGiftType[giftId - 1]);
            }
        }

        private void Update()
        {
            // Runs every frame but does nothing while the guild scene view is closed.
            if (ModuleVoAssemble.guildSceneView.State == ModuleState.CLOSED)
            {
                return;
            }
            if (DOAUIPanelManager.Instance.GetAlertLayer(ModuleVoAssemble.guildSceneView) > 1)
            {
                this.m_canvasGift.sortingOrder = 0;
            }
            else
            {
                this.m_canvasGift.sortingOrder = 1;
            }
        }
    }
}
