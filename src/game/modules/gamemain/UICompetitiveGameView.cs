/*
 * Shows the competitive menu with arena, combat and tournament cards. Awake binds the
 * UIChildAttribute fields, wires the three card clicks and subscribes to the arena red-dot event.
 * Every Open then calls InitView, which refreshes the three red dots and asks UserManager for each
 * card's lock state. GetLockInfo fills a text tip shown on the card and a click tip kept for
 * later; when a card's click tip is not empty, clicking shows that tip in an alert instead of
 * opening the feature. The tournament card is always drawn with the gray mask, and its click does
 * nothing.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using game.modules.battle;
using game.modules.battle.tournament;
using game.modules.battle.tournament.view;
using game.modules.ladder;
using utils;

namespace game.modules.gamemain
{
    public class UICompetitiveGameView : ViewBase
    {
        [UIChildAttribute("Image_arena")]
        private GameObject m_ArenaCardObj;
        [UIChildAttribute("Image_combat")]
        private GameObject m_CombatCardObj;
        [UIChildAttribute("Image_tournament")]
        private GameObject Image_tournament;
        [UIChildAttribute("Panel_arena_lock")]
        private GameObject m_ArenaLockPanel;
        [UIChildAttribute("Panel_combat_lock")]
        private GameObject m_CombatLockPanel;
        [UIChildAttribute("Panel_tournament_lock")]
        private GameObject Panel_tournament_lock;
        [UIChildAttribute("Text_arena_lock")]
        private Text m_ArenaLockText;
        [UIChildAttribute("Text_combat_lock")]
        private Text m_CombatLockText;
        [UIChildAttribute("Text_tournament_lock")]
        private Text Text_tournament_lock;
        [UIChildAttribute("Text_tournament")]
        private Text Text_tournament;
        [UIChildAttribute("Image_tournament_zsr")]
        private GameObject Image_tournament_zsr;
        [UIChildAttribute("Image_tournament_bsr")]
        private GameObject Image_tournament_bsr;
        [UIChildAttribute("Panel_arena")]
        private GameObject m_ArenaRoot;
        [UIChildAttribute("Panel_combat")]
        private GameObject m_CombatRoot;
        [UIChildAttribute("Panel_tournament")]
        private GameObject Panel_tournament;

        /// <summary>
        /// These are filled by GetLockInfo in InitView; before the first Open they are null, which
        /// the click handlers treat as no tip.
        /// </summary>
        private string m_ArenaTextTips;
        private string m_ArenaClickTips;

        private string m_CombatTextTips;
        private string m_CombatClickTips;

        private string m_TournamentTextTips;
        private string m_TournamentClickTips;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_ArenaCardObj).onClick = OnArenaCardClicked;
            UIEventListener.Get(m_CombatCardObj).onClick = OnCombatCardClicked;
            UIEventListener.Get(Image_tournament).onClick = OnTournamentCardClicked;
            // Each card gets its gray mask material once here; InitView later switches the mask on
            // or off per card with SetGaryMask.
            UiUtils.SetGaryMaskMaterial(m_ArenaCardObj, false);
            UiUtils.SetGaryMaskMaterial(m_CombatCardObj, false);
            UiUtils.SetGaryMaskMaterial(Image_tournament, false);
            // Arena data changes refresh only the arena dot; the combat and tournament dots change
            // only when the view reopens.
            EventBus.Instance.Add(ArenaEvent.UpdateCompetitiveArenaRedDot, UpateArenaRedDot);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            InitView();
        }

        /// <summary>
        /// Runs the same arena red-dot call as InitView, triggered by
        /// ArenaEvent.UpdateCompetitiveArenaRedDot.
        /// </summary>
        private void UpateArenaRedDot(SimpleEvent se)
        {
            RedDotCreater.Instance.SetRedDotState(ArenaDataManager.Instance.ShowMainViewRedDot,
                m_ArenaRoot, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void InitView()
        {
            RedDotCreater.Instance.SetRedDotState(ArenaDataManager.Instance.ShowMainViewRedDot,
                m_ArenaRoot, RedPosition.Top_Right, RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(LadderManager.Instance.ShowRedPoint(),
                m_CombatRoot, RedPosition.Top_Right, RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(TournamentManager.Instance.GetAllIntegralRed(),
                Panel_tournament, RedPosition.Top_Right, RedDotType.NormalRed);

            // A true result means the feature is open: no gray mask and the lock panel hidden.
            // False grays the card and shows the lock panel.
            if (UserManager.Instance.GetLockInfo(EFuncUnlockType.JArenaMain, out m_ArenaTextTips, out m_ArenaClickTips))
            {
                UiUtils.SetGaryMask(m_ArenaCardObj, (int)Mask_Type.Mask_No);
                m_ArenaLockPanel.SetActive(false);
            }
            else
            {
                UiUtils.SetGaryMask(m_ArenaCardObj, (int)Mask_Type.Mask_Yes);
                m_ArenaLockPanel.SetActive(true);
            }

            // The lock text is written in both branches, so an open feature still shows whatever
            // text tip GetLockInfo returned for it.
            m_ArenaLockText.text = m_ArenaTextTips;

            if (UserManager.Instance.GetLockInfo(EFuncUnlockType.FuncDWAChampionship, out m_CombatTextTips, out m_CombatClickTips))
            {
                UiUtils.SetGaryMask(m_CombatCardObj, (int)Mask_Type.Mask_No);
                m_CombatLockPanel.SetActive(false);
            }
            else
            {
                UiUtils.SetGaryMask(m_CombatCardObj, (int)Mask_Type.Mask_Yes);
                m_CombatLockPanel.SetActive(true);
            }

            m_CombatLockText.text = m_CombatTextTips;

            // The tournament is not checked against any unlock type; it is grayed on every open,
            // and both of its extra images are hidden.
            UiUtils.SetGaryMask(Image_tournament, (int)Mask_Type.Mask_Yes);

            Image_tournament_zsr.SetActive(false);
            Image_tournament_bsr.SetActive(false);
        }

        private void OnArenaCardClicked(GameObject obj)
        {
            // A non-empty click tip shows the alert and returns, so neither the button sound nor
            // navigation happens.
            if (!string.IsNullOrEmpty(m_ArenaClickTips))
            {
                AlertPup.Instance().Alert(m_ArenaClickTips);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Arena opens through WrapViewManager by unlock type, while combat opens the
            // ladderMain panel directly.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JArenaMain);
        }

        private void OnTournamentCardClicked(GameObject obj)
        {
        }

        private void OnCombatCardClicked(GameObject obj)
        {
            if (!string.IsNullOrEmpty(m_CombatClickTips))
            {
                AlertPup.Instance().Alert(m_CombatClickTips);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderMain, null);
        }
    }
}
