/*
 * Drives the widget shown during the normal, elite and commander phases of a guild battle. SetData
 * stores the phase, clears the scrolling reports and calls Refresh. Refresh shows that phase's
 * text panel, writes its time window from config row 1, and plays the phase's prompt effect unless
 * GuildManager's played flag is already set. From the normal phase on, Update raises
 * ReqGuildBattleReport about every ten seconds and feeds each reply into WidgetMoveReport. Awake
 * must bind children and load the config before Refresh runs.
 */
using System;
using DG.Tweening;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Assets.Scripts.utils;

namespace game.modules.guild.guildbattle
{
    public class WidgetGuildBattleFight : MonoBehaviour
    {
        /// <summary>
        /// Phase last passed to SetData; both Update and Refresh read it.
        /// </summary>
        private EGuildBattleType m_guildType;
        [UIChild("Text_broadcast")]
        private Text m_textNotice;
        [UIChild("Panel_xfz")]
        private GameObject m_objNormalBattleText;
        [UIChild("Panel_mjz")]
        private GameObject m_objEliteBattleText;
        [UIChild("Panel_tsz")]
        private GameObject m_objCommanderBattleText;
        [UIChild("Text_tips_down")]
        private Text m_textTips;
        [UIChild("Image_broadcast")]
        private WidgetMoveReport m_moveReprot;
        /// <summary>
        /// Battle config row 1, loaded in Awake. The first two elements of each time array fill the
        /// two placeholders of the tip text.
        /// </summary>
        private SocietyBattleCurrencyObj config;
        /// <summary>
        /// Effect instances loaded by PlayEffect. Refresh destroys any of them that are still alive
        /// before it picks the new phase.
        /// </summary>
        private GameObject m_objNormalBattleEffect;
        private GameObject m_objEliteBattleEffect;
        private GameObject m_objCommanderBattleEffect;

        /// <summary>
        /// The subscriber performs the actual request and receives a callback to call with the
        /// reply, which Update routes to AddReports.
        /// </summary>
        public event Action<Action<RetConsortiaBattleReportList>> ReqGuildBattleReport;

        /// <summary>
        /// Write-only. Showing the widget also refreshes it; hiding it does nothing else.
        /// </summary>
        public bool Active
        {
            set
            {
                this.gameObject.SetActive(value);
                if (value)
                    this.Refresh();
            }
        }

        public void SetData(EGuildBattleType type)
        {
            this.m_guildType = type;
            // Clears the queued report lines and text before the new phase is shown.
            this.m_moveReprot.ReportReset();
            this.Refresh();
        }

        public void ReportStatusChange()
        {
            // Passes through to WidgetMoveReport, which also clears its playing flag and rewinds
            // its index.
            this.m_moveReprot.ReportStatusChange();
        }

        private void Awake()
        {
            this.InitAllChildren();
            this.config = StaticData.GetData<SocietyBattleCurrencyObj>(1);
        }

        private void Start()
        {
            // Start runs after Awake, so the widget stays hidden until a caller sets Active to
            // true.
            this.Active = false;
        }

        /// <summary>
        /// Starts at 10, so in a battle phase the first Update adds one frame's delta, passes the
        /// check and requests reports at once. After each request the timer drops to 0.
        /// </summary>
        private float currentTime = 10f;
        private void Update()
        {
            // Before the normal phase, no reports are requested and the timer does not advance.
            if (m_guildType < EGuildBattleType.NormalBattle)
                return;

            currentTime += Time.deltaTime;
            if (currentTime > 10f)
            {
                // With no subscriber the timer is not reset, so the check passes again on every
                // frame until someone subscribes.
                if (this.ReqGuildBattleReport == null)
                    return;

                this.ReqGuildBattleReport((retCallback) =>
                {
                    this.m_moveReprot.AddReports(retCallback);
                });

                currentTime = 0;
            }
        }

