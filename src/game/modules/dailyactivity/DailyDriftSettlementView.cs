/*
 * Runs the drift-activity settlement screen. Open keeps the model and starts a coroutine. The
 * coroutine counts the reached tiers, chooses between the claim-all button and the back controls,
 * and reveals the reward rows one by one while raycasting is off. The claim-all handler sums the
 * rewards of every reached tier into one item list and opens the acquired-goods panel. When that
 * panel closes, the screen switches to the back controls and flips the chests.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using game.modules.guild;
using Assets.Scripts.lib.superGraphicRaycast;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// 漂流活动结算界面
    /// </summary>
    public class DailyDriftSettlementView : ViewBase
    {
        /// <summary>
        /// 滑动框
        /// </summary>
        [UIList("Panel_lock", 1,3)]
        private List<DailyDriftOneOfSettlementInfo> m_listInfo;
        /// <summary>
        /// 返回
        /// </summary>
        [UIChild("image_close")]
        private GameObject m_imgBack;
        [UIChild("Text_continue")]
        private GameObject m_textContinue;
        /// <summary>
        /// 一键领取
        /// </summary>
        [UIChild("btn_yjjl")]
        private GameObject m_btnGet;

        [UIChild("Text_bcdf_num")]
        private Text m_textIntegral;

        private DailyDriftSettlementModel m_model;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnGet).onClick = this.OnBtnOneKeyGetClicked;
            UIEventListener.Get(this.m_imgBack).onClick = this.OnBtnBackClicked;
        }

        private void OnBtnBackClicked(GameObject obj)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.driftSettlement);
            Back();
        }

        /// <summary>
        /// Item IDs repeated across tiers are merged: useData finds the existing entry, while datas
        /// keeps the order in which IDs first appear. Two tiers granting 5 and 3 of item 101 yield
        /// one entry of 8.
        /// </summary>
        private void OnBtnOneKeyGetClicked(GameObject obj)
        {
            List<ItemData> datas = new List<ItemData>();
            Dictionary<int,ItemData> useData = new Dictionary<int, ItemData>();

            for (int i = 0; i < m_model.DriftAwardDatas.Count; i++)
            {
                if(m_model.Integral < m_model.DriftAwardDatas[i].active_point)
                    continue;
                // Each entry is a string array holding the item ID and then the count; int.Parse
                // throws if either is not a number.
                List<string[]> tempData = GuildCommonUse.TransConfig(m_model.DriftAwardDatas[i].active_point_award);
                for (int j = 0; j < tempData.Count; j++)
                {
                    int itemId = int.Parse(tempData[j][0]);
                    int itemNum = int.Parse(tempData[j][1]);
                    if (!useData.ContainsKey(itemId))
                    {
                        ItemData model = new ItemData(itemId, 0);
                        datas.Add(model);
                        useData.Add(itemId, model);
                    }
                    useData[itemId].num += itemNum;
                }
            }

            // With no reached tier there is nothing to grant, so a notice shows and no panel
            // opens.
            if (datas.Count <= 0)
            {
                //没有奖励往下走--或提示没有奖励
                AlertPup.Instance().AlertOfTextID("Tips_daily_drift_notice1");
                return;
            }
            //抛出获得物品界面
            UIAcquireGoodsModel modelTemp = new UIAcquireGoodsModel();
            modelTemp.dataType = DataType.ITEM;
            modelTemp.itemList = datas;
            modelTemp.hideAfter = new UnityEngine.Vector3(0, 0, -5000);
            modelTemp.OnAcquireGoodsPanelClose += delegate(UIAcquireGoodsModel goodsUI)
            {
                this.m_imgBack.SetActive(true);
                this.m_textContinue.SetActive(true);
                this.m_btnGet.SetActive(false);
                for (int i = 0; i < m_listInfo.Count; i++)
                {
                    // False shows the open chest on each reached row; unreached rows keep their
                    // gray closed chest.
                    this.m_listInfo[i].BoxClose = false;
                }
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, modelTemp);
        }
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as DailyDriftSettlementModel;
            StartCoroutineManager.Start(StartShow());
        }

        private IEnumerator StartShow()
        {
            // Raycasting is switched off under this key and switched back on at the end of the
            // coroutine, so the setting covers the whole staged reveal.
            SuperGraphicRaycast.SetIsOpen(false,"UISliderSettlement_Show");
            m_textIntegral.text = m_model.Integral.ToString();
            int star = 0;
            for (int i = 0; i < m_listInfo.Count; i++)
            {
                // Rows beyond the tier list are neither counted nor reset.
                if(i >= m_model.DriftAwardDatas.Count)
                    continue;
                if (m_model.Integral >= m_model.DriftAwardDatas[i].active_point)
                    star++;
                m_listInfo[i].Init();
            }

            // With at least one reached tier the player must claim first; otherwise the back and
            // continue controls show at once.
            this.m_btnGet.SetActive(star > 0);
            this.m_imgBack.SetActive(star <= 0);
            m_textContinue.SetActive(star <= 0);

            for (int i = 0; i < m_listInfo.Count; i++)
            {
                m_listInfo[i].gameObject.SetActive(i < m_model.DriftAwardDatas.Count);
               
                if (i >= m_model.DriftAwardDatas.Count)
                    continue;
                m_listInfo[i].SetData(m_model.DriftAwardDatas[i], m_model.Integral);

                m_listInfo[i].BoxClose = true;

                // Each filled row waits 0.2 seconds, so three tiers finish revealing after about
                // 0.6 seconds.
                yield return Yielders.WaitForSeconds(0.2f);
            }
            SuperGraphicRaycast.SetIsOpen(true, "UISliderSettlement_Show");
        }
    }
}
