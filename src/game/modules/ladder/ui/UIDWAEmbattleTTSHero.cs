/*
 * One round slot: shows a hero head, first_val, power, and win or lose taken from battle_ret.
 * Awake sets the labels, with the title built from Round. Start builds a draggable head icon with
 * a data container and wires the drag and click callbacks. SetData and the drag handler update
 * Data and the icon's container, then call Refresh. A click opens the sign-up panel only in the
 * SignUp state and only before a result exists.
 */
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattleTTSHero : MonoBehaviour
    {
        /// <summary>
        /// Same value as UIDWAEmbattleGJS.HERODATAKEY, so every view reads and writes icon
        /// containers under the same key.
        /// </summary>
        private const string HeroDataKey = "HeroData";
        //界面组件对象
        [UIChild("Text_hero_title")]
        public Text mTxtText_hero_title;
        //界面组件属性
        [UIChild("Text_xsz")]
        public Text mTxtText_xsz;
        //界面组件属性
        [UIChild("Text_xsz_num")]
        public Text mTxtText_xsz_num;
        //界面组件属性
        [UIChild("Text_zdl_num")]
        public Text mTxtText_zdl_num;
        //界面组件对象
        [UIChild("Text_z")]
        public Text mTxtText_z;


        /// <summary>
        /// Passed to "dwa_currency_53" for the title in Awake, so it must be set before Awake runs.
        /// </summary>
        public int Round; //界面属性

        [UIChild("Image_hero_bg")]
        public Image mImgImage_hero_bg;
        //界面组件对象
        [UIChild("Image_hero")]
        public Image mImgImage_hero;
        //界面组件对象
        [UIChild("Image_xsz")]
        public Image mImgImage_xsz;
        //界面组件对象
        [UIChild("Image_win")]
        public Image mImgImage_win;
        //界面组件对象
        [UIChild("Image_lose")]
        public Image mImgImage_lose;

        [UIChild("Panel_zdl")]
        public GameObject PanelZDL;

        [UIChild("Image_hero")]
        public LadderDrag DragObject;

        private LadderHeadIcon Icon;
        private MsgPb.LadderFormatDetailHero Data;

        /// <summary>
        /// 0 when there is no data, otherwise battle_ret. Refresh treats 1 as a win and 2 as a
        /// loss.
        /// </summary>
        private int State
        {
            get { return Data == null ? 0 : Data.battle_ret; }
        }
        void Awake()
        {
            this.InitAllChildren();
            mTxtText_xsz.text = LadderManager.GetText("dwa_currency_52");
            mTxtText_hero_title.text = LadderManager.GetText("dwa_currency_53", Round);
            mTxtText_z.text = LadderManager.GetZhan();
        }

        void Start()
        {
            GameObject head = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null);
            Icon = head.AddComponent<LadderHeadIcon>();

            head.transform.SetParent(mImgImage_hero.transform, false);
            head.transform.localScale = Vector3.one;
            head.transform.localPosition = Vector3.zero;
            head.transform.rotation = Quaternion.identity;
            LadderDataContainer container = head.AddComponent<LadderDataContainer>();
            container.SetData(HeroDataKey, Data);

            DragObject.DragItem = head;
            DragObject.OnDragEnded += DragObject_OnDragDone;
            DragObject.OnDropFinished += DragObject_OnDragDone;
            // A click anywhere on the slot's own object triggers OnHeadClicked.
            gameObject.AddComponent<PointerClickComponent>().OnClick = (e) =>
            {
                OnHeadClicked();
            };
            Refresh();
        }

        public void Reset()
        {
            if (DragObject != null)
                DragObject.ResetDragItem();
        }

        /// <summary>
        /// Clicks are ignored once a result exists. In the SignUp state a click plays a sound
        /// effect and opens the sign-up panel.
        /// </summary>
        private void OnHeadClicked()
        {
            bool isWin = State == 1;
            bool isFailed = State == 2;
            if (isWin || isFailed)
            {
                return;
            }

            LadderState state = LadderManager.Instance.MainState;
            if (state == LadderState.LadderState_SignUp)
            {
                SoundPlay.Instance.PlayEffectByID(35);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderSignUp, null);
            }
        }

        /// <summary>
        /// Adopts the dropped object's icon and stored hero, then goes through SetData so the
        /// container and the view stay in step.
        /// </summary>
        private void DragObject_OnDragDone(GameObject obj)
        {
            Icon = obj.GetComponent<LadderHeadIcon>();
            LadderDataContainer container = obj.GetComponent<LadderDataContainer>();
            LadderFormatDetailHero data = container.GetData(HeroDataKey) as MsgPb.LadderFormatDetailHero;
            SetData(data);
        }

        public void SetData(LadderFormatDetailHero data)
        {
            Data = data;
            if (Icon != null)
            {
                LadderDataContainer container = Icon.gameObject.GetComponent<LadderDataContainer>();
                container.SetData(HeroDataKey, Data);
            }

            Refresh();
        }

        /// <summary>
        /// 0 means empty, and Refresh uses it as its emptiness test.
        /// </summary>
        public int GetCurrentHeroID()
        {
            return Data == null ? 0 : Data.hero_brief.id;
        }

        private void Refresh()
        {

            #region 战斗状态

            bool isWin = State == 1;
            bool isFailed = State == 2;

            #endregion

            // Every visible field depends on a nonzero ID. For example, a hero with id 0 gives
            // blank numbers, a hidden power panel and no dragging.
            DragObject.EnableDrag = GetCurrentHeroID() != 0;
            mImgImage_xsz.gameObject.SetActive(GetCurrentHeroID() != 0);
            mTxtText_xsz_num.text = GetCurrentHeroID() == 0 ? string.Empty : Data.first_val.ToString();
            mTxtText_zdl_num.text = GetCurrentHeroID() == 0 ? string.Empty : Data.power.ToString();
            PanelZDL.SetActive(GetCurrentHeroID() != 0);

            if (Icon != null)
            {
                if (GetCurrentHeroID() != 0)
                    Icon.SetData(Data.hero_brief);
                else
                    Icon.Empty();

                // Graying is applied after SetData or Empty, so both filled and empty icons gray
                // out on a loss.
                Icon.Gray(isFailed ? 1 : 0);
            }

            mImgImage_win.gameObject.SetActive(isWin);
            mImgImage_lose.gameObject.SetActive(isFailed);

            // A result locks both dragging and dropping, overriding the line above.
            if (isWin || isFailed)
            {
                DragObject.EnableDrag = false;
                DragObject.EnableDrop = false;
            }
        }
    }
}
