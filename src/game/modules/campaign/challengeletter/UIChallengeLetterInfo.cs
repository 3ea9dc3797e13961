/*
 * Shows one challenge letter: a title and body split from the model's Content, a hero background,
 * and one award item whose look depends on the letter's State. Open reads the model, starts the
 * opening animation coroutine and fills the view through InitView and UpdateInfoState. Back runs a
 * closing coroutine, which plays the close animation only for State 0 and then calls the model's
 * CloseCallBack. A click on the award slot sends reqChallengeMailAward when the state allows a
 * claim. ResponseGetAward then moves the model to the reward state, redraws the view and shows the
 * acquired item, and holding the slot shows the item tip.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using Assets.Scripts.game.common.ui;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.eventBus;
using utils;

namespace game.modules.campaign.challengeletter
{
    public class UIChallengeLetterInfo : ViewBase
    {
        [UIChildAttribute("btn_hsqw")]
        private Button m_HsqwBtn;
        [UIChildAttribute("text_jxz")]
        private GameObject m_JxzObj;
        [UIChildAttribute("Image_ywc")]
        private GameObject m_CompletedObj;
        [UIChildAttribute("Btn_close")]
        private GameObject m_CloseBtn;

        [UIChildAttribute("Text_title")]
        private Text m_Title;
        [UIChildAttribute("text_nr")]
        private Text m_Content;
        [UIChildAttribute("Image_hero_1")]
        private GameObject m_Bg;
        [UIChildAttribute("jiangli_pos")]
        private Transform m_AwardPos;
        [UIChildAttribute("Image_jiangli_mask")]
        private GameObject m_AwardMask;
        [UIChildAttribute("eff_frame_xiao")]
        private GameObject m_AwardEffect;
        [UIChildAttribute("eff_frame_xiao2")]
        private GameObject m_AwardCanGetEffect;

        [UIChildAttribute("Particle System")]
        private GameObject m_CompleteEffect1;
        [UIChildAttribute("Particle System (1)")]
        private GameObject m_CompleteEffect2;

        /// <summary>
        /// Cached GameObject of m_HsqwBtn, shown or hidden by UpdateInfoState.
        /// </summary>
        private GameObject m_HsqwBtnObj;
        /// <summary>
        /// Award item created once in Awake and reused by every Open.
        /// </summary>
        private GameObject m_ItemPrefObj;
        private UIItem m_UIItem;
        private UIChallengeLetterModel m_Model;
        /// <summary>
        /// Animator on this panel, enabled only while the open or close animation runs.
        /// </summary>
        private Animator m_CloseAnim;
        private Animator m_CompletedAnim;

        /// <summary>
        /// Set once Back starts, so further button presses are ignored until the next Open clears
        /// it.
        /// </summary>
        private bool m_IsInBack;
        private bool m_IsSpecialOpen;
        /// <summary>
        /// True only when the panel was opened with State 0, and only then does BackCoroutine play
        /// the close animation.
        /// </summary>
        private bool m_IsSpecialClose;

        #region ViewBase
        private void Awake()
        {
            this.InitAllChildren();
            m_HsqwBtnObj = m_HsqwBtn.gameObject;
            m_HsqwBtn.onClick.AddListener(OnHsqwBtnClicked);
            UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClicked;

            // The award slot claims the award on click, shows the item tip while held and hides it
            // on release.
            UIEventListener.Get(m_AwardPos.gameObject).onClick = OnGetAward;
            UIEventListener.Get(m_AwardPos.gameObject).onDown = ShowItemTips;
            UIEventListener.Get(m_AwardPos.gameObject).onUp = HideItemTips;

            m_CloseAnim = gameObject.GetComponent<Animator>();
            m_CompletedAnim = m_CompletedObj.GetComponent<Animator>();

            //奖励容器
            m_ItemPrefObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            // The item is placed under the award slot at its origin and scaled to 0.8.
            m_ItemPrefObj.transform.SetParent(m_AwardPos);
            m_ItemPrefObj.transform.localPosition = Vector3.zero;
            m_ItemPrefObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_UIItem = m_ItemPrefObj.GetComponent<UIItem>();
            // The prefab may lack UIItem, so one is added when it is missing.
            if (m_UIItem == null)
            {
                m_UIItem = m_ItemPrefObj.AddComponent<UIItem>();
            }

            // The gray mask material is set up once here. UpdateInfoState later passes 1 for
            // states that cannot be claimed yet and 0 for the others.
            UiUtils.SetGaryMaskMaterial(m_ItemPrefObj);
            UiUtils.SetGaryMask(m_ItemPrefObj, 0);
        }

        public void ShowItemTips(GameObject go)
        {
            // Reads the award from m_Model, so it depends on Open having run.
            UICommonItemTipModel model = new UICommonItemTipModel(m_Model.Award.itemObj);
            model.AwardNum = m_Model.Award.num;
            model.ItemTransform = m_ItemPrefObj.transform;
            model.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
            UICommonItemTip.Instance.ShowItemTip(model);
        }

        public void HideItemTips(GameObject go)
        {
            UICommonItemTip.Instance.HideItemTip();
        }

        public override void Open(PanelModelBase model)
        {
            m_IsInBack = false;
            m_IsSpecialOpen = false;
            m_IsSpecialClose = false;
            m_CloseAnim.enabled = false;
            m_Model = model as UIChallengeLetterModel;
            // State 0 opens normally but marks the panel to play the close animation on Back.
            // State 4 plays the completed stamp and the award highlight after opening, and any
            // other state just opens.
            if (m_Model.State == 0)
            {
                m_IsSpecialClose = true;
                StartCoroutineManager.Start(OpenCoroutine(false));
            }
            else if (m_Model.State == 4)
            {
                StartCoroutineManager.Start(OpenCoroutine(true));
            }
            else
            {
                StartCoroutineManager.Start(OpenCoroutine());
            }
            // The view is filled in at once, while the opening animation coroutine continues over
            // later frames.
            InitView();
            base.Open(model);
        }

        public override void Back()
        {
            m_IsInBack = true;
            StartCoroutineManager.Start(BackCoroutine());
        }
        #endregion

        #region 动画
        private IEnumerator OpenCoroutine(bool isSpec = false)
        {
            m_AwardCanGetEffect.SetActive(false);
            m_CloseAnim.enabled = true;
            m_CloseAnim.SetTrigger("Open");
            // Play(0) restarts the default state of layer 0. Waiting one frame lets the state info
            // reflect the restart before the loop checks normalizedTime.
            m_CloseAnim.Play(0);
            yield return Yielders.EndOfFrame;

            // A normalizedTime of 1 means one full pass. The animator is then turned off so the
            // panel keeps its last pose.
            while (m_CloseAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            {
                yield return null;
            }
            m_CloseAnim.enabled = false;
            if (isSpec)
            {
                // Completion sequence: show the stamp and wait for its animation, then light the
                // award effects. Flash the can-claim effect for 0.6 seconds and remove the gray
                // mask.
                m_CompletedObj.SetActive(true);
                m_CompletedAnim.SetTrigger("show");
                SoundPlay.Instance.PlayEffectByID(71);
                while (m_CompletedAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                {
                    yield return null;
                }
                m_AwardEffect.SetActive(true);
                m_AwardCanGetEffect.SetActive(true);
                yield return Yielders.WaitForSeconds(0.6f);
                m_AwardCanGetEffect.SetActive(false);
                UiUtils.SetGaryMask(m_ItemPrefObj, 0);
            }
        }

        private IEnumerator BackCoroutine()
        {
            if (m_IsSpecialClose)
            {
                m_CloseAnim.enabled = true;
                m_CloseAnim.SetTrigger("Close");
                m_CloseAnim.Play(0);
                yield return Yielders.EndOfFrame;

                while (m_CloseAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                {
                    yield return null;
                }
            }

            // The base Back runs only after any close animation has finished. The guide then
            // restarts at step 10607 or 12232.
            base.Back();
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10607 || Guide.Instance.nowIndex == 12232)
                {
                    SuperEvent se = new SuperEvent("RestartGuide");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject,se);
                }
            }

            // CloseCallBack is optional and runs after the panel has gone back.
            if (m_Model.CloseCallBack != null)
            {
                m_Model.CloseCallBack();
            }
            m_CloseAnim.enabled = false;
            // Resets the panel's local position to zero before it is used again.
            gameObject.transform.localPosition = Vector3.zero;
        }
        #endregion

        #region 显示与刷新
        private void UpdateInfoState()
        {
            // The award effect and the mask both start hidden, so each case turns on only what it
            // needs.
            m_AwardEffect.SetActive(false);
            m_AwardMask.SetActive(false);
            // Accept shows the in-progress text and grays the item. Finish shows the completed
            // stamp and the glowing item without gray. Reward shows the stamp with a mask over the
            // item. Special finish hides the button, the text and the stamp and leaves the gray
            // mask as it was. Any other state shows the hsqw button with a grayed item.
            switch (m_Model.State)
            {
                case LevelChallengeMailType.CHALLENGELETTERACCEPT:
                    m_HsqwBtnObj.SetActive(false);
                    m_JxzObj.SetActive(true);
                    m_CompletedObj.SetActive(false);
                    UiUtils.SetGaryMask(m_ItemPrefObj, 1);
                    break;
                case LevelChallengeMailType.CHALLENGELETTERFINISH:
                    m_HsqwBtnObj.SetActive(false);
                    m_JxzObj.SetActive(false);
                    m_CompletedObj.SetActive(true);
                    m_AwardEffect.SetActive(true);
                    UiUtils.SetGaryMask(m_ItemPrefObj, 0);
                    break;
                case LevelChallengeMailType.CHALLENGELETTERREWARD:
                    m_HsqwBtnObj.SetActive(false);
                    m_JxzObj.SetActive(false);
                    m_CompletedObj.SetActive(true);
                    m_AwardMask.SetActive(true);
                    UiUtils.SetGaryMask(m_ItemPrefObj, 0);
                    break;
                case LevelChallengeMailType.CHALLENGELETTERSPECIALFINISH:
                    m_HsqwBtnObj.SetActive(false);
                    m_JxzObj.SetActive(false);
                    m_CompletedObj.SetActive(false);
                    break;
                default:
                    m_HsqwBtnObj.SetActive(true);
                    m_JxzObj.SetActive(false);
                    m_CompletedObj.SetActive(false);
                    UiUtils.SetGaryMask(m_ItemPrefObj, 1);
                    break;
            }
            // The red dot marks the award slot in exactly the two states that OnGetAward accepts.
            RedDotCreater.Instance.SetRedDotState(m_Model.State == LevelChallengeMailType.CHALLENGELETTERFINISH || m_Model.State == LevelChallengeMailType.CHALLENGELETTERSPECIALFINISH, m_AwardPos.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void InitView()
        {
            // Content is split at the first full-width colon: 'A：B：C' gives the title 'A' and the
            // body 'B：C'. Content with no such colon gives one part, and reading contents[1] then
            // throws.
            string[] contents = m_Model.Content.Split(new char[] { '：' }, 2);
            m_Title.text = contents[0];
            m_Content.text = contents[1];
            // Once the background texture loads, BgScale is read in thousandths, so 800 gives 0.8,
            // and the image takes its native size.
            TextureUtil.SetImageWithPng(m_Bg, m_Model.BgName, GameUIPath.CardHero, () =>
                {
                    float scale = m_Model.BgScale * 0.001f;
                    m_Bg.transform.localScale = new Vector3(scale, scale, 1);
                    m_Bg.GetComponent<Image>().SetNativeSize();
                });

            m_UIItem.IsIconSetNativeSize = false;
            m_UIItem.SetItemInfo(m_Model.Award);
            UpdateInfoState();
        }
        #endregion

        #region 按钮事件
        private void OnHsqwBtnClicked()
        {
            if (m_IsInBack) return;
            // Clears the local challenge-letter flag when it equals 1. BattlePveWinController sets
            // that flag at guide step 10006.
            if (LocalAccountServerData.HasKey(CampaignDataManager.LocalChallengeLetterData)
                && LocalAccountServerData.GetInt(CampaignDataManager.LocalChallengeLetterData) == 1)
            {
                LocalAccountServerData.DeleteKey(CampaignDataManager.LocalChallengeLetterData);
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Back();
        }

        private void OnCloseBtnClicked(GameObject go)
        {
            if (m_IsInBack) return;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }
        #endregion

        #region 领取活动信件奖励

        private void OnGetAward(GameObject obj)
        {
            // Only the two claimable states send the request, and a press in any other state does
            // nothing.
            if (m_Model.State == LevelChallengeMailType.CHALLENGELETTERFINISH
                || m_Model.State == LevelChallengeMailType.CHALLENGELETTERSPECIALFINISH)
            {
                reqChallengeMailAward msg = new reqChallengeMailAward();
                msg.missid = m_Model.MissId;
                // At guide step 10322 the claim also carries the guide save record.
                if (Guide.isStart && Guide.Instance.nowIndex == 10322)
                {
                    msg.guide_node = UserManager.Instance.GetGuideSaveRecord();
                }
                DOAService.Instance.CallRemote<reqChallengeMailAward>(Command.REQ_CHALLENGE_MAIL_AWARD, msg, Command.RET_CHALLENGE_MAIL_AWARD, ResponseGetAward);
            }
        }

        private void ResponseGetAward(byte[] data)
        {
            retChallengeMailAward retGetAward = ProtobufHelper.DeSerialize<retChallengeMailAward>(data);
            if (retGetAward.retcode == 0)
            {
                // On success the letter is marked as rewarded locally and the slot is redrawn.
                // ChallengeLetterGetAward is dispatched and the single award is shown in the
                // acquire-goods panel.
                m_Model.State = LevelChallengeMailType.CHALLENGELETTERREWARD;
                UpdateInfoState();
                EventBus.Instance.Dispatch(CampaignEevnt.ChallengeLetterGetAward);
                List<ItemData> items = new List<ItemData>();
                items.Add(m_Model.Award);
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = items;
                model.dataType = DataType.ITEM;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
            }
            else if (retGetAward.retcode == 1)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Tool_1771"));
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_29"));
            }
        }

        #endregion
    }
}
