/*
 * Drives the tournament battle HUD: six embattle hero heads, surrender and quick-chat buttons,
 * chat bubbles, an attacker marker, instruction hints and two countdowns. Awake spawns a head
 * prefab under each of six slots and wires pointer and click handlers. Pressing a free hero
 * forwards the drag to BattleManager's embattle controller, and Update ends the drag on mouse
 * release. StartOrStopEmbattle reorders TournamentManager.OwnerHeroDatas, fills the heads and runs
 * a countdown that triggers the robot's automatic embattle at zero. ShowBattleHint type 4 runs a
 * second countdown for the opponent, and Destroy unregisters both timers.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.common.timer;
using game.common.ui.events;
using game.modules.battle.Tournament;
using game.modules.battle.tournament.view;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class BattleTournamentPanelSubView : BattleSubViewBase
    {
        [UIChild("Tournament_combat")]
        private GameObject Tournament_combat;

        [UIChild("Panel_hero_embattle")]
        private GameObject Panel_hero_embattle;

        [UIChild("Image_attack_our_side")]
        private GameObject Image_attack_our_side;

        [UIChild("Image_attack_opposite_side")]
        private GameObject Image_attack_opposite_side;

        [UIChild("Panel_dialog_our")]
        private GameObject Panel_dialog_our;

        [UIChild("Text_dialog_our")]
        private Text Text_dialog_our;

        [UIChild("Panel_dialog_opposite")]
        private GameObject Panel_dialog_opposite;

        [UIChild("Text_dialog_opposite")]
        private Text Text_dialog_opposite;

        [UIChild("Button_surrender")]
        private GameObject Button_surrender;

        [UIChild("Button_speak")]
        private GameObject Button_speak;

        [UIChild("Panel_Button_speak")]
        private GameObject Panel_Button_speak;

        [UIChild("Button_speak_cc")]
        private GameObject Button_speak_cc;

        [UIChild("Button_speak_cz")]
        private GameObject Button_speak_cz;

        [UIChild("Button_speak_tx")]
        private GameObject Button_speak_tx;

        [UIChild("Image_embattle_frame")]
        private GameObject Image_embattle_frame;

        [UIChild("Text_countdown")]
        private Text Text_countdown;

        [UIChild("Button_confirm")]
        private GameObject Button_confirm;

        [UIChild("Panel_instruction")]
        private GameObject Panel_instruction;

        [UIChild("Text_instruction")]
        private Text Text_instruction;

        [UIChild("Text_opp_time")]
        private Text Text_opp_time;

        /// <summary>
        /// One head per slot: index i sits under Panel_Embattle_hero(i+1) and, after RefreshData,
        /// shows OwnerHeroDatas[i].
        /// </summary>
        private BattleHeadView[] RoleHeadList;

        private GameObject[] BattleHeroHeadList;

        /// <summary>
        /// True while the chat cooldown runs; TalkingHandler refuses to send during that time.
        /// </summary>
        private bool _notTalking;

        /// <summary>
        /// -1 marks that no embattle countdown is running; otherwise this holds the remaining
        /// ticks.
        /// </summary>
        private int _timeNum = -1;

        /// <summary>
        /// Remaining ticks of the opponent countdown started by ShowBattleHint type 4.
        /// </summary>
        private int _oppTimeNum;

        private void Awake()
        {
            this.InitAllChildren();
            this.RoleHeadList = new BattleHeadView[6];
            this.BattleHeroHeadList = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // Slot objects are named from 1, so index 0 finds Panel_Embattle_hero1.
                GameObject gameObject = PublicTools.FindChild(base.gameObject, "Panel_Embattle_hero" + (i + 1));
                this.BattleHeroHeadList[i] = gameObject;
                GameObject gameObject2 = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHreoPrefabNew.prefab", null, true);
                gameObject2.name = "Panel_Battle_hero_head_" + i;
                gameObject2.transform.SetParent(gameObject.transform, false);
                this.RoleHeadList[i] = gameObject2.AddComponent<BattleHeadView>();
                this.RoleHeadList[i].IsEmbattle = true;
                this.RoleHeadList[i].Listener = UIEventListener.Get(this.RoleHeadList[i].gameObject);
                // A C# for-loop variable is shared across iterations, so closures over i would all
                // see 6 when they run. The copy gives each head its own index.
                int tempIndex = i;
                this.RoleHeadList[i].Listener.onDown = delegate (GameObject a)
                {
                    this.RoleDownHandler(tempIndex);
                };
                this.RoleHeadList[i].Listener.onExit = delegate (GameObject a)
                {
                    this.RoleExitHandler(tempIndex);
                };
            }
            UIEventListener.Get(this.Panel_hero_embattle).onExit = new Action<GameObject>(this.ExitPanelHandler);
            UIEventListener.Get(this.Panel_hero_embattle).onEnter = new Action<GameObject>(this.EnterPanelHandler);
            UIEventListener.Get(this.Button_confirm).onClick = new Action<GameObject>(this.ConfirmHandler);
            UIEventListener.Get(this.Button_surrender).onClick = new Action<GameObject>(this.exitBattleHandler);
            UIEventListener.Get(this.Button_speak).onClick = new Action<GameObject>(this.ShowOrHideSpeekHandler);
            // The value sent becomes the dialog type that ShowTalking turns into a text key, so 16
            // loads "UI_room_16".
            UIEventListener.Get(this.Button_speak_cc).onClick = delegate (GameObject obj)
            {
                this.TalkingHandler(16);
            };
            UIEventListener.Get(this.Button_speak_cz).onClick = delegate (GameObject obj)
            {
                this.TalkingHandler(17);
            };
            UIEventListener.Get(this.Button_speak_tx).onClick = delegate (GameObject obj)
            {
                this.TalkingHandler(18);
            };
        }

        private void TalkingHandler(int value)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // During the cooldown only an alert is shown and nothing is sent.
            if (this._notTalking)
            {
                AlertPup.Instance().AlertOfTextID("UI_room_21", new object[0]);
            }
            else
            {
                this._notTalking = true;
                this.Panel_Button_speak.SetActive(false);
                TournamentManager.Instance.SendTalking(value);
                // The cooldown length comes from chat_cd. It is tagged "Battle_tag" like the other
                // delayed calls in this view.
                int delayId = SuperTween.Instance.DelayCall((float)StaticData.GetData<RoomCommonObj>(1).chat_cd, delegate
                {
                    this._notTalking = false;
                });
                SuperTween.Instance.SetTag(delayId, "Battle_tag");
            }
        }

        public void ShowTalking(RetRoomPlayerDialogBcast pd)
        {
            // Messages from the local character go to our bubble and all others to the opponent's.
            // Each bubble hides itself after 3 seconds.
            if (pd.userId == UserManager.Instance.UserInfo.charid)
            {
                this.Panel_dialog_our.SetActive(true);
                this.Text_dialog_our.text = TextCsv.Load("UI_room_" + pd.dialogType, new object[0]);
                int delayId = SuperTween.Instance.DelayCall(3f, delegate
                {
                    this.Panel_dialog_our.SetActive(false);
                });
                SuperTween.Instance.SetTag(delayId, "Battle_tag");
            }
            else
            {
                this.Panel_dialog_opposite.SetActive(true);
                this.Text_dialog_opposite.text = TextCsv.Load("UI_room_" + pd.dialogType, new object[0]);
                int delayId = SuperTween.Instance.DelayCall(3f, delegate
                {
                    this.Panel_dialog_opposite.SetActive(false);
                });
                SuperTween.Instance.SetTag(delayId, "Battle_tag");
            }
        }

        private void ShowOrHideSpeekHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.Panel_Button_speak.SetActive(!this.Panel_Button_speak.activeSelf);
        }

        private void GiveUpHandler()
        {
            // Stops both timers before reporting the result and ending the battle through the
            // process controller.
            this.Destroy();
            TournamentManager.Instance.SendBattleResult(1, 2);
            BattleManager.Instance.battleProcessController.GiveUp();
        }

        public override void Destroy()
        {
            // .NET delegates built from the same instance method and target compare equal, so this
            // fresh Action matches the one passed to Register.
            TimerManager.Instance.UnRegister(new Action(this.TimerHandler));
            TimerManager.Instance.UnRegister(new Action(this.OppTimeHandler));
            this.Text_opp_time.gameObject.SetActive(false);
        }

        private void exitBattleHandler(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Pauses the battle and hides touch effects before the dialog. continueBattle is
            // passed with the confirm button and again as the last callback; GiveUpHandler goes
            // with the cancel button.
            BattleManager.Instance.battleProcessController.PauseBattleProcess(true);
            TouchEffectController.Instance.HideTouchEffect();
            string cancelBtnTextId = "UI_button_common_2";
            string confirmBtnTextId = "UI_button_common_3";
            string content = TextCsv.Load("UI_room_25", new object[0]);
            CommonUITool.ShowCommonDialog("text_common_title", content, confirmBtnTextId, new Action(this.continueBattle), true, cancelBtnTextId, new Action(this.GiveUpHandler), new Action(this.continueBattle));
        }

        private void continueBattle()
        {
            // Undoes what exitBattleHandler did: unpauses, restores the battle's last scale and
            // shows touch effects again.
            BattleManager.Instance.battleProcessController.PauseBattleProcess(false);
            BattleManager.Instance.SetBattleLastScale();
            TouchEffectController.Instance.ShowTouchEffect();
        }

        private void ConfirmHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Confirming is allowed once the battle has started or the owner's placement limit is
            // reached; otherwise an alert is shown.
            if (TournamentManager.Instance.IsStartBattle || TournamentManager.Instance.OwnerProcessMax())
            {
                TournamentManager.Instance.OwnerEmbattleConfrim();
                BattleManager.Instance.battleEmbattleController.StartOrStopEmbattle(false);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_24", new object[0]));
            }
        }

        private void Update()
        {
            // Any left-button release, even outside the heads, ends a drag in progress.
            if (BattleManager.Instance.battleEmbattleController != null && Input.GetMouseButtonUp(0))
            {
                BattleManager.Instance.battleEmbattleController.StopDrag();
            }
        }

        public void RefreshTournamentHead(int index)
        {
            this.RoleHeadList[index].Refresh();
        }

        private void EnterPanelHandler(GameObject obj)
        {
            // Enter and exit keep the embattle controller's flag in step with whether the pointer
            // is over the embattle panel.
            BattleManager.Instance.battleEmbattleController.IsEnterPanel = true;
        }

        private void ExitPanelHandler(GameObject obj)
        {
            BattleManager.Instance.battleEmbattleController.IsEnterPanel = false;
        }

        private void RoleDownHandler(int index)
        {
            MatchHeroData ownerHeroDataByIndex = TournamentManager.Instance.GetOwnerHeroDataByIndex(index);
            // Only a hero that is not attacking, not placed and not dead can be picked up. Even
            // then, reaching the placement limit shows an alert instead.
            if (!ownerHeroDataByIndex.IsAttack && !ownerHeroDataByIndex.IsProcess && !ownerHeroDataByIndex.IsDead)
            {
                if (TournamentManager.Instance.OwnerProcessMax())
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_25", new object[0]));
                }
                else
                {
                    BattleManager.Instance.battleEmbattleController.DownHandler(index);
                }
            }
        }

        private void RoleExitHandler(int index)
        {
            BattleManager.Instance.battleEmbattleController.ExitHandler(index);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._notTalking = false;
            this.Tournament_combat.SetActive(BattleManager.Instance.BattleType == EBattleType.PVT);
        }

        public void RefreshData()
        {
            // Moves placed or dead heroes to the front. Inserting each at 0 reverses their order:
            // [A,B,C,D,E,F] with B and D placed becomes [D,B,A,C,E,F].
            List<MatchHeroData> placedOrDeadHeroes = new List<MatchHeroData>();
            foreach (MatchHeroData heroData in TournamentManager.Instance.OwnerHeroDatas)
            {
                if (heroData.IsProcess || heroData.IsDead)
                {
                    placedOrDeadHeroes.Add(heroData);
                }
            }
            foreach (MatchHeroData heroData in placedOrDeadHeroes)
            {
                TournamentManager.Instance.OwnerHeroDatas.Remove(heroData);
            }
            foreach (MatchHeroData heroData in placedOrDeadHeroes)
            {
                TournamentManager.Instance.OwnerHeroDatas.Insert(0, heroData);
            }
            // Reads indexes 0 to 5, so OwnerHeroDatas must hold at least six entries.
            for (int i = 0; i < 6; i++)
            {
                this.RoleHeadList[i].SetData(TournamentManager.Instance.OwnerHeroDatas[i]);
            }
        }

        public void StartOrStopEmbattle(bool value)
        {
            if (value)
            {
                this.RefreshData();
                // The countdown starts at max_embattle_tm, and TimerHandler lowers it by one on
                // each tick.
                this._timeNum = StaticData.GetData<RoomCommonObj>(1).max_embattle_tm;
                this.Text_countdown.text = this._timeNum.ToString();
                TimerManager.Instance.Register(new Action(this.TimerHandler), 1, true);
            }
            else
            {
                // Resets the sentinel so a stopped countdown reads as not running.
                this._timeNum = -1;
                TimerManager.Instance.UnRegister(new Action(this.TimerHandler));
            }
            this.Image_embattle_frame.SetActive(value);
        }

        public void ShowBattleHint(int type)
        {
            // A type of 0 or below hides the panel. Types outside 1 to 5 keep whatever text was
            // set before.
            this.Panel_instruction.SetActive(type > 0);
            switch (type)
            {
                case 1:
                    this.Text_instruction.text = TextCsv.Load("UI_room_32", new object[0]);
                    break;
                case 2:
                    this.Text_instruction.text = TextCsv.Load("UI_room_33", new object[0]);
                    break;
                case 3:
                    this.Text_instruction.text = TextCsv.Load("UI_room_34", new object[0]);
                    break;
                case 4:
                    this.Text_instruction.text = TextCsv.Load("UI_room_30", new object[0]);
                    break;
                case 5:
                    this.Text_instruction.text = TextCsv.Load("UI_room_31", new object[0]);
                    break;
            }
            // Type 4 starts the opponent countdown from the same maximum; any other type stops and
            // hides it.
            if (type == 4)
            {
                this._oppTimeNum = StaticData.GetData<RoomCommonObj>(1).max_embattle_tm;
                this.Text_opp_time.text = this._oppTimeNum.ToString();
                this.Text_opp_time.gameObject.SetActive(true);
                TimerManager.Instance.Register(new Action(this.OppTimeHandler), 1, true);
            }
            else
            {
                TimerManager.Instance.UnRegister(new Action(this.OppTimeHandler));
                this.Text_opp_time.gameObject.SetActive(false);
            }
        }

        private void OppTimeHandler()
        {
            // Example: with a maximum of 30, the first tick shows 29. After 30 ticks it reaches 0,
            // unregisters itself and hides the text.
            this._oppTimeNum--;
            this.Text_opp_time.text = this._oppTimeNum.ToString();
            if (this._oppTimeNum == 0)
            {
                TimerManager.Instance.UnRegister(new Action(this.OppTimeHandler));
                this.Text_opp_time.gameObject.SetActive(false);
            }
        }

        public void ShowAttacker(bool isOwner)
        {
            this.Image_attack_our_side.SetActive(isOwner);
            this.Image_attack_opposite_side.SetActive(!isOwner);
        }

        private void TimerHandler()
        {
            this._timeNum--;
            this.Text_countdown.text = this._timeNum.ToString();
            // At zero the sentinel is restored and the timer removed before the robot places
            // heroes automatically, so the tick cannot fire again.
            if (this._timeNum == 0)
            {
                this._timeNum = -1;
                TimerManager.Instance.UnRegister(new Action(this.TimerHandler));
                BattleTournamentRobotController.AutoOwnerEmbattle();
            }
        }

        public override void ClearUI()
        {
            // Only visuals are reset here; the countdown timers are left to Destroy and the
            // methods that start them.
            base.ClearUI();
            this.Image_attack_our_side.SetActive(false);
            this.Image_attack_opposite_side.SetActive(false);
            this.Panel_dialog_our.SetActive(false);
            this.Panel_dialog_opposite.SetActive(false);
            this.Panel_Button_speak.SetActive(false);
            this.Image_embattle_frame.SetActive(false);
            this.Panel_instruction.SetActive(false);
            this.Text_opp_time.gameObject.SetActive(false);
        }
    }
}