        private void Refresh()
        {
            this.m_objNormalBattleText.SetActive(this.m_guildType == EGuildBattleType.NormalBattle);
            this.m_objEliteBattleText.SetActive(this.m_guildType == EGuildBattleType.EliteBattle);
            this.m_objCommanderBattleText.SetActive(this.m_guildType == EGuildBattleType.CommanderBattle);
            // All three effects are destroyed on every refresh, whether or not the phase changed.
            if (this.m_objNormalBattleEffect != null)
            {
                Destroy(m_objNormalBattleEffect);
                m_objNormalBattleEffect = null;
            }
            if (this.m_objEliteBattleEffect != null)
            {
                Destroy(this.m_objEliteBattleEffect);
                this.m_objEliteBattleEffect = null;
            }
            if (this.m_objCommanderBattleEffect != null)
            {
                Destroy(this.m_objCommanderBattleEffect);
                this.m_objCommanderBattleEffect = null;
            }
            // Any phase other than these three leaves the tip text as it was and plays no effect.
            switch (this.m_guildType)
            {
                case EGuildBattleType.NormalBattle:
                    this.m_textTips.text = string.Format(GuildTextConst.BattleText8, this.config.pioneer_time[0], this.config.pioneer_time[1]);
                    // The played flag lives on GuildManager rather than on this widget, so the
                    // effect plays only while that flag is still false.
                    if (GuildManager.Instance.HasPlayNormalBattleEffect == false)
                        this.PlayEffect(EBattleEffectType.NormalBattleEffect);
                    break;
                case EGuildBattleType.EliteBattle:
                    this.m_textTips.text = string.Format(GuildTextConst.BattleText9, this.config.reggie_time[0], this.config.reggie_time[1]);
                    if (GuildManager.Instance.HasPlayEliteBattleEffect == false)
                        this.PlayEffect(EBattleEffectType.EliteBattleEffect);
                    break;
                case EGuildBattleType.CommanderBattle:
                    this.m_textTips.text = string.Format(GuildTextConst.BattleText10, this.config.command_time[0], this.config.command_time[1]);
                    if (GuildManager.Instance.HasPlayCommanderBattleEffect == false)
                        this.PlayEffect(EBattleEffectType.CommanderBattleEffect);
                    break;
            }
        }

        /// <summary>
        /// Sets the phase's played flag before loading, so a second Refresh during the load does
        /// not start another copy. The prefab path ends in the enum value; for example,
        /// EliteBattleEffect (2) loads eff_guildbattle_prompt02.prefab.
        /// </summary>
        private void PlayEffect(EBattleEffectType type)
        {
            GameObject currentObj = null;
            switch (type)
            {
                case EBattleEffectType.NormalBattleEffect:
                    GuildManager.Instance.HasPlayNormalBattleEffect = true;
                    currentObj = this.m_objNormalBattleEffect;
                    break;
                case EBattleEffectType.EliteBattleEffect:
                    GuildManager.Instance.HasPlayEliteBattleEffect = true;
                    currentObj = this.m_objEliteBattleEffect;
                    break;
                case EBattleEffectType.CommanderBattleEffect:
                    GuildManager.Instance.HasPlayCommanderBattleEffect = true;
                    currentObj = this.m_objCommanderBattleEffect;
                    break;
            }
            // The load is asynchronous. Its callback parents the object under this widget at the
            // local origin with unit scale.
            Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject(string.Concat("Assets/Prefabs/Effect/ui/eff_guildbattle_prompt0", (int)type, ".prefab"), (obj) =>
            {
                // The matching effect field holds the loaded object so Refresh can destroy it.
                // The object destroys itself when it raises "effect_stop".
                currentObj = obj;
                switch (type)
                {
                    case EBattleEffectType.NormalBattleEffect: this.m_objNormalBattleEffect = obj; break;
                    case EBattleEffectType.EliteBattleEffect: this.m_objEliteBattleEffect = obj; break;
                    case EBattleEffectType.CommanderBattleEffect: this.m_objCommanderBattleEffect = obj; break;
                }
                obj.transform.SetParent(this.transform);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                Assets.Scripts.lib.superFunction.SuperFunction.Instance.AddEventListener(currentObj, "effect_stop", (evt) =>
                {
                    Assets.Scripts.lib.superFunction.SuperFunction.Instance.RemoveEventListener(currentObj, "effect_stop");
                    Destroy(currentObj);
                    currentObj = null;
                });
            }, true);
        }

        /// <summary>
        /// Each value is the digit used in the prefab name built by PlayEffect, so the values must
        /// stay 1 to 3.
        /// </summary>
        private enum EBattleEffectType
        {
            NormalBattleEffect = 1,
            EliteBattleEffect = 2,
            CommanderBattleEffect = 3
        }
    }
}
