/*
 * Draws one cell of the arena points list and claims its reward from the server. A cell can be
 * either the rules panel or a points-milestone reward. A cell with an empty reward list becomes
 * the rules panel, showing win and loss point values from CommonObj 1 adjusted by player level and
 * VIP unlocks. Any other cell shows its point threshold, up to four reward icons, and a
 * not-reached, claimable or claimed state. Clicking the claimable highlight sends req_dayaward
 * with the cell's id; on success, RetAward opens the acquired-goods panel, switches the cell to
 * claimed and dispatches GetIntegralAward carrying the id.
 */
using System;

using game.common;
using game.common.info.data;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using jalvonia.game.common.network;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.modules.vip;
using game.modules.share;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using utils;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.publicTools;
using MsgPb;

namespace Assets.Scripts.game.modules.Arena.Integral
{
    public class UIArenaIntegralCell : SuperListCell
    {
        #region Field
        private GameObject _ruleObj;
        private GameObject _awardObj;
        private GameObject _ylqBtn;
        private GameObject _klqBtn;
        private GameObject _swdcObj;
        private GameObject _root;
        private GameObject _selectObj;
        private Image _frame;
        private Text _frameNum;
        private Text _ruleText1;
        private Text _ruleTet2;
        private Text _ruleText3;
        private IntegralItemData _itemData;
        private int    _id;
        private CommonObj _commonObj;
        /// <summary>
        /// Four reusable reward icons, created in Awake under the ScrollView child and reused for
        /// every SetData.
        /// </summary>
        private UIItemHead[] itemArr = new UIItemHead[4];
        #endregion
       
        private void Awake()
        {
            /****************  规则  ******************/
            _ruleObj = PublicTools.FindChild(gameObject, "Rule");
            /******************   奖励  **************/
            _awardObj = PublicTools.FindChild(gameObject, "Award");
            _ylqBtn = PublicTools.FindChild(gameObject, "Image_integral_ylq");
            _klqBtn = PublicTools.FindChild(gameObject, "Image_integral_klq");
            _swdcObj = PublicTools.FindChild(gameObject, "Text_integral_swdc");
            _root = PublicTools.FindChild(gameObject, "ScrollView");
            _selectObj = PublicTools.FindChild(gameObject, "Image_integral_select");
            // Only the select highlight triggers a claim, and InitView shows it solely when the
            // threshold is reached and the reward is unclaimed.
            _selectObj.AddComponent<PointerClickComponent>().OnClick = OnKlqClick;
            _frame = PublicTools.FindChild(gameObject, "Image_integral_2_num_bg").GetComponent<Image>();
            _frameNum = PublicTools.FindChild(gameObject,"Text_integral_num_2").GetComponent<Text>();

            /*****************  获取控件  ********************/
            _ruleText1 = PublicTools.FindChild(gameObject,"Text_integral_0_rule1").GetComponent<Text>();
            _ruleTet2 = PublicTools.FindChild(gameObject,"Text_integral_0_rule2").GetComponent<Text>();
            _ruleText3 = PublicTools.FindChild(gameObject, "Text_integral_0_rule3").GetComponent<Text>();

            /*******  预加载道具   ************/
            for (int i = 0; i < itemArr.Length; i++) {
                // With no callback, the factory's return value is used directly, so each icon is
                // parented and given its UIItemHead before any SetData call.
                GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (Action<GameObject>)null, true);
                go.transform.SetParent(_root.transform, false);
                itemArr[i] = go.AddComponent<UIItemHead>();
            }
            // Config row 1 supplies pvp_level_score for the third rule line.
            _commonObj = StaticData.GetData<CommonObj>(1);
        }
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public override bool SetData(object _data)
        {
            _itemData = _data as IntegralItemData;
            _id = _itemData.id;
            InitView();
            return base.SetData(_data);
        }

        /***********************************     初始化   ************************************/

