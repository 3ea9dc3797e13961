/*
 * Draws one row of the vitality reward list and claims that row's reward. SetData takes a
 * TournamentIntegralData; a null or any other object turns the row into the rule text header.
 * Otherwise InitView chooses one of three states by comparing totalIntragel with
 * TournamentInfo.vitality and checking IsGet: locked, claimed, or claimable with a red dot. A
 * claim sends the row ID to the server. On success the row switches to claimed, the ID is added to
 * TournamentInfo.vitalityId, and events tell the list, the red dots and the extra-award displays
 * to refresh.
 */
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common;
using game.common.info.data;
using game.modules.battle.Tournament;
using game.modules.battle.tournament.view;
using MsgPb;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.element 
{
    public class UITournamentAwardItemCell : SuperListCell 
    {
        [UIChild("Rule")]
        private GameObject Rule;

        [UIChild("Text_tournament_rule")]
        private Text Text_tournament_rule;

        [UIChild("Award")]
        private GameObject Award;

        

        /// <summary>
        /// 选择
        /// </summary>
        [UIChild("Image_tournament_select")]
        private GameObject Image_tournament_select;
        /// <summary>
        /// 领取
        /// </summary>
        [UIChild("btn_lq")]
        private GameObject btn_lq;
        /// <summary>
        /// 领取灰色
        /// </summary>
        [UIChild("btn_lq_grey")]
        private GameObject btn_lq_grey;
        [UIChild("Text_num")]
        private Text Text_num;
        /// <summary>
        /// 已领取
        /// </summary>
        [UIChild("Image_tournament_ylq")]
        private GameObject Image_tournament_ylq;

        [UIList("Image_icon", 1, 2, false)]
        private List<GameObject> Image_icon_list;
        [UIChild("Text_resource1")]
        private Text Text_resource1;
        [UIChild("Text_resource2")]
        private Text Text_resource2;
        [UIChild("Image_integral_2_light2")]
        private GameObject Image_integral_2_light2;
        [UIChild("Image_integral_2_light1")]
        private GameObject Image_integral_2_light1;
        [UIChild("Image_integral_2_num_bg")]
        private GameObject Image_integral_2_num_bg;
        [UIChild("Text_integral_num_2")]
        private Text Text_integral_num_2;
        [UIChild("eff_ui_UIArenaIntegralPrefab_lianxian")]
        private GameObject eff_ui_UIArenaIntegralPrefab_lianxian;

        private TournamentIntegralData _itemData = null;

        /// <summary>
        /// Two goods slots, created once in Awake, one under each of the first two Image_icon_list
        /// entries.
        /// </summary>
        private UIItemHead[] itemArr = new UIItemHead[2];

        public UITournamentAwardItemCell() 
        {
        }

        void Awake()
        {
            this.InitAllChildren();    

            for (int i = 0; i < itemArr.Length; i++)
            {
                // Each slot gets its own prefab instance with a UIItemHead added; the slots start
                // hidden, and InitView shows only the ones it fills.
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", null, true);
                item.SetActive(false);

                DisplayUtil.addChild(Image_icon_list[i], item);
                itemArr[i] = item.AddComponent<UIItemHead>();
            }
            UIEventListener.Get(this.btn_lq).onClick = this.GetHandler;
            // The grey button still answers clicks, showing a hint text instead of sending a
            // request.
            UIEventListener.Get(this.btn_lq_grey).onClick = this.NotGetHandler;
        }
        private void NotGetHandler(GameObject obj) 
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_26"));
        }
        private void GetHandler(GameObject obj) 
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RqRoomGetVitalityAward ra = new RqRoomGetVitalityAward();
            // Only the row ID is sent; the reply code decides the outcome.
            ra.id = _itemData.id;
            DOAService.Instance.CallRemote(Command.REQ_ROOMGETVITALITYRAWARD, ra, Command.RET_ROOMGETVITALITYRAWARD, RetAward);
        }
        private void RetAward(byte[] msg)
        {
            RetRoomGetVitalityAward rr = msg.DeSerialize<RetRoomGetVitalityAward>();
            if (rr.retcode == 0)
            {
                UIAcquireGoodsModel ua= new UIAcquireGoodsModel();
                // The goods panel shows the row's configured items, not a list taken from the
                // reply.
                ua.itemList = _itemData.itemdataList;
                ua.dataType = DataType.ITEM;
                DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, ua);
                // The row is switched to the claimed state directly, matching the IsGet branch of
                // InitView.
                btn_lq.SetActive(false);
                btn_lq_grey.SetActive(false);
                Image_tournament_ylq.SetActive(true);
                Text_num.gameObject.SetActive(false);
                TournamentManager.Instance.TournamentInfo.vitalityId.Add(_itemData.id);
                // AwardRefreshUI makes UITournamentAwardIntegralView reload the whole list and the
                // one-key button.
                EventBus.Instance.Dispatch("AwardRefreshUI");
                EventBus.Instance.Dispatch("RefreshRed");
                EventBus.Instance.Dispatch("ExtraAwardChange");
                SuperDebug.Log("成功");
            }
            else if (rr.retcode == 1)
            {
                // Codes 1 (already claimed) and 2 (condition not met) only log, and any other code
                // is ignored, so in those cases the row keeps its state.
                SuperDebug.Log("已领取");
            }
            else if (rr.retcode == 2)
            {
                SuperDebug.Log("条件未达成");
            }
        }
    

        public override bool SetData(object _data) 
        {
            _itemData = _data as TournamentIntegralData;
            InitView();
            // InitView runs before the base SetData, whose result is returned unchanged.
            return base.SetData(_data);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            Image_tournament_select.SetActive(_value);
        }
        private void InitView()
        {
            // A null item is the rule header: the rule text and the lit effects show, and the
            // milestone number reads 0.
            if (_itemData == null)
            {
                Rule.SetActive(true);
                Award.SetActive(false);
                Image_integral_2_light1.SetActive(true);
                eff_ui_UIArenaIntegralPrefab_lianxian.SetActive(true);
                Text_tournament_rule.text = TextCsv.Load("rule_room2");
                Text_integral_num_2.text = "0";
            }
            else
            {
                Rule.SetActive(false);
                Award.SetActive(true);

                // Locked when vitality is below the tier. For example, vitality 80 for a 100 tier
                // shows "(80/100)" in red, with the grey button and the effects turned off.
                if (_itemData.totalIntragel > TournamentManager.Instance.TournamentInfo.vitality)
                {
                    btn_lq.SetActive(false);
                    btn_lq_grey.SetActive(true);
                    Image_tournament_ylq.SetActive(false);
                    Text_num.gameObject.SetActive(true);
                    Image_integral_2_light1.SetActive(false);
                    eff_ui_UIArenaIntegralPrefab_lianxian.SetActive(false);
                    Text_num.text = "<color='red'>(" + TournamentManager.Instance.TournamentInfo.vitality + "/" + _itemData.totalIntragel + ")</color>";
                }
                else
                {
                    // A reached tier is either already claimed, showing the stamp, or claimable,
                    // showing the button, its red dot state and green progress.
                    if (_itemData.IsGet)
                    {
                        btn_lq.SetActive(false);
                        btn_lq_grey.SetActive(false);
                        Image_tournament_ylq.SetActive(true);
                        Text_num.gameObject.SetActive(false);
                    }
                    else
                    {
                        btn_lq.SetActive(true);
                        // The red dot state comes from TournamentManager for this row's ID.
                        RedDotCreater.Instance.SetRedDotState(TournamentManager.Instance.GetOneIntegralRed(_itemData.id), btn_lq, RedPosition.Top_Right, RedDotType.NormalRed);
                        btn_lq_grey.SetActive(false);
                        Image_tournament_ylq.SetActive(false);
                        Text_num.text = "<color='green'>(" + TournamentManager.Instance.TournamentInfo.vitality + "/" + _itemData.totalIntragel + ")</color>";
                        Text_num.gameObject.SetActive(true);
                    }

                    Image_integral_2_light1.SetActive(true);
                    eff_ui_UIArenaIntegralPrefab_lianxian.SetActive(true);
                }

                // Both resource lines use the same text key, with the award amount and
                // RoomCommonObj 1's timer_unit divided by 60.
                Text_resource1.text = TextCsv.Load("UI_room_1", _itemData.CurrencyAward.num, StaticData.GetData<RoomCommonObj>(1).timer_unit / 60);
                Text_resource2.text = TextCsv.Load("UI_room_1", _itemData.GoldAward.num, StaticData.GetData<RoomCommonObj>(1).timer_unit / 60);
                Text_integral_num_2.text = "" + _itemData.totalIntragel;

                // All slots are hidden first so a reused cell shows no items left over from its
                // previous data.
                HideAllItem();
                // Items are filled in only when they fit the two slots; a longer list leaves every
                // slot hidden.
                if (itemArr.Length >= _itemData.itemdataList.Count)
                {
                    for (int i = 0; i < _itemData.itemdataList.Count; i++)
                    {
                        itemArr[i].gameObject.SetActive(true);
                        itemArr[i].SetItemInfo(_itemData.itemdataList[i], true, true);
                    }
                }
            }         
        }
        private void HideAllItem()
        {
            for (int i = 0; i < itemArr.Length; i++)
            {
                itemArr[i].gameObject.SetActive(false);
            }
        }
    }
}
