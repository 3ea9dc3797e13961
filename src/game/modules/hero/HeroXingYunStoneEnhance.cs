using System;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.modules.hero
{
    /// <summary>
    /// The star-stone enhance panel (ModuleVoAssemble.OAStarStoneEnhanceView), opened from the
    /// hero's stone slots and from the stone bag with a PanelModelBaseExtend holding an InitInfo.
    /// It shows the stone with its main bonus now and after the next level, the stone experience
    /// the next level costs (StarstoneExpObj of the stone's star and the next level) and the
    /// player's own (exp_stone), and sends reqStrStone. The server pushes the changed stone
    /// (RET_CHANGE_STONE) and experience (RET_EXP_STONE); the panel then redraws from the bag.
    /// With too little experience, or by its decompose button, the panel closes and calls
    /// OpenComposizeCallback, so the caller can switch to decomposing stones for experience.
    /// </summary>
    public class HeroXingYunStoneEnhance : ViewBase
    {
        public class InitInfo
        {
            public Itemstone Stone;
            public Action OpenComposizeCallback;
        }

        public HeroXingYunStoneProperty StoneProperty;
        public Text CostExp;
        public Text OwnExp;
        public Button BtnEnhance;
        public Button BtnDecompose;
        public Button BtnClose;

        private InitInfo mInfo;
        private bool mListening;

        private void Awake()
        {
            this.InitAllChildren();
            if (BtnEnhance != null) BtnEnhance.onClick.AddListener(OnEnhanceClicked);
            if (BtnDecompose != null) BtnDecompose.onClick.AddListener(OnDecomposeClicked);
            if (BtnClose != null) BtnClose.onClick.AddListener(ClosePanel);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            mInfo = model == null ? null : model.Obj as InitInfo;
            if (!mListening)
            {
                EventBus.Instance.Add(BagManager.BAG_STAR_STONE_CHANGE, OnBagChange);
                EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", OnBagChange);
                mListening = true;
            }
            Refresh();
        }

        public override void Close()
        {
            base.Close();
            if (mListening)
            {
                EventBus.Instance.Remove(BagManager.BAG_STAR_STONE_CHANGE, OnBagChange);
                EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", OnBagChange);
                mListening = false;
            }
        }

        /// <summary>
        /// The experience the stone's next level costs; 0 at max level.
        /// </summary>
        public static int NextLevelCost(Itemstone stone)
        {
            int star = stone.GetStarStoneObj().star;
            StarstoneExpObj row = StaticData.GetList<StarstoneExpObj>().Find(obj => obj.star == star && obj.lv == stone.level + 1);
            return row == null ? 0 : row.exp;
        }

        private void OnBagChange(SimpleEvent e)
        {
            if (mInfo == null || mInfo.Stone == null)
            {
                return;
            }
            // The bag replaces the stone's data in place; the panel takes the current one by uid.
            ItemStarStoneData data = BagManager.Instance.GetItemDataByUid(mInfo.Stone.uid) as ItemStarStoneData;
            if (data != null)
            {
                mInfo.Stone = data.ItemStone;
            }
            Refresh();
        }

        private void Refresh()
        {
            if (mInfo == null || mInfo.Stone == null)
            {
                return;
            }
            Itemstone stone = mInfo.Stone;
            if (StoneProperty != null)
            {
                StoneProperty.SetData(stone);
            }
            bool max = stone.IsMaxLevel();
            if (CostExp != null)
            {
                CostExp.text = max ? string.Empty : NextLevelCost(stone).ToString();
            }
            if (OwnExp != null)
            {
                OwnExp.text = UserManager.Instance.UserInfo.exp_stone.ToString();
            }
            if (BtnEnhance != null)
            {
                BtnEnhance.gameObject.SetActive(!max);
            }
        }

        private void OnEnhanceClicked()
        {
            if (mInfo == null || mInfo.Stone == null)
            {
                return;
            }
            Itemstone stone = mInfo.Stone;
            if (stone.IsMaxLevel())
            {
                AlertPup.Instance().AlertOfTextID("starstone_tips_12");
                return;
            }
            if ((long)UserManager.Instance.UserInfo.exp_stone < NextLevelCost(stone))
            {
                OnDecomposeClicked();
                return;
            }

            reqStrStone req = new reqStrStone();
            req.uid = stone.uid;
            this.MonoCallRemote<reqStrStone, retStrStone>(Command.REQ_STONE_STR, req, Command.RET_STONE_STR, delegate (retStrStone ret)
            {
                if (ret.retcode == 0)
                {
                    OnBagChange(null);
                }
            });
        }

        private void OnDecomposeClicked()
        {
            Action callback = mInfo == null ? null : mInfo.OpenComposizeCallback;
            ClosePanel();
            if (callback != null)
            {
                callback();
            }
        }

        private void ClosePanel()
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.OAStarStoneEnhanceView);
        }
    }
}
