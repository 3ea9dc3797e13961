/*
 * Shows the guild boss team in up to six slots and lets the player change it. Awake loads the
 * slot-effect and hero-cell prefabs asynchronously and clones them to one per slot. Open fetches
 * the saved PVE_GUILD_BOSS formation, sorts it by pos and fills the cells, while
 * m_EmbattleFashionDatas mirrors it by slot for the embattle screens. The one-key button builds a
 * formation from the strongest heroes locally and announces it by event. Tapping a hero opens the
 * embattle view and reloads after a successful save.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.data;
using game.modules.fashion;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildbosslevel
{
    public class WidgetHeroChoose : MonoBehaviour
    {
        /// <summary>
        /// Slot i holds the cell and the effect for formation pos i + 1.
        /// </summary>
        [UIList("Image_hero", minNumber = 1, maxNumber = 6, deactivate = false)]
        List<Transform> m_listTransHero; //按pos站位

        [UIChild("Btn_yjsz")]
        GameObject m_btnOneKeyUp;

        [UIChild("Btn_tzzx")]
        GameObject m_btnSetPos;

        List<WidgetGuildBossHeroCell> m_listHero = new List<WidgetGuildBossHeroCell> ();

        List<GameObject> m_listEffect = new List<GameObject> ();

        /// <summary>
        /// Kept in ascending pos order; each matching pass below depends on that order.
        /// </summary>
        List<formationitem> m_listFormationItem = new List<formationitem> ();

        /// <summary>
        /// Indexed by pos - 1; null where a slot is empty or its hero is not in HeroDataDic.
        /// </summary>
        FashionData[] m_EmbattleFashionDatas;

        readonly int m_PosMaxNum = 6; //布阵位上最多几个

        void Awake ()
        {
            this.InitAllChildren ();
            UIEventListener.Get(m_btnOneKeyUp).onClick = OnBtnOneKeyUpClicked;
            UIEventListener.Get(m_btnSetPos).onClick = OnBtnSetPosClicked;

            GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/Effect/ui/eff_ui_UIHeroLeverUPPrefab_juese_gezi.prefab", (go) =>
            {
                m_listEffect.Add (go);
                // The loaded instance fills slot 0 and clones fill the rest, giving one effect per
                // slot: with six slots, one load plus five clones.
                for (int i = 0; i < m_listTransHero.Count - 1; i++)
                {
                    GameObject effGo = GameObject.Instantiate (m_listEffect[0]) as GameObject;
                    m_listEffect.Add (effGo);
                }
                for (int i = 0; i < m_listEffect.Count; i++)
                {
                    m_listEffect[i].transform.SetParent (m_listTransHero[i]);
                    m_listEffect[i].transform.localScale = Vector3.one * 0.8f;
                    m_listEffect[i].transform.localPosition = Vector3.zero;
                    m_listEffect[i].SetActive (false);
                }
            }, true);

            GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", (go) =>
            {
                m_listHero.Add (go.AddComponent<WidgetGuildBossHeroCell>());
                for (int i = 0; i < m_listTransHero.Count - 1; i++)
                {
                    WidgetGuildBossHeroCell guildHeroWidget = GameObject.Instantiate (m_listHero[0]) as WidgetGuildBossHeroCell;
                    m_listHero.Add (guildHeroWidget);
                }
                // The formation request from Open may finish before this prefab does, while
                // m_listHero is still empty and that pass fills nothing. So any formation already
                // loaded is applied here too.
                int listFormationItemindex = 0;
                for (int i = 0; i < m_listTransHero.Count; i++)
                {
                    m_listHero[i].transform.SetParent (m_listTransHero[i]);
                    m_listHero[i].transform.localScale = Vector3.one * 0.85f;
                    m_listHero[i].transform.localPosition = Vector3.zero;
                    m_listHero[i].ChangeHero += OnChangeHeroCallback;
                    m_listHero[i].Index = i + 1;
                    // Two-pointer match over the sorted list: the pointer advances only when its
                    // pos equals this slot's pos. Example: positions 2 and 5 fill slot indices 1
                    // and 4 and leave the rest empty.
                    if (listFormationItemindex < m_listFormationItem.Count && m_listFormationItem[listFormationItemindex].pos - 1 == i)
                    {
                        m_listHero[i].SetData(m_listFormationItem[listFormationItemindex]);
                        listFormationItemindex++;
                    }
                    else
                    {
                        m_listHero[i].SetData(null);
                    }
                }
            }, true);
        }

        public void Open ()
        {
            InitFormationData();
        }

        void InitFormationData()
        {
            // A new array on each load, so slots emptied since the last load end up null.
            m_EmbattleFashionDatas = new FashionData[m_PosMaxNum];
            EmbattleDataManager.Instance.GetActivityEmbattleInfo (EmbattleType.PVE_GUILD_BOSS, listFormt => {
                // Ascending by pos: 1 if a is larger, 0 if equal, -1 if smaller.
                listFormt.Sort((a, b) => {
                    return a.pos >= b.pos ?
                        (a.pos > b.pos ? 1 : 0) :
                        -1;
                });
                m_listFormationItem = listFormt;
                SetEmbattleFashionData(m_listFormationItem);

                int listFormtIndex = 0;
                for (int i = 0; i < m_listHero.Count; i++)
                {
                    if (listFormtIndex < m_listFormationItem.Count && m_listFormationItem[listFormtIndex].pos - 1 == i)
                    {
                        m_listHero[i].SetData(m_listFormationItem[listFormtIndex]);
                        listFormtIndex++;
                    }
                    else
                    {
                        m_listHero[i].SetData(null);
                    }
                }
            });
        }

        void SetEmbattleFashionData(List<formationitem> formationList)
        {
            int heroID = 0;
            int pos = 0;
            for (int i = 0; i < formationList.Count; i++)
            {
                heroID = formationList[i].heroid;
                pos = formationList[i].pos;
                if (HeroDataManager.Instance.HeroDataDic.ContainsKey(heroID) == false)
                {
                    continue;
                }
                // pos is 1-based, hence pos - 1; a heroid missing from HeroDataDic is skipped above,
                // like the ContainsKey guard in OnBtnSetPosClicked.
                m_EmbattleFashionDatas[pos - 1] = HeroDataManager.Instance.HeroDataDic[heroID].fashionData;
                m_EmbattleFashionDatas[pos - 1].Quality = HeroDataManager.Instance.HeroDataDic[heroID].GetQuality();
                m_EmbattleFashionDatas[pos - 1].Power = HeroDataManager.Instance.HeroDataDic[heroID].FightPower;
            }
        }

        void OnChangeHeroCallback(formationitem item)
        {
            SoundPlay.Instance.PlayEffectByID((int)EEffectIdType.AUDIO_UI_GUILD_CLICK_BTN);
            DailyEmbattleModel emModel = new DailyEmbattleModel ();
            emModel.HeroDataList = m_EmbattleFashionDatas;
            emModel.EmbattleEnterType = EmbattleType.PVE_GUILD_BOSS;
            // Runs with the formation the embattle view hands back. It is sent as a
            // REQ_UP_PVEFORMATION request, and only a RET_CODE_FORMATION reply with retcode 0
            // fetches the formation again and refills the cells.
            emModel.ClosAction = (data) => {
                DOAService.Instance.CallRemote<ReqPveFormation>(game.common.Command.REQ_UP_PVEFORMATION, data, game.common.Command.RET_CODE_FORMATION, (msg) =>
                    {
                        RetUpFormatCode rep = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                        if (rep.retcode == 0)
                        {
                            InitFormationData();
                        }
                    });
            };
            WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JEmbattle, EmbattleType.PVE_GUILD_BOSS, false, emModel);
        }

        void OnBtnOneKeyUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)EEffectIdType.AUDIO_UI_GUILD_CLICK_BTN);
            // Starts a fresh formation; the previous one is replaced, not merged.
            m_listFormationItem = new List<formationitem>();
            //按战力进行排序
            List<HeroData> heroDataList = new List<HeroData>();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                heroDataList.Add(HeroDataManager.Instance.HeroDataList[i]);
            }
            // Sorts a copy by FightPower, highest first, so HeroDataManager's list keeps its
            // order. Example: powers 900, 500, 700 and 300 fill pos 1 to 4 with 900, 700, 500 and
            // 300, and slots 5 and 6 stay empty.
            heroDataList.Sort((HeroData a, HeroData b) =>
            {
                return a.FightPower > b.FightPower ?
                        -1 :
                        (a.FightPower < b.FightPower
                            ? 1
                            : 0);
            });
            for (int i = 0; i < m_listHero.Count; i++)
            {
                if (i < heroDataList.Count)
                {
                    // The highlight effect shows only on slots that get a hero, and the delayed
                    // call below hides every effect after 1 s.
                    m_listEffect[i].SetActive(true);
                    formationitem item = new formationitem();
                    item.heroid = heroDataList[i].ID;
                    item.pos = i + 1;
                    m_listFormationItem.Add(item);
                    m_listHero[i].SetData(item);
                }
                else
                {
                    m_listHero[i].SetData(null);
                }
            }

            // Rebuilt so that a later tap on a hero passes the new lineup to the embattle view.
            m_EmbattleFashionDatas = new FashionData[m_PosMaxNum];
            SetEmbattleFashionData(m_listFormationItem);

            SuperTween.Instance.DelayCall (1f, () => {
                for (int i = 0; i < m_listEffect.Count; i++)
                {
                    m_listEffect[i].SetActive(false);
                }
            });
            //一键上阵需要告知关卡界面 战力改变
            SimpleEvent simple = new SimpleEvent("UpdateEmbattleInfo");
            // Listeners get the new formation list in data[0]; data[1] always carries 8.
            simple.data = new object[2];
            simple.data[0] = m_listFormationItem;
            simple.data[1] = 8;
            EventBus.Instance.Dispatch(simple);
        }

        void OnBtnSetPosClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)EEffectIdType.AUDIO_UI_GUILD_CLICK_BTN);
            DailyEmbattleModel emModel = new DailyEmbattleModel();
            // Built fresh from m_listFormationItem with the same sorted two-pointer walk over pos
            // 1 to 6. A formation entry whose hero is missing is consumed and its slot left null.
            FashionData[] fashionField = new FashionData[m_PosMaxNum];
            int formationIndex = 0;
            for (int i = 0; i < m_PosMaxNum; i++)
            {
                if (formationIndex < m_listFormationItem.Count && m_listFormationItem[formationIndex].pos == i + 1)
                {
                    if(HeroDataManager.Instance.HeroDataDic.ContainsKey (m_listFormationItem[formationIndex].heroid) == false)
                    {
                        formationIndex++;
                        continue;
                    }
                    HeroData heroData = HeroDataManager.Instance.HeroDataDic[m_listFormationItem[formationIndex].heroid];
                    fashionField[i] = heroData.fashionData;
                    fashionField[i].Quality = heroData.GetQuality();
                    fashionField[i].Power = heroData.FightPower;
                    formationIndex++;
                }
            }
            // This path opens the Embattle panel directly and sets no ClosAction, unlike
            // OnChangeHeroCallback.
            emModel.HeroDataList = fashionField;
            emModel.EmbattleEnterType = EmbattleType.PVE_GUILD_BOSS;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, emModel);
        }
    }
}
