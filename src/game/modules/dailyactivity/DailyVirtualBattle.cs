/*
 * Lets the player pick up to six heroes from a server-given pool for the virtual battle, shows the
 * enemy bosses, and starts the fight. Open reads the cached main data, restores the saved team if
 * every saved id is still in the pool, fills the boss slots and the ten pool items, then redraws.
 * Picks live in two parallel six-slot arrays, mineids for ids and mineInfo for role data; each
 * change updates both and then calls Refresh. Starting goes through the select and embattle
 * panels, whose fight callback asks the server to begin and opens loading; Close saves the ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.localData;
using game.data;
using AssemblyCSharp;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.modules.loading;
using game.modules.fashion;
using utils;
using game.CsvObj;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// One pool entry: it is hidden when given a nonpositive id; otherwise it shows the hero's
    /// default-fashion battle icon and reports its index through the callback when clicked.
    /// </summary>
    public class DailyVirtualBattleItem : MonoBehaviour
    {
        [UIChildAttribute("Image_hero")]
        private GameObject Image_hero;
        private int _index;
        private HeroObj _heroObj;
        private Action<int> _callBack;

        private void Awake()
        {
            this.InitAllChildren();
            UiUtils.SetGaryMaskMaterial(this.gameObject,false);
            game.common.ui.events.UIEventListener.Get(this.gameObject).onClick = OnClick;
        }

        void OnClick(GameObject go)
        {
            // _callBack is only assigned for a positive id, and hidden items receive no clicks.
            _callBack(_index);
        }

        public void SetData(int index, int id, Action<int> callBack)
        {
            _index = index;
            if (id > 0)
            {
                this.gameObject.SetActive(true);
                _callBack = callBack;
                FashionData data = FashionTools.GetHeroDefaultFashionFromConfig(id);
                TextureUtil.SetImageWithPng(Image_hero,data.BattleIcon,GameUIPath.HeroHeadIcon);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The flag is forwarded to the gray mask; the view passes 1 for a picked hero and 0
        /// otherwise.
        /// </summary>
        public void Refresh(int isSelelct)
        {
            UiUtils.SetGaryMask(this.gameObject, isSelelct);
        }
    }

    public class DailyVirtualBattleView : ViewBase
    {
        public const string EMBATTLE_VIRTUAL = "embattle_virtual";
        /// <summary>
        /// Number of pool items looked up in Awake; pool entries past this count are never shown.
        /// </summary>
        public const int HeroNum = 10;
        [UIChildAttribute("Text_hint")]
        private Text Text_hint;
        [UIChildAttribute("Button_tz")]
        private GameObject Button_tz;
        [UIChildAttribute("Panel_hero_sj")]
        private GameObject Panel_hero_sj;
        public static int num;
        public static int MaxNum = 2;

        /// <summary>
        /// Main data for the current activity, taken from the manager on each open; teamer is the
        /// pickable pool and boss holds the enemy ids.
        /// </summary>
        private ret_vr_main rvm;
        private UIArenaHeroHead[] mineList;
        private GameObject[] effecGameObjects;
        private UIArenaHeroHead[] monsterList;
        List<DailyVirtualBattleItem> itemList;

        /// <summary>
        /// Index i is a team slot and 0 means empty; mineInfo[i] holds the role data for the same
        /// slot and is null when the slot is empty.
        /// </summary>
        private int[] mineids = new int[6];
        private BaseRoleData[] mineInfo = new BaseRoleData[6];
        private BaseRoleData[] monsterInfo = new BaseRoleData[6];
        [UIChildAttribute("Btn_question")]
        private GameObject Btn_question;
        private DailyEmbattleModel _dem = new DailyEmbattleModel();

        private void Awake()
        {
            this.InitAllChildren();

            // Slot objects are found by 1-based names, so slot i uses the name ending in i + 1.
            // Each slot gets a fresh head prefab, and enemy heads are scaled to 0.9.
            mineList = new UIArenaHeroHead[6];
            effecGameObjects = new GameObject[6];
            monsterList = new UIArenaHeroHead[6];
            for (int i = 0; i < 6; i++)
            {
                GameObject obj0 = PublicTools.FindChild(this.gameObject, "Imagel_select_hero_" + (i + 1));
                GameObject effobj = PublicTools.FindChild(obj0, "eff_ui_UIHeroLeverUPPrefab_juese_gezi");
                effobj.SetActive(false);
                effecGameObjects[i] = effobj;
                GameObject role1 = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab");
                mineList[i] = role1.AddComponent<UIArenaHeroHead>();
                role1.transform.SetParent(obj0.transform, false);
                GameObject obj = PublicTools.FindChild(this.gameObject, "Image_jy_hero" + (i + 1));
                GameObject role = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab");
                monsterList[i] = role.AddComponent<UIArenaHeroHead>();
                role.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                role.transform.SetParent(obj.transform, false);
                // A copy of i is captured because the lambda would otherwise see the shared loop
                // variable's final value of 6.
                int temp = i;
                mineList[i].CanClick = true;
                mineList[i].ClickHeroAction = () => { SelectHeroHead(temp); };
            }


            itemList = new List<DailyVirtualBattleItem>();
            for (int i = 0; i < HeroNum; i++)
            {
                itemList.Add(PublicTools.FindChild(this.gameObject, "Panel_hero_" + (i + 1)).AddComponent<DailyVirtualBattleItem>());
            }
            game.common.ui.events.UIEventListener.Get(Button_tz).onClick = OnStartBattleClick;
            game.common.ui.events.UIEventListener.Get(Panel_hero_sj).onClick = OnRandomClick;
            game.common.ui.events.UIEventListener.Get(Btn_question).onClick = OnQuestionClick;
        }

        private void OnQuestionClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel ruleModel = new UIRuleModel();
            ruleModel.ruleStr = TextCsv.Load("rule_virtual_war");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, ruleModel);
        }
            
        /// <summary>
        /// Fills only the empty slots with random heroes not already picked, without repeats, until
        /// the unpicked pool heroes run out.
        /// </summary>
        private void OnRandomClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(4);
            List<int> thList = new List<int>();
            // The pool is the first ten teamer ids, or fewer if the server sent fewer, minus
            // heroes already in the team.
            for (int i = 0; i < HeroNum && i < rvm.teamer.Count; i++)
            {
                if (!mineids.Contains(rvm.teamer[i]))
                {
                    thList.Add(rvm.teamer[i]);
                }
            }
            for (int i = 0; i < mineids.Length; i++)
            {
                if (mineids[i] == 0 && thList.Count > 0)
                {
                    // Random.value can return 1.0, so the index is capped at the last hero.
                    int index = Mathf.Min(Mathf.FloorToInt(UnityEngine.Random.value * thList.Count), thList.Count - 1);
                    mineids[i] = thList[index];
                    mineInfo[i] = new SuperHeroData(mineids[i]);
                    thList.RemoveAt(index);
                }
            }
            Refresh();

            // Every slot's highlight effect plays for one second, whether or not it was filled.
            foreach (GameObject gameObjectTemp in effecGameObjects)
            {
                gameObjectTemp.SetActive(true);
            }
            SuperTween.Instance.DelayCall(1.0f, () =>
            {
                foreach (GameObject gameObjectTemp in effecGameObjects)
                {
                    gameObjectTemp.SetActive(false);
                }
            });
        }

        private void OnStartBattleClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            _dem.openPanel = ModuleVoAssemble.dailyVirtualBattleView;
            // HeroDataList has one entry per slot, null for empty slots; picked heroes get their
            // default fashion with quality forced to 25 and power from the slot's role data.
            _dem.HeroDataList = new FashionData[mineids.Length];
            int index = 0;
            for (int i = 0; i < mineids.Length; i++)
            {
                if (mineids[i] > 0)
                {
                    _dem.HeroDataList[i] = FashionTools.GetHeroDefaultFashionFromConfig(mineids[i]);
                    _dem.HeroDataList[i].Quality = 25;
                    _dem.HeroDataList[i].Power = mineInfo[i].FightPower;
                }
                else
                {
                    _dem.HeroDataList[i] = null;
                    // index counts empty slots, so it reaches 6 only when nothing is picked; then
                    // an alert shows and no panel opens.
                    index++;
                }
            }
            if (index >= mineids.Length)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_32"));
                return;
            }

            _dem.FightAction = FightAction;
            DailySelectModel model = new DailySelectModel();
            // The embattle panel opens only through the select panel's click action, and the model
            // it receives carries FightAction as its fight callback.
            model.ClickAction = () =>
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, _dem, false);
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivitySelect, model, false);
        }
        /// <summary>
        /// Realigns mineInfo with the slot order in _dem.HeroDataList by hero id, then asks the
        /// server to begin at the current difficulty. mineInfo is copied to heroList first, so
        /// lookups use the old assignment while slots are overwritten: if slots 0 and 1 held heroes
        /// 12 and 7 and the list now holds 7 then 12, slot 0 gets the data of 7 and slot 1 that of
        /// 12. A null entry leaves its slot as it was; a nonpositive HeroId clears it.
        /// </summary>
        private void FightAction()
        {

            List<BaseRoleData> heroList = mineInfo.ToList();
            for (int i = 0; i < 6; i++)
            {
                if (_dem.HeroDataList[i] == null)
                {
                    continue;
                }
                if (_dem.HeroDataList[i].HeroId > 0)
                {
                    foreach (var heroData in heroList)
                    {
                        if (heroData != null && _dem.HeroDataList[i].HeroId == heroData.ID)
                        {
                            mineInfo[i] = heroData;
                            break;
                        }
                    }
                }
                else
                {
                    mineInfo[i] = null;
                }
            }
            req_vr_ft req = new req_vr_ft();
            req.difficulty = DailyActivityManager.Instance.CurDiffcultId;
            SuperDebug.Log( "+++++++++++++++++++++++++" + DailyActivityManager.Instance.CurDiffcultId);
            DOAService.Instance.CallRemote<req_vr_ft>(Command.REQ_VR_FT_BEGIN, req, Command.RET_VR_FT_BEGIN, BeginStart);
        }

        /// <summary>
        /// A retcode of 0 starts loading; 1, 2 and 3 each show their own alert; any other value
        /// does nothing.
        /// </summary>
        void BeginStart(byte[] obj)
        {
            ret_vr_ft ret = ProtobufHelper.DeSerialize<ret_vr_ft>(obj);
            if (ret.retcode == 0)
            {
                EventBus.Instance.Dispatch("UpdateCdTime");
                BattleLoadingViewModel model = new BattleLoadingViewModel();
                model.type = 2;
                model.BattleType = BattleType.VirtualBattle;
                model.mineData = mineInfo;
                model.monsterData = monsterInfo;
                // The level is found in two steps: the difficulty id picks a virtual battle row,
                // whose custome_level_id picks the level row.
                model.levelObj = StaticData.GetData<CustomeLevelObj>(StaticData.GetData<DailyVirtualBattleObj>(DailyActivityManager.Instance.CurDiffcultId).custome_level_id);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, model, false);
            }else if (ret.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_2");
            }
            else if (ret.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_system_virtual");
            }
            else if(ret.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_1");
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            RetVRMainData();
        }

        /// <summary>
        /// Ids are saved joined by '$', so slots 12, 0, 0, 7, 0, 0 become "12$0$0$7$0$0";
        /// RetVRMainData reads this format back.
        /// </summary>
        public override void Close()
        {
            base.Close();
            string idstr = string.Empty;
            for (int i = 0; i < mineids.Length; i++)
            {
                idstr += mineids[i];
                if (i < mineids.Length - 1)
                {
                    idstr += "$";
                }
            }
            LocalAccountData.SetString(EMBATTLE_VIRTUAL, idstr);
        }

        private void RetVRMainData()
        {
            rvm = DailyActivityManager.Instance.virtualData;
            string localStr = LocalAccountData.GetString(EMBATTLE_VIRTUAL);
            bool falg = false;
            int[] temps = new int[6];
            // With nothing stored, the slots keep whatever they held before.
            if (!string.IsNullOrEmpty(localStr))
            {
                string[] strings = localStr.Split(new char[] { '$' });
                for (int i = 0; i < strings.Length; i++)
                {
                    string str = strings[i];
                    temps[i] = int.Parse(str);
                    // Zero ids are empty slots and skip the pool check; a single nonzero id
                    // missing from teamer discards the whole saved team and clears all slots.
                    if (temps[i] > 0)
                    {
                        if (rvm.teamer.IndexOf(temps[i]) == -1)
                        {
                            falg = true;
                            break;
                        }
                    }
                }
                if (falg)
                {
                    for (int i = 0; i < mineids.Length; i++)
                    {
                        mineids[i] = 0;
                        mineInfo[i] = null;
                    }
                }
                else
                {
                    for (int i = 0; i < mineids.Length; i++)
                    {
                        mineids[i] = temps[i];
                        mineInfo[i] = temps[i] != 0 ? new SuperHeroData(mineids[i]) : null;
                    }
                }
            }
            // Only positive boss ids among the first six fill enemy slots; other enemy slots keep
            // their earlier data.
            for (int i = 0; i < 6; i++)
            {
                if (rvm.boss.Count > i)
                    if (rvm.boss[i] > 0)
                    {
                        BaseRoleData role1 = new SuperHeroData(rvm.boss[i]);
                        monsterInfo[i] = role1;
                    }
            }
            for (int i = 0; i < HeroNum; i++)
            {
                // Pool items past the end of teamer get id 0 and are hidden.
                itemList[i].SetData(i, i >= rvm.teamer.Count ? 0 : rvm.teamer[i], SelectHero);
            }
            Refresh();
        }

        /// <summary>
        /// Toggles a pool hero: a hero already in the team is removed from its slot; otherwise it
        /// goes into the first empty slot. With all six slots taken, nothing changes and the
        /// Tips_activity_6 alert shows.
        /// </summary>
        private void SelectHero(int index)
        {
            bool flag = false;
            if (mineids.Contains(rvm.teamer[index]))
            {
                flag = true;
                int temp = Array.IndexOf(mineids, rvm.teamer[index]);
                mineids[temp] = 0;
                mineInfo[temp] = null;
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(35);
                for (int i = 0; i < 6; i++)
                {
                    if (mineids[i] == 0)
                    {
                        flag = true;
                        mineids[i] = rvm.teamer[index];
                        mineInfo[i] = new SuperHeroData(rvm.teamer[index]);
                        break;
                    }
                }
            }
            if (flag)
            {
                Refresh();
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_6");
            }
        }

        /// <summary>
        /// Tapping a filled team head empties that slot; tapping an empty one does nothing.
        /// </summary>
        private void SelectHeroHead(int index)
        {
            if (mineids[index]>0)
            {
                mineids[index] = 0;
                mineInfo[index] = null;
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                Refresh();
            }
        }
        public void Refresh()
        {
            for (int i = 0; i < 6; i++)
            {
                // Role data that is not a HeroData, null included, is passed on as null.
                monsterList[i].SetHeroDetialData(this.monsterInfo[i] as HeroData);
                mineList[i].SetHeroDetialData(this.mineInfo[i] as HeroData);
            }
            for (int i = 0; i < HeroNum; i++)
            {
                // A pool item gets flag 1, and so is grayed, when its hero is in the team.
                itemList[i].Refresh(i < rvm.teamer.Count && mineids.Contains(rvm.teamer[i]) ? 1 : 0);
            }
        }
    }
}
