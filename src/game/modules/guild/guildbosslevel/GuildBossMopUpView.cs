/*
 * Plays back a guild boss sweep as a list of result cards, one card at a time. ShowMopUp resets
 * the list, and ShowItem creates the card for one DropItems entry. Each card's fade-in leads to
 * SetDataCallback, which scrolls the content and plays the card's award animation before calling
 * ShowItem for the next index. After the last entry, a finish label and an optional extra-items
 * card are added, and input blocked at the start is re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossMopUpModel : PanelModelBase
    {
        public System.Action CloseCallback;
        /// <summary>
        /// Extra items shown on a final card after all sweep entries; an empty list skips that
        /// card.
        /// </summary>
        public List<ItemStruct> ListMopUpHpItemInfos = new List<ItemStruct>();
        /// <summary>
        /// items and hurt_hp are read with the same index, so hurt_hp needs at least as many
        /// entries as items.
        /// </summary>
        public ConsortiaBossBattleResult DropItems = new ConsortiaBossBattleResult();
        public int LevelID { get; set; }
    }
    public class GuildBossMopUpView : ViewBase
    {
        [UIChild("Single_model")]
        GuildBossSingleMopUp m_singleModel;
        [UIChild("btn_qd")]
        GameObject m_btnSure;
        [UIChild("btn_close")]
        GameObject m_btnClose;

        [UIChild("Content")]
        RectTransform m_transPanel;

        [UIChild("Viewport")]
        Transform m_transViewport;

        [UIChild("Text_tzwc")]
        RectTransform m_transFinish;

        [UIChild("Panel_fanwei")]
        RectTransform m_transSuperList;

        GuildBossMopUpModel m_model;

        /// <summary>
        /// Set once the finish label is shown; it tells ShowItem that reaching the end a second
        /// time ends the sequence.
        /// </summary>
        bool m_hasShowFinish = false;
        List<GuildBossSingleMopUp> m_listShowItems = new List<GuildBossSingleMopUp>();
        public GuildBossMopUpView()
        {
        }

        void Awake()
        {
            this.InitAllChildren();
            m_transFinish.gameObject.SetActive(false);
            UIEventListener.Get(m_btnSure).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)EEffectIdType.UIClosePanel);
            Back();
        }
        void Start()
        {
            m_singleModel.gameObject.SetActive (false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open (model);
            m_model = model as GuildBossMopUpModel;
            if (m_model == null)
            {
                return;
            }
            ShowMopUp ();
        }

        void ShowMopUp()
        {
            SocietyBossLevelObj levelObj = StaticData.GetData<SocietyBossLevelObj>(m_model.LevelID);
            MonsterObj bossObj = StaticData.GetData<MonsterObj>(levelObj.society_boss_id);
            int maxBossHp = (int)bossObj.hp;

            for (int i = 0; i < m_listShowItems.Count; i++)
            {
                GameObject.Destroy (m_listShowItems[i].gameObject);
            }
            // Takes the finish label out of the content and hides it, so a replay lays out new
            // cards without it until ShowFinish puts it back.
            m_transFinish.SetParent (m_transViewport);
            m_transFinish.gameObject.SetActive(false);
            m_listShowItems.Clear ();
            m_hasShowFinish = false;

            //暂停滑动
            SuperGraphicRaycast.SetIsOpen(false, "GUILD_BOSS_MOP_UP_SHOW_ITEM");
            // Input stays blocked under this key until ShowItem reaches the end for the second
            // time and reopens it.
            ShowItem (0);
        }

        void ShowItem(int index)
        {
            SocietyBossLevelObj levelObj = StaticData.GetData<SocietyBossLevelObj>(m_model.LevelID);
            MonsterObj bossObj = StaticData.GetData<MonsterObj>(levelObj.society_boss_id);
            int maxBossHp = (int)bossObj.hp;
            // The first arrival past the last entry starts ShowFinish; the second arrival, which
            // comes after the finish step, reopens input and stops the chain. With three entries,
            // index 3 starts ShowFinish and index 4 ends the chain.
            if (index >= m_model.DropItems.items.Count)
            {
                if (m_hasShowFinish)
                {
                    SuperGraphicRaycast.SetIsOpen (true, "GUILD_BOSS_MOP_UP_SHOW_ITEM");
                    return;
                }
                StartCoroutineManager.Start (ShowFinish (index));
                return;
            }

            //生成item
            var singleItem = Create();
            m_listShowItems.Add(singleItem);

            double hpPersent = GuildCommonUse.GetHpPersent (m_model.DropItems.hurt_hp[index], maxBossHp);
            // Titles are numbered from 1. The next step starts only after this card's fade-in
            // ends.
            singleItem.SetData (m_model.DropItems.items [index].awards, string.Format (GuildTextConst.GuildBossText16, index + 1), hpPersent, () => {
                SetDataCallback (singleItem, index);
            });
        }

        IEnumerator ShowFinish(int index)
        {
            m_transFinish.SetParent (m_transPanel);
            m_transFinish.gameObject.SetActive (true);
            m_hasShowFinish = true;
            // Waits one frame after adding the label, so the content rect measured below can
            // include it.
            yield return null;

            System.Action moveCallback = () => {
                //是否有额外跌落物品
                if (m_model.ListMopUpHpItemInfos.Count <= 0)
                {
                    ShowItem(index + 1);
                    return;
                }
                //生成item
                var singleItem = Create();
                m_listShowItems.Add(singleItem);
                singleItem.SetData(m_model.ListMopUpHpItemInfos, GuildTextConst.GuildBossText17, 0, () => {
                    // Passes the same index, so after this card the chain calls ShowItem(index +
                    // 1), which is past the end with m_hasShowFinish set.
                    SetDataCallback (singleItem, index);
                }, false);
            };

            Rect rect = m_transPanel.rect;
            // Distance = content height minus (current y offset plus visible area height).
            // Example: content 1200 high at y 0 in an 800-high area gives 400, so the content
            // moves up by 400 over 0.5 s. Zero or less means everything fits and nothing scrolls.
            var dis = rect.height - (m_transPanel.localPosition.y + m_transSuperList.rect.height);

            if (dis <= 0)
            {
                moveCallback ();
                yield break;
            }
            var localPos = m_transPanel.localPosition;
            SuperTween.Instance.To (0, dis, 0.5f, (value) => {
                m_transPanel.localPosition = new Vector3(localPos.x, localPos.y + value);
            }, moveCallback);
        }

        public void SetDataCallback(GuildBossSingleMopUp item, int index)
        {
            var localPos = m_transPanel.localPosition;
            float moveDis;
            Rect rect = m_transPanel.rect;
            // Same measure as in ShowFinish. The card's award fade-in starts after the scroll
            // ends, or at once when nothing needs scrolling.
            moveDis = rect.height - (m_transPanel.localPosition.y + m_transSuperList.rect.height);
            if (moveDis <= 0)
            {
                item.PlayAction(() => {
                    ShowItem(index + 1);
                });
                return;
            }
            SuperTween.Instance.To (0, moveDis, 0.5f, (value) => {
                m_transPanel.localPosition = new Vector3(localPos.x, localPos.y + value);
            }, () => {
                item.PlayAction(() => {
                    ShowItem(index + 1);
                });
            });
        }
        public override void Back ()
        {
            // The model's CloseCallback runs after the base close, on both buttons.
            base.Back ();
            if (m_model.CloseCallback != null)
            {
                m_model.CloseCallback();
            }
        }
        GuildBossSingleMopUp Create()
        {
            GuildBossSingleMopUp singleItem = Instantiate(m_singleModel) as GuildBossSingleMopUp;
            singleItem.transform.SetParent(m_transPanel);
            singleItem.transform.localScale = Vector3.one;
            singleItem.transform.localPosition = Vector3.zero;
            singleItem.gameObject.SetActive (true);
            return singleItem;
        }
    }
}
