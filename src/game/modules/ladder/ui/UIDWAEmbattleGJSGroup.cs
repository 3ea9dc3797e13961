/*
 * Shows one group of three draggable hero slots, with the sum of their first_val, each hero's
 * power, and win or lose markers. Awake binds children and sets labels. Start creates a head icon
 * inside each drag handle and wires its drag callbacks. SetData and those callbacks replace slot
 * data and then call Refresh. Data and mHeroIcons are allocated only in Start, so SetData depends
 * on Start having run first.
 */
using Assets.Scripts.lib.gameObjectFactory;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattleGJSGroup : MonoBehaviour
    {
        //界面组件对象
        [UIChild("Text_hero_title")]
        public Text mTxtText_hero_title;
        //界面组件属性
        [UIChild("Text_xsz")]
        public Text mTxtText_xsz;
        //界面组件属性
        [UIChild("Text_xsz_num")]
        public Text mTxtText_xsz_num;
        //集合类型
        [UIList("Text_hero_zdl_num_", 1, 3)]
        public List<Text> mTxtText_hero_zdl_num;
        //界面组件对象
        [UIChild("Image_hero_title")]
        public GameObject mImgImage_hero_title;
        /// <summary>
        /// Filled with LadderManager.GetZhan() once in Awake.
        /// </summary>
        [UIList("Text_z_", 1, 3)]
        public List<Text> mTxtTest_z;

        /// <summary>
        /// Text key resolved through LadderManager.GetText in Awake, so it must already be set on
        /// the component by then.
        /// </summary>
        public string TitleLabel;

        [UIChild("Image_hero1")]
        public GameObject mImgImage_hero1;
        [UIChild("Image_hero2")]
        public GameObject mImgImage_hero2;
        [UIChild("Image_hero3")]
        public GameObject mImgImage_hero3;
        /// <summary>
        /// One drag handle per slot. Its count sizes mHeroIcons and Data in Start.
        /// </summary>
        [UIList("Image_hero", 1, 3)]
        public List<LadderDrag> mHeroHeads;

        //界面组件对象
        [UIChild("Image_xsz")]
        public GameObject mImgImage_xsz;
        /// <summary>
        /// Refresh shows this when State is 1 and the lose image when State is 2.
        /// </summary>
        [UIChild("Image_win")]
        public GameObject mImgImage_win;
        [UIChild("Image_lose")]
        public GameObject mImgImage_lose;

        void Awake()
        {
            this.InitAllChildren();


            mTxtText_hero_title.text = LadderManager.GetText(TitleLabel);
            for (int i = 0; i < mTxtTest_z.Count; i++)
                mTxtTest_z[i].text = LadderManager.GetZhan();
        }

        /// <summary>
        /// Slot i's icon. After a drag it is replaced by the icon on the dropped object, so index i
        /// always refers to whatever icon now sits in slot i.
        /// </summary>
        private LadderHeadIcon[] mHeroIcons;

        /// <summary>
        /// Hero per slot, parallel to mHeroIcons and mHeroHeads. A null entry marks an empty slot.
        /// </summary>
        private MsgPb.LadderFormatDetailHero[] Data;
        void Start()
        {
            mHeroIcons = new LadderHeadIcon[mHeroHeads.Count];
            this.Data = new LadderFormatDetailHero[mHeroHeads.Count];

            for (int i = 0; i < mHeroHeads.Count; i++)
            {
                LadderDrag drag = mHeroHeads[i];
                // The icon is parented under its drag handle with its local transform reset, so it
                // sits centred at the handle's scale.
                GameObject icon = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null);
                LadderHeadIcon iconView = icon.AddComponent<LadderHeadIcon>();

                icon.transform.SetParent(mHeroHeads[i].transform, false);
                icon.transform.localScale = Vector3.one;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.rotation = Quaternion.identity;
                LadderDataContainer container = icon.AddComponent<LadderDataContainer>();
                // Data[i] is still null because the array was just created. The container starts
                // empty and is filled later by SetData or a drag.
                container.SetData(UIDWAEmbattleGJS.HERODATAKEY, Data[i]);

                mHeroIcons[i] = iconView;

                // Copying i gives each closure its own slot index. A for-loop variable is shared
                // by every closure, so without the copy all callbacks would see the final value.
                int idx = i;
                drag.DragItem = icon;
                // Both a finished drop and an ended drag go to the same handler, so the slot
                // always re-reads whatever object it is given.
                drag.OnDropFinished += (item) =>
                {
                    OnDragDropFinished(item, idx);
                };
                drag.OnDragEnded += (item) =>
                {
                    OnDragDropFinished(item, idx);
                };
            }

            Refresh();
        }

        /// <summary>
        /// Takes the icon and the hero stored in the dropped object's container, adopts them as
        /// slot idx's, and redraws.
        /// </summary>
        private void OnDragDropFinished(GameObject obj, int idx)
        {
            LadderHeadIcon iconView = obj.GetComponent<LadderHeadIcon>();
            LadderDataContainer container = obj.GetComponent<LadderDataContainer>();
            LadderFormatDetailHero data = container.GetData(UIDWAEmbattleGJS.HERODATAKEY) as MsgPb.LadderFormatDetailHero;

            mHeroIcons[idx] = iconView;
            Data[idx] = data;
            Refresh();
        }
        /// <summary>
        /// Copies up to Data.Length entries; positions beyond the given list become null. Once
        /// icons exist, it also rewrites each icon's container so that a later drag carries the new
        /// hero.
        /// </summary>
        public void SetData(List<LadderFormatDetailHero> data, int state)
        {
            for (int i = 0; i < this.Data.Length; i++)
            {
                if (data != null && i < data.Count)
                    this.Data[i] = data[i];
                else
                    this.Data[i] = null;

                if (mHeroIcons != null)
                {
                    var container = mHeroIcons[i].GetComponent<LadderDataContainer>();
                    container.SetData(UIDWAEmbattleGJS.HERODATAKEY, data[i]);
                }
            }
            // Read by Refresh: 1 means win, 2 means lose, and any other value shows neither.
            State = state;
            Refresh();
        }
        private int State;
        private void Refresh()
        {
            #region 行许值
            // Empty slots add 0. For example, first_val values of 5, empty and 7 display as "12".
            int value = 0;
            for (int i = 0; i < Data.Length; i++)
            {
                value += Data[i] == null ? 0 : Data[i].first_val;
            }
            mTxtText_xsz_num.text = value.ToString();
            #endregion

            #region 战斗状态
            bool isWin = State == 1;
            bool isFailed = State == 2;
            mImgImage_win.gameObject.SetActive(isWin);
            mImgImage_lose.gameObject.SetActive(isFailed);
            #endregion
            for (int i = 0; i < Data.Length; i++)
            {
                var data = Data[i];
                // Gray is applied before the empty check, so empty slots in a lost group are
                // grayed as well.
                mHeroIcons[i].Gray(isFailed ? 1 : 0);
                // A hero whose id is 0 counts as empty: dragging is disabled, the power text is
                // cleared and the icon is emptied.
                if (data == null || data.hero_brief == null || data.hero_brief.id == 0)
                {
                    mHeroHeads[i].EnableDrag = false;
                    mTxtText_hero_zdl_num[i].text = string.Empty;
                    mHeroIcons[i].Empty();
                    continue;
                }
                mHeroHeads[i].EnableDrag = true;
                mTxtText_hero_zdl_num[i].text = data.power.ToString();
                mHeroIcons[i].SetData(data.hero_brief);
            }

            // Once a result exists, dragging and dropping are locked on every slot, overriding the
            // EnableDrag values set above.
            if (isWin || isFailed)
            {
                for (int i = 0; i < mHeroHeads.Count; i++)
                {
                    mHeroHeads[i].EnableDrag = false;
                    mHeroHeads[i].EnableDrop = false;
                }
            }
        }

        /// <summary>
        /// Returns one entry per slot in order, with 0 for an empty slot.
        /// </summary>
        public List<int> GetCurrentHeroID()
        {
            List<int> result = new List<int>();
            for (int i = 0; i < Data.Length; i++)
            {
                LadderFormatDetailHero item = Data[i];
                if (item != null && item.hero_brief != null)
                {
                    result.Add(item.hero_brief.id);
                    continue;
                }
                result.Add(0);
            }
            return result;
        }
    }
}