        private void InitView() {
            //规则部分
            if (_itemData.itemdataList.Count <= 0) {
                _ruleObj.SetActive(true);
                _awardObj.SetActive(false);
                _ylqBtn.SetActive(false);
                _klqBtn.SetActive(false);
                _swdcObj.SetActive(false);
                _selectObj.SetActive(false);
                _ruleText1.text = TextCsv.Load("UI_pvp_integral1");
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                
                //判断是否有Vip及为等级多少
                int  vip_level = (int)UserManager.Instance.UserInfo.vip_level;
                
                //当前胜场奖励积分
                int win_integral = commonObj.pvp_win_integral;
                //当前失败场奖励积分
                int lose_integral = commonObj.pvp_lose_integral;
                // Loss points at or above pvp_level_score are set to 2 regardless of VIP. Below
                // that level, an unlocked VIP function adds its count to the base, so a base of 1
                // plus a count of 1 shows 2.
                if(UserManager.Instance.UserInfo.level >= commonObj.pvp_level_score) {
                    lose_integral = 2;
                }else if(VipDataManager.Instance.CheckVipFuncIsUnlock(vip_level,VipFuncType.VipFuncType_ArenaFailureAddTwoScore)) {
                    lose_integral += VipDataManager.Instance.GetVipFuncWithCount(vip_level,VipFuncType.VipFuncType_ArenaFailureAddTwoScore);
                }
                _ruleTet2.text = string.Format( "{0}   {1}", TextCsv.Load("UI_pvp_integral2", win_integral), TextCsv.Load("UI_pvp_integral3", lose_integral));
                _frameNum.text = _itemData.intragelGrade.ToString();
              
                // Clearing the materials removes any gray mask left by an earlier use of this
                // reused cell.
                _frame.material = null;
                _frameNum.material = null;
                _ruleText3.text = TextCsv.Load("UI_pvp_integral4",_itemData.addVipLevel,_commonObj.pvp_level_score);
            }
            //奖励部分
            else {
                _ruleObj.SetActive(false);
                _awardObj.SetActive(true);

                // Below the threshold, the cell is grayed and shows the not-reached text: 80
                // points against a grade of 100 is not reached, while 100 is reached. At or above
                // the threshold, the gray is cleared and isGet picks claimed or claimable.
                if (_itemData.totalIntragel < _itemData.intragelGrade) {
                    _ylqBtn.SetActive(false);
                    _klqBtn.SetActive(false);
                    _swdcObj.SetActive(true);
                    _selectObj.SetActive(false);
                    UiUtils.SetGrayMaskNew(_frame.gameObject,true,true);
                    UiUtils.SetGrayMaskNew(_frameNum.gameObject, true, true);
                   
                }
                else {
                    _frame.material = null;
                    _frameNum.material = null;
                    if (_itemData.isGet) {
                        _ylqBtn.SetActive(true);
                        _klqBtn.SetActive(false);
                        _swdcObj.SetActive(false);
                        _selectObj.SetActive(false);
                    }
                    else {
                        _ylqBtn.SetActive(false);
                        _klqBtn.SetActive(true);
                        _swdcObj.SetActive(false);
                        _selectObj.SetActive(true);
                    }
                }
                _frameNum.text = _itemData.intragelGrade.ToString();
                HideAllItem();
                // Icons are filled only when the list fits the four slots. A list of five or more
                // leaves every icon hidden after HideAllItem.
                if (itemArr.Length >= _itemData.itemdataList.Count) {
                    for (int i = 0; i < _itemData.itemdataList.Count; i++) {
                        itemArr[i].gameObject.SetActive(true);
                        itemArr[i].SetItemInfo(_itemData.itemdataList[i], true,true);
                    }
                }
            }

        }
        private void HideAllItem() {
            for (int i = 0; i < itemArr.Length; i++) {
                itemArr[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Builds a string of the reward counts, each preceded by three spaces, for the debug logs.
        /// </summary>
        private string ItemNumsToString() {
            string nums = string.Empty;
            for (int i = 0; i < _itemData.itemdataList.Count; i++) {
                nums += "   " + _itemData.itemdataList[i].num;
            }
            return nums;
        }

        /**********************   点击事件  *************************/
        private void OnKlqClick(GameObject go) {
            req_dayaward req = new req_dayaward();
            // The request index is the cell's id, captured in SetData.
            req.index = _id;


            
            SuperDebug.Log("pre:" + _id + ItemNumsToString());

           
            DOAService.Instance.CallRemote(Command.REQ_AREA_GETDAYWARD, req, Command.RET_AREA_GETDAYWARD, RetAward);
            
        }

       

        private void RetAward(byte[] msg)
        {
            ret_dayaward ret = ProtobufHelper.DeSerialize<ret_dayaward>(msg);

            
            // Only retcode 0 changes the cell. Codes 1 (already claimed) and 2 (condition not met)
            // are only logged, and any other code is ignored.
            if (ret.retcode == 0)
            {
               
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = _itemData.itemdataList;
                SuperDebug.Log(_id + ItemNumsToString());
                model.dataType = DataType.ITEM;
                // Attached so the handler can detach itself when the goods panel closes.
                model.OnAcquireGoodsPanelClose += model_OnAcquireGoodsPanelClose;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);

                // Switches the cell to its claimed look locally, hiding the clickable highlight so
                // the reward cannot be requested again from this view.
                _selectObj.SetActive(false);
                _ylqBtn.SetActive(true);
                _klqBtn.SetActive(false);

                // GetIntegralAward carries the claimed id in data[0] for EventBus listeners.
                SimpleEvent se = new SimpleEvent(ArenaEvent.GetIntegralAward);
                se.data = new object[1];
                se.data[0] = _id;
                EventBus.Instance.Dispatch(se);
                SuperDebug.Log("成功");
            }
            else if (ret.retcode == 1)
            {
                SuperDebug.Log("已领取");
            }
            else if (ret.retcode == 2)
            {
                SuperDebug.Log("条件未达成");
            }
        }

        /// <summary>
        /// Unsubscribes itself, so after the panel closes once the model keeps no reference to this
        /// cell.
        /// </summary>
        void model_OnAcquireGoodsPanelClose(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= model_OnAcquireGoodsPanelClose;
        }
    }
}
