/*
 * Shows the single standby hero slot, built the same way as a group slot. Awake sets the labels.
 * Start builds a draggable head icon carrying a data container. Drop and drag-end callbacks
 * re-read the hero from the dragged object and pass it through SetData. Refresh then either shows
 * first_val and power or clears the slot.
 */
using Assets.Scripts.lib.gameObjectFactory;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattleGJSHB : MonoBehaviour
    {
        /// <summary>
        /// Title text key, resolved once in Awake, so it must be set before then.
        /// </summary>
        public string HoubuLabel = string.Empty;
        //界面组件对象
        [UIChild("Text_hb_title")]
        public Text mTxtText_hb_title;
        //界面组件属性
        [UIChild("Text_hb_xsz")]
        public Text mTxtText_hb_xsz;
        //界面组件属性
        [UIChild("Text_hb_xsz_num")]
        public Text mTxtText_hb_xsz_num;
        //界面组件属性
        [UIChild("Text_hb_zdl_num")]
        public Text mTxtText_hb_zdl_num;
        [UIChild("Text_z")]
        public Text mTxtText_z;
        //界面组件对象
        [UIChild("Image_hb_bg")]
        public GameObject mImgImage_hb_bg;
        //界面组件对象
        [UIChild("Image_hb_hero")]
        public GameObject mImgImage_hb_hero;
        //界面组件对象
        [UIChild("Image_hb_xsz")]
        public GameObject mImgImage_hb_xsz;
        /// <summary>
        /// Bound to the same child as mImgImage_hb_hero, under which the head icon is placed.
        /// </summary>
        [UIChild("Image_hb_hero")]
        public LadderDrag DragObj;

        [UIChild("Panel_hb_zdl")]
        public GameObject PanelZDL;



        void Awake()
        {
            this.InitAllChildren();
            mTxtText_hb_title.text = LadderManager.GetText(HoubuLabel);
            // Uses the same key as the first_val label in UIDWAEmbattleTTSHero.
            mTxtText_hb_xsz.text = LadderManager.GetText("dwa_currency_52");
            mTxtText_z.text = LadderManager.GetZhan();
        }

        /// <summary>
        /// Stays null until SetData runs. If SetData runs before Start, Start still writes that
        /// hero into the new icon's container.
        /// </summary>
        private MsgPb.LadderFormatDetailHero Data;
        private LadderHeadIcon Icon;
        void Start()
        {
            GameObject head = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null);
            Icon = head.AddComponent<LadderHeadIcon>();

            head.transform.SetParent(mImgImage_hb_hero.transform, false);
            head.transform.localScale = Vector3.one;
            head.transform.localPosition = Vector3.zero;
            head.transform.rotation = Quaternion.identity;
            LadderDataContainer container = head.AddComponent<LadderDataContainer>();
            container.SetData(UIDWAEmbattleGJS.HERODATAKEY, Data);

            DragObj.DragItem = head;
            DragObj.OnDropFinished += OnDragDropFinished;
            DragObj.OnDragEnded += OnDragDropFinished;

            Refresh();
        }

        /// <summary>
        /// Adopts the dropped object's icon. SetData then writes the hero back into that icon's
        /// container and redraws.
        /// </summary>
        private void OnDragDropFinished(GameObject obj)
        {
            Icon = obj.GetComponent<LadderHeadIcon>();
            LadderDataContainer container = obj.GetComponent<LadderDataContainer>();
            LadderFormatDetailHero data = container.GetData(UIDWAEmbattleGJS.HERODATAKEY) as MsgPb.LadderFormatDetailHero;
            SetData(data);
        }

        /// <summary>
        /// Before Start, Icon is null, so only Data is stored and the view is refreshed.
        /// </summary>
        public void SetData(MsgPb.LadderFormatDetailHero data)
        {
            this.Data = data;
            if (Icon != null)
            {
                LadderDataContainer container = Icon.gameObject.GetComponent<LadderDataContainer>();
                container.SetData(UIDWAEmbattleGJS.HERODATAKEY, Data);
            }

            Refresh();
        }

        private void Refresh()
        {
            // The slot counts as empty when there is no data, no brief, or an id of 0. In that
            // case it hides the first_val image and the power panel, clears both numbers and
            // disables dragging.
            if (Data == null || Data.hero_brief == null || Data.hero_brief.id == 0)
            {
                DragObj.EnableDrag = false;
                mImgImage_hb_xsz.gameObject.SetActive(false);
                mTxtText_hb_zdl_num.text = string.Empty;
                mTxtText_hb_xsz_num.text = string.Empty;
                PanelZDL.SetActive(false);
                if (Icon != null)
                {
                    Icon.Empty();
                }
                return;
            }
            DragObj.EnableDrag = true;
            mImgImage_hb_xsz.gameObject.SetActive(true);
            mTxtText_hb_xsz_num.text = Data.first_val.ToString();
            mTxtText_hb_zdl_num.text = Data.power.ToString();
            PanelZDL.SetActive(true);

            if (Icon != null)
            {
                Icon.SetData(Data.hero_brief);
            }
        }

        /// <summary>
        /// Returns 0 for an empty slot.
        /// </summary>
        public int GetCurrentHeroID()
        {
            if (Data != null && Data.hero_brief != null)
            {
                return Data.hero_brief.id;
            }
            return 0;
        }

    }
}
