/*
 * Encounter popup for the beach festival battle event, offering either a coin payment or a fight.
 * Awake fills the title, description and background from seashore event row 7. Open shows the coin
 * amount from BeachFestivalBattleViewModel and wires both buttons. Paying sends a battle request
 * and, on success, broadcasts the coin amount and returns. Fighting copies the player's PVE lineup
 * into mineInfo, then FightAction scales the level's monsters to that lineup's attack and HP and
 * opens the loading panel that starts the battle.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachfestival.model;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.modules.operateactivity.oabeachestival;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using game.common.info.data;
using game.modules.loading;
using game.modules.fashion;
using UnityEngine;
using game.CsvObj;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalBattleView : ViewBase
    {
        [UIChild("Text_title_name")]
        UI.Text _titleText;
        [UIChild("Image_bg")]
        GameObject _bgImage;
        [UIChild("Text_nr_wenzi")]
        UI.Text _desText;


        [UIChild("Text_nr")]
        UI.Text _coinText;
        [UIChild("Btn_pcmz")]
        GameObject _pcmzButton;
        [UIChild("Button_jxyd")]
        GameObject _jxydButton;

        /// <summary>
        /// Set in Open. Its CycleNum selects the difficulty row and the battle level, and its
        /// CoinNum is the payment shown.
        /// </summary>
        private BeachFestivalBattleViewModel viewModel;
        private int[] _embattleHeroIdList = new int[6];

        /// <summary>
        /// Six lineup slots per side, with mineInfo indexed by formation slot minus one. The arrays
        /// themselves, not copies, are handed to the loading model.
        /// </summary>
        private BaseRoleData[] mineInfo = new BaseRoleData[6];
        private BaseRoleData[] enemyInfo = new BaseRoleData[6];

        public BeachFestivalBattleView()
        {
     
        }
        void Awake()
        {
            this.InitAllChildren();

            ActivitySeashoreEventObj eventObj = StaticData.GetData<ActivitySeashoreEventObj>(7);

            // Event text is split at the full-width colon: the part before it is the title and the
            // part after it is the description.
            _desText.text = TextCsv.Load(eventObj.event_text).Split('：')[1];
            _titleText.text = TextCsv.Load(eventObj.event_text).Split('：')[0];

            TextureUtil.SetImageWithJpg(_bgImage, eventObj.event_pic, GameUIPath.LoadBg);
        }
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            SoundPlay.Instance.PlayAvgVoice(100409, AvgVoiceType.RoleVoice);
            viewModel = model as BeachFestivalBattleViewModel;
            // CoinNum is negated for display; e.g. a CoinNum of -200 shows as 200.
            _coinText.text = (viewModel.CoinNum * -1).ToString();

            UIEventListener.Get(_pcmzButton).onClick = onPocaiButtonClick;
            UIEventListener.Get(_jxydButton).onClick = onBattleBtnClick;
        }

        void onPocaiButtonClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Requests with argument 0. The reply arrives as a message that is decoded as
            // RetBeachLifeAward before its code is checked.
            BeachFestivalManager.Instance.ReqBattle(0, (msg) =>
            {
                RetBeachLifeAward retModel = ProtobufHelper.DeSerialize<RetBeachLifeAward>(msg);
                if (retModel.ret_code == (int)ErrorCode.OK)
                {
                    // On success the positive coin amount goes out with BEACH_BATTLE_POCAIMIANZAI
                    // and the popup returns. Any other code only logs a warning and leaves the
                    // popup open.
                    SimpleEvent se = new SimpleEvent(BeachFestivalConst.BEACH_BATTLE_POCAIMIANZAI);
                    se.data = new object[] { viewModel.CoinNum * -1 };
                    EventBus.Instance.Dispatch(se);

                    Back();
                }
                else if (retModel.ret_code == (int)ErrorCode.Operate_Error_Code1)
                {
                    SuperDebug.LogWarning("ret_code：" + retModel.ret_code);
                }
                else
                {
                    SuperDebug.LogWarning("ret_code：" + retModel.ret_code);
                }
            });
        }

        void onBattleBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Slots are cleared first so heroes from an earlier fight do not remain in slots that
            // are now empty in the lineup.
            for (int i = 0; i < mineInfo.Length; i++)
            {
                mineInfo[i] = null;
            }

            Dictionary<int, int> pveEmbattleDataDic = EmbattleDataManager.Instance.PveEmbattleDataDic;
            // Each dictionary key is a formation slot starting at 1, and each value is a hero id;
            // e.g. key 3 with hero 1001 puts that hero's data in mineInfo[2].
            foreach (var item in pveEmbattleDataDic)
            {
                int key = item.Key;
                int heroData = EmbattleDataManager.Instance.PveEmbattleDataDic[key];
                HeroData myData = HeroDataManager.Instance.HeroDataDic[heroData];
                mineInfo[key - 1] = myData;
            }

            FightAction();
        }

        /// <summary>
        /// Variant that takes the lineup from fashion data instead: slot i gets the hero named by
        /// fashionDatas[i].HeroId, or null. The monsters are then built and the battle opened in
        /// the same way as in the parameterless FightAction.
        /// </summary>
        private void FightAction(FashionData[] fashionDatas)
        {
            double allAttack = 0;
            double allHP = 0;
            double[] bossDamageOrHP = new double[3];

            for (int i = 0; i < fashionDatas.Length; i++)
            {
                if (fashionDatas[i] != null)
                    mineInfo[i] = HeroDataManager.Instance.HeroDataDic[fashionDatas[i].HeroId];
                else
                    mineInfo[i] = null;
            }

            List<HeroData> embattleDataList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
            if (viewModel.CycleNum <= 3)
            {
                embattleDataList.Sort((x, y) => { return y.GetStaticAttribute(AttributeType.hp).CompareTo(x.GetStaticAttribute(AttributeType.hp)); });
                for (int i = 0; i < embattleDataList.Count; i++)
                {
                    allHP = i > 2 ? allHP : allHP + embattleDataList[i].GetStaticAttribute(AttributeType.hp);
                    allAttack += embattleDataList[i].GetStaticAttribute(AttributeType.attack);
                }

                bossDamageOrHP = new double[] { allHP / 3 / double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).atk_ratiio), 0, allAttack / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).hp_ratio) };
            }
            else
            {
                for (int i = 0; i < embattleDataList.Count; i++)
                {
                    allAttack += embattleDataList[i].GetStaticAttribute(AttributeType.attack);
                    allHP += embattleDataList[i].GetStaticAttribute(AttributeType.hp);
                }
                bossDamageOrHP = new double[] { allHP / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).atk_ratiio), 0, allAttack / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).hp_ratio) };
            }


            int[] monsters = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<ActivitySeashoreEventObj>(7).event_battle_level[viewModel.CycleNum - 1]).level_monster_station1;
            for (int i = 0; i < monsters.Length; i++)
            {
                enemyInfo[i] = new TowerMonsterData(monsters[i], bossDamageOrHP[0], bossDamageOrHP[1], bossDamageOrHP[2]);
            }

            BattleLoadingViewModel battleLoadingViewModel = new BattleLoadingViewModel();
            battleLoadingViewModel.type = 2;
            battleLoadingViewModel.mineData = mineInfo;
            battleLoadingViewModel.monsterData = enemyInfo;
            battleLoadingViewModel.levelObj = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<ActivitySeashoreEventObj>(7).event_battle_level[viewModel.CycleNum - 1]);

            battleLoadingViewModel.BattleType = BattleType.BeachFestival;
            battleLoadingViewModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Beach;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, battleLoadingViewModel, false);
        }

        /// <summary>
        /// Monster stats are derived from the current PVE lineup rather than fixed values, so the
        /// fight scales with the player's heroes. Each TowerMonsterData receives the first value of
        /// bossDamageOrHP, a zero, and the third value; the ratios are stored as text and parsed.
        /// </summary>
        private void FightAction()
        {
            double allAttack = 0;
            double allHP = 0;
            double[] bossDamageOrHP = new double[3];

            List<HeroData> embattleDataList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
            // Cycles 1 to 3 use the three highest-HP heroes: the list is sorted by HP descending
            // and HP is summed only for indexes 0 to 2, while attack is summed over every hero.
            if (viewModel.CycleNum <= 3)
            {
                embattleDataList.Sort((x, y) => { return y.GetStaticAttribute(AttributeType.hp).CompareTo(x.GetStaticAttribute(AttributeType.hp)); });
                for (int i = 0; i < embattleDataList.Count; i++)
                {
                    allHP = i > 2 ? allHP : allHP + embattleDataList[i].GetStaticAttribute(AttributeType.hp);
                    allAttack += embattleDataList[i].GetStaticAttribute(AttributeType.attack);
                }

                // Early cycles divide by atk_ratiio, while later cycles multiply by it. Example:
                // HPs 900, 600, 300 and 100, attack 50 each, atk_ratiio 2 and hp_ratio 10 give a
                // first value of 1800 / 3 / 2 = 300 and a third value of 200 / 4 * 10 = 500.
                bossDamageOrHP = new double[] { allHP / 3 / double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).atk_ratiio), 0, allAttack / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).hp_ratio) };
            }
            else
            {
                // Later cycles average HP over all heroes instead; with the same lineup the first
                // value becomes 1900 / 4 * 2 = 950.
                for (int i = 0; i < embattleDataList.Count; i++)
                {
                    allAttack += embattleDataList[i].GetStaticAttribute(AttributeType.attack);
                    allHP += embattleDataList[i].GetStaticAttribute(AttributeType.hp);
                }
                bossDamageOrHP = new double[] { allHP / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).atk_ratiio), 0, allAttack / embattleDataList.Count * double.Parse(StaticData.GetData<ActivitySeashoreDifficultyObj>(viewModel.CycleNum).hp_ratio) };
            }


            // Slots are cleared first so monsters from an earlier fight never remain beyond the
            // monster count.
            Array.Clear(enemyInfo, 0, enemyInfo.Length);
            // The battle level comes from event row 7's event_battle_level at CycleNum - 1, so
            // cycle 1 uses the first entry. The same level object is set on the loading model
            // below.
            int[] monsters = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<ActivitySeashoreEventObj>(7).event_battle_level[viewModel.CycleNum - 1]).level_monster_station1;
            for (int i = 0; i < monsters.Length; i++)
            {
                enemyInfo[i] = new TowerMonsterData(monsters[i], bossDamageOrHP[0], bossDamageOrHP[1], bossDamageOrHP[2]);
            }

            BattleLoadingViewModel battleLoadingViewModel = new BattleLoadingViewModel();
            // The loading panel receives both sides, the level, the BeachFestival battle type and
            // the beach loading situation.
            battleLoadingViewModel.type = 2;
            battleLoadingViewModel.mineData = mineInfo;
            battleLoadingViewModel.monsterData = enemyInfo;

            battleLoadingViewModel.levelObj = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<ActivitySeashoreEventObj>(7).event_battle_level[viewModel.CycleNum - 1]);

            battleLoadingViewModel.BattleType = BattleType.BeachFestival;
            battleLoadingViewModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Beach;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, battleLoadingViewModel, false);

        }
    }
}
