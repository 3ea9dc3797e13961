/*
 * Holds the client-side martial art study state: saved and pending property lists keyed by art id,
 * per-type summed values and the ordered unlock list of arts. LoginSaveData resets and seeds all
 * of it from the login payload, and RegisterServerPush keeps the two dictionaries current from
 * server pushes. GetData or OpenMaterialArtView fetch the unlock list whenever it is empty. The
 * check methods combine this state with static config and the player's level, gold and
 * martial_arts to decide whether an art can be unlocked or any art can still be raised.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using game.common;
using System;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using game.CsvObj;

namespace game.modules.materialArtStudy
{
    public class MartialArtManager
    {
        private static MartialArtManager _instance;
        private PanelModelBase _model;
        /// <summary>
        /// Art id to its saved property list. It is written by GetSaveData and LoginSaveData and
        /// read by GetMaterialArtData and MartialArtCanLevelUp.
        /// </summary>
        private Dictionary<uint, List<FightTeamScourProperty>> _materialArtDataDic = new Dictionary<uint, List<FightTeamScourProperty>>();
        /// <summary>
        /// Art id to its pending property list; after ClearTemporaryData an entry can stay present
        /// with a null value.
        /// </summary>
        public Dictionary<uint, List<FightTeamScourProperty>> _temporaryDataDic = new Dictionary<uint, List<FightTeamScourProperty>>();
        /// <summary>
        /// Art states in server order; an empty list means not fetched yet, which is what GetData
        /// and OpenMaterialArtView test before requesting.
        /// </summary>
        private List<MaterialArtItemData> _materialArtItemList = new List<MaterialArtItemData>();
        /// <summary>
        /// Property type to value summed across every art at login. Only LoginSaveData feeds it, so
        /// pushes handled by GetSaveData leave these sums unchanged.
        /// </summary>
        private Dictionary<uint, float> typeDataDic = new Dictionary<uint, float>();

        /// <summary>
        /// Ten selection flags, all false. ClearData swaps in a new list, so code holding the old
        /// reference keeps seeing the old values.
        /// </summary>
        public List<bool> TenTempSelectStatusList = new List<bool>()
        { false, false, false, false, false, false, false, false, false, false };

        public MartialArtManager()
        {
            
        }

        public static MartialArtManager Instance
        {
            get
            {
                // Created on first access, with no locking.
                return _instance ?? (_instance = new MartialArtManager());
            }
        }

        
        static MartialArtManager()
        {
        }
        /// <summary>
        /// 推送临时数据
        /// </summary>
        public void RegisterServerPush()
        {
            // Both handlers overwrite whole entries by id; pushes that arrive before this
            // registration are not stored.
            NetService.Instance()
                .RegisterFeedback(Command.RESPONSE_MARTIAL_ARTS_TEMPORARY_DATA, GetTemporaryData);
            NetService.Instance()
                .RegisterFeedback(Command.RESPONSE_FIGHT_TEAM_SCOUR_MARTIAL_ARTS, GetSaveData);
        }

        public List<MaterialArtItemData> MaterialArtItemList
        {
            get
            {
                return _materialArtItemList;
            }
            set { _materialArtItemList = value; }
        }

        /// <summary>
        /// 获取临时数据
        /// </summary>
        /// <param name="msg"></param>
        void GetTemporaryData(byte[] msg)
        {
            ResponseTemporaryMartialArtsData res = ProtobufHelper.DeSerialize<ResponseTemporaryMartialArtsData>(msg);

            // Replaces any earlier list for that id rather than merging into it.
            _temporaryDataDic[res.id] = res.prop_list;
        }

        void GetSaveData(byte[] msg)
        {
            ResponseFightTeamScourMartialArts res = ProtobufHelper.DeSerialize<ResponseFightTeamScourMartialArts>(msg);

            _materialArtDataDic[res.id] = res.data_list;
        }

        //登录接口进来保存武学钻研数据
        public void LoginSaveData(List<ResponseFightTeamScourMartialArts> dataList, List<ResponseTemporaryMartialArtsData> tempList)
        {
            // Must run first because SaveMaterialArtdataByType adds onto existing sums; without
            // the reset, a second login would double every type total.
            ClearData();
            for (int i = 0; i < dataList.Count; i++)
            {
                _materialArtDataDic[dataList[i].id] = dataList[i].data_list;

                List<FightTeamScourProperty> materilArtPropertyList = dataList[i].data_list;
                for (int j = 0; j < materilArtPropertyList.Count; j++)
                {

                    // The same type in different arts sums into one entry, so type 3 worth 5 in
                    // one art and 7 in another stores 12.
                    SaveMaterialArtdataByType(materilArtPropertyList[j].type, materilArtPropertyList[j].value);
                }
            }

            for (int i = 0; i < tempList.Count; i++)
            {
                _temporaryDataDic[tempList[i].id] = tempList[i].prop_list;
            }
            // Requests the unlock list only when the feature is unlocked and the list is still
            // empty.
            GetData();
        }
        //清除武学钻研数据
        public void ClearData()
        {
            _materialArtDataDic.Clear();
            _temporaryDataDic.Clear();
            MaterialArtItemList.Clear();

            typeDataDic.Clear();
            TenTempSelectStatusList.Clear();
            TenTempSelectStatusList = new List<bool>()
            { false, false, false, false, false, false, false, false, false, false };
        }

        /// <summary>
        /// 发送获取武学开启信息请求
        /// </summary>
        public void GetData()
        {
            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMartialPractice) && MaterialArtItemList.Count <= 0)
            {
                RequestMartialArtsStateList request = new RequestMartialArtsStateList();
                DOAService.Instance.CallRemote<MsgPb.RequestMartialArtsStateList>(Command.REQUEST_MARTIAL_ARTS_STATE_LIST, request, Command.RESPONSE_MARTIAL_ARTS_STATE_LIST, (msg) => {
                    // Rechecks because another request, such as OpenMaterialArtView's, may have
                    // filled the list while this one was pending; that earlier fill is kept and
                    // this reply is dropped.
                    if (MaterialArtItemList.Count > 0) return;
                    ResponseMartialArtsStateList res = ProtobufHelper.DeSerialize<ResponseMartialArtsStateList>(msg);
                    for (int i = 0; i < res.states.Count; i++)
                    {
                        MaterialArtItemData item = new MaterialArtItemData();
                        item.ItemId = res.states[i].id;
                        item.curIsOpen = res.states[i].unlock;
                        // The first art has no predecessor, so its preIsOpen keeps its default.
                        // Each later item copies the unlock flag of the art before it, so states
                        // [true, false] give the second item preIsOpen true.
                        if (i - 1 >= 0)
                        {
                            item.preIsOpen = res.states[i - 1].unlock;
                        }
                        MaterialArtItemList.Add(item);
                    }
                });
            }
        }

        public void SaveMaterialArtdataByType(uint type, float value)
        {
            float temoVlaue = 0f;
            // TryGetValue only tests whether the type is present; the sum is read again through
            // the indexer.
            if (typeDataDic.TryGetValue(type, out temoVlaue))
            {
                typeDataDic[type] = typeDataDic[type] + value;
            }
            else
            {
                typeDataDic.Add(type, value);
            }
        }

        //清除临时数据data
        public void ClearTemporaryData(uint id)
        {
            // The list is cleared in place before the entry is nulled, so any caller still holding
            // it also sees it empty. The key remains, now mapped to null.
            if (_temporaryDataDic.ContainsKey(id))
            {
                _temporaryDataDic[id]?.Clear();
                _temporaryDataDic[id] = null;
            }
            else
            {
                SuperDebug.LogError($"不存在id={id}的临时数据");
            }
        }

        /// <summary>
        /// Returns null both for an unknown id and for one emptied by ClearTemporaryData.
        /// </summary>
        public List<FightTeamScourProperty> GetTemporaryData(uint id)
        {
            if (_temporaryDataDic.ContainsKey(id))
            {
                return _temporaryDataDic[id];
            }

            return null;
        }

        /// <summary>
        /// The model is kept so RetItemList can open the panel with it once the reply arrives; with
        /// a non-empty list the panel opens at once and no request is sent.
        /// </summary>
        public void OpenMaterialArtView(PanelModelBase model)
        {
            _model = model;
            if (MaterialArtItemList.Count <= 0)
            {
                RequestMartialArtsStateList request = new RequestMartialArtsStateList();
                DOAService.Instance.CallRemote<MsgPb.RequestMartialArtsStateList>(Command.REQUEST_MARTIAL_ARTS_STATE_LIST, request, Command.RESPONSE_MARTIAL_ARTS_STATE_LIST, RetItemList);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MaterilArtSutdy, _model);
            }
        }

        void RetItemList(byte[] msg)
        {
            ResponseMartialArtsStateList res = ProtobufHelper.DeSerialize<ResponseMartialArtsStateList>(msg);
            // Clears first so the list is rebuilt from this reply alone, even if GetData's
            // callback filled it meanwhile.
            MaterialArtItemList.Clear();
            for (int i = 0; i < res.states.Count; i++)
            {
                MaterialArtItemData item = new MaterialArtItemData();
                item.ItemId = res.states[i].id;
                item.curIsOpen = res.states[i].unlock;
                if (i - 1 >= 0)
                {
                    item.preIsOpen = res.states[i - 1].unlock;
                }
                MaterialArtItemList.Add(item);
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MaterilArtSutdy, _model);
        }

        public void GetMaterialArtData(uint id, Action<List<FightTeamScourProperty>> endAction)
        {
            // Asks the server only when no entry is cached; its reply carries just a result code.
            if (!_materialArtDataDic.ContainsKey(id))
            {
                RequestFightTeamScourMartialArts request = new RequestFightTeamScourMartialArts();
                request.id = id;
                DOAService.Instance.CallRemote<RequestFightTeamScourMartialArts>(Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS, request,
                    Command.RESPONSE_FIGHT_TEAM_SCOUR_ERROR_CODE, (msg) =>
                    {
                        FightTeamScourErrorCode res =
                            ProtobufHelper.DeSerialize<FightTeamScourErrorCode>(msg);
                        SuperDebug.Log((FightTeamScourOperateResult) res.result);
                        // On result 0 the callback reads the dictionary entry, which this request
                        // does not write itself; the shown writers are GetSaveData and
                        // LoginSaveData. On any other result endAction is not called.
                        if (res.result == 0)
                        {
                            endAction(_materialArtDataDic[id]);
                        }
                    });
            }
            else
            {
                endAction(_materialArtDataDic[id]);
            }
        }

        /// <summary>
        /// Finds the first art in list order that is still locked and checks its unlock conditions.
        /// The index stays on that art even when the result is false, and is -1 when every art is
        /// unlocked or the list is empty.
        /// </summary>
        public bool TryGetUnlockMartialArt(out int index)
        {
            index = -1;
            for (int i = 0; i < _materialArtItemList.Count; i++)
            {
                if (_materialArtItemList[i].curIsOpen == false)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                // 全部解锁完毕
                return false;
            }
            bool isUnLock = true;
            CorpsStudyStageObj corpsStudyStageObj =
                StaticData.GetData<CorpsStudyStageObj>((int) _materialArtItemList[index].ItemId);

            isUnLock = CheckMartialArtPowerCanUnlock(corpsStudyStageObj);
            return isUnLock;
        }
        
        /// <summary>
        /// 武学钻研有可提升武学
        /// </summary>
        /// <returns></returns>
        public bool MartialArtCanLevelUp()
        {
            // Setting isCanUnLock to false means some art still has something to do: either an
            // active art below its caps or an inactive one whose unlock conditions are met. The
            // loop stops at the first such art.
            bool isCanLevelUp = false;
            bool isCanUnLock = true;
            //检查是否可提升
            List<CorpsStudyStageObj> corpsStudyStageObjList = StaticData.GetList<CorpsStudyStageObj>();
            for (int i = 0; i < corpsStudyStageObjList.Count; i++)
            {
                List<FightTeamScourProperty> materilArtDataList = null;
                // Config rows with no saved entry are skipped entirely.
                if (_materialArtDataDic.TryGetValue((uint) corpsStudyStageObjList[i].ID,
                        out materilArtDataList) == true)
                {
                    //第一种情况(已激活所有的武学，有可提升的)
                    float materilArtValueSum = 0;
                    for (int j = 0; j < materilArtDataList.Count; j++)
                    {
                        materilArtValueSum += materilArtDataList[j].value;
                    }

                    // A property total of zero or less is treated as an art not yet active.
                    if (materilArtValueSum > 0)
                    {
                        bool isFinish = CheckMartialArtPowerIsFinish(materilArtDataList,
                            corpsStudyStageObjList[i]);
                        if (isFinish == false)
                        {
                            isCanUnLock = false;
                            break;
                        }
                    }
                    //第二种情况(还有未解锁的知道到达了解锁条件)
                    else
                    {
                        bool isCanUnlock = CheckMartialArtPowerCanUnlock(corpsStudyStageObjList[i]);
                        if (isCanUnlock)
                        {
                            isCanUnLock = false;
                            break;
                        }
                    }
                }
            }

            if (isCanUnLock == false)
            {
                // Costs come from consume row 1: entry 0 gives the gold amount and entry 1 the
                // martial_arts amount, each as field 1 after splitting on '%'. Both must be
                // covered, so a cost of 500 gold and 20 martial_arts with 600 and 20 owned returns
                // true.
                CorpsStudyConsumeObj corpsStudyConsumeObj = StaticData.GetData<CorpsStudyConsumeObj>(1);
                string[] goldCorz = corpsStudyConsumeObj.coin_type[0].Split('%');
                int costGold = Convert.ToInt32(goldCorz[1]);
                string[] materialArtCorz = corpsStudyConsumeObj.coin_type[1].Split('%');
                int costDeedValue = Convert.ToInt32(materialArtCorz[1]);
                if (UserManager.Instance.UserInfo.gold >= costGold &&
                    UserManager.Instance.UserInfo.martial_arts >= costDeedValue)
                {
                    isCanLevelUp = true;
                }
            }
            else
            {
                isCanLevelUp = false;
            }

            return isCanLevelUp;
        }

        /// <summary>
        /// 检查是否可解锁
        /// </summary>
        /// <param name="corpsStudyStageObj">配置数据</param>
        /// <returns></returns>
        private bool CheckMartialArtPowerCanUnlock(CorpsStudyStageObj corpsStudyStageObj)
        {
            // Counts how many of the four conditions are configured, then asks MaterialArtData for
            // lock slots 1 through that count. For example, level and custome_id set gives 2, so
            // slots 1 and 2 are checked.
            int num = 0;
            if (corpsStudyStageObj.level > 0)
            {
                num++;
            }

            if (corpsStudyStageObj.hero_number > 0)
            {
                num++;
            }

            if (corpsStudyStageObj.hero_number1.Length > 0)
            {
                num++;
            }

            if (corpsStudyStageObj.custome_id > 0)
            {
                num++;
            }

            // Returns false at the first slot below its target; with no configured conditions, the
            // result is true.
            for (int j = 0; j < num; j++)
            {
                LockData lockData = MaterialArtData.GetLockData(corpsStudyStageObj, j + 1);
                if (lockData.curNum < lockData.MaxNum)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 武学是否提升满
        /// </summary>
        /// <param name="materilArtDataList">武学数据</param>
        /// <param name="corpsStudyStageObj">配置数据</param>
        /// <returns></returns>
        private bool CheckMartialArtPowerIsFinish(List<FightTeamScourProperty> materilArtDataList,
            CorpsStudyStageObj corpsStudyStageObj)
        {
            // 遍历该武学所有配置属性
            for (int k = 0; k < corpsStudyStageObj.stage_pro.Length; k++)
            {
                // 提升属性
                string[] stageProp = corpsStudyStageObj.stage_pro[k].Split('%');
                // 上限属性
                string[] stageKProp = corpsStudyStageObj.stage_pro_k[k].Split('%');
                // 属性ID
                int type = Convert.ToInt32(stageProp[0]);
                // 当前属性值
                float value = 0;
                // If several entries share the type, the last one wins. A missing type leaves 0,
                // which fails any positive cap.
                for (int j = 0; j < materilArtDataList.Count; j++)
                {
                    if (materilArtDataList[j].type == type)
                    {
                        value = materilArtDataList[j].value;
                    }
                }

                // 提升属性
                double addProp = Convert.ToDouble(stageProp[1]);
                // 提升属性2
                double addProp2 = Convert.ToDouble(stageProp[2]);

                // 计算最终属性上限 = 属性上限 + 属性上限系数 * 等级
                float finalStageKProp = (float) (addProp +
                                                 Convert.ToDouble(stageKProp[1]) *
                                                 UserManager.Instance.UserInfo.level);
                // Same cap formulas as UIMartialArtPowerItem.SetData, so changing one without the
                // other makes the panel and this check disagree.
                float finalStageKProp2 = (float) (addProp2 +
                                                  Convert.ToDouble(stageKProp[1]) *
                                                  UserManager.Instance.UserInfo.level * 100);

                // Properties with both bonuses zero or negative are skipped and never block the
                // result.
                if (addProp > 0)
                {
                    if (value < finalStageKProp)
                    {
                        return false;
                    }
                }
                else if (addProp2 > 0)
                {
                    int tempInt;                   
                    // Rounds to three decimals the same way the panel does, so a value within
                    // rounding of the cap counts as finished.
                    tempInt = Mathf.RoundToInt(value*1000);
                    float tempFloat = tempInt*1f/1000f;
                    if (tempFloat < finalStageKProp2)
                    {
                        return false;
                    }
                }
            }
            // An empty stage_pro also yields true.
            return true;
        }

        /// <summary>
        /// 根据类型获取武学属性数值
        /// </summary>
        /// <param name="typeId">类型ID</param>
        /// <returns>当前类型的数值</returns>
        public float GetMartialArtDataByType(int typeId)
        {
            float value = 0;
            // A missing type leaves value at 0, so both paths return either the stored sum or 0.
            if (typeDataDic.TryGetValue((uint) typeId, out value) == false)
            {
                return value;
            }

            return value;
        }

        /// <summary>
        /// 武学属性是否建议提升(小于等于零不提示)
        /// </summary>
        /// <param name="attributeChangeDic">*属性：百分之多少</param>
        /// <returns></returns>
        public bool IsRecommended(Dictionary<AttributeType, double> attributeChangeDic)
        {
            // Builds a weighted sum of the changes from CommonObj row 1, with rate, intensity and
            // similar types divided by 100. For example, attack +10 with weight 1 adds 10, and
            // crit_rate +5 with weight 2 adds 0.1.
            double num = 0;
            foreach (var item in attributeChangeDic)
            {
                if (item.Key == AttributeType.hp)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_hp * attributeChangeDic[item.Key];
                }
                else if (item.Key == AttributeType.attack)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_atk * attributeChangeDic[item.Key];
                }
                else if (item.Key == AttributeType.defence)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_def * attributeChangeDic[item.Key];
                }
                else if (item.Key == AttributeType.crit_rate || item.Key == AttributeType.offset_crit_rate)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_cri * attributeChangeDic[item.Key] / 100;
                }
                else if (item.Key == AttributeType.block_rate || item.Key == AttributeType.offset_block_rate)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_break * attributeChangeDic[item.Key] / 100;
                }
                else if (item.Key == AttributeType.crit_intensity)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_cri_intensity * attributeChangeDic[item.Key] /
                           100;
                }
                else if (item.Key == AttributeType.block_intensity)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_break_intensity *
                           attributeChangeDic[item.Key] / 100;
                }
                else if (item.Key == AttributeType.skill_big_up || item.Key == AttributeType.skill_big_down)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_skill_big * attributeChangeDic[item.Key] / 100;
                }
                else if (item.Key == AttributeType.final_atk || item.Key == AttributeType.final_def)
                {
                    num += StaticData.GetData<CommonObj>(1).corps_study_final_atk * attributeChangeDic[item.Key] / 100;
                }
                else if (item.Key == AttributeType.control_rate || item.Key == AttributeType.out_of_control)
                {
                    // control_rate and out_of_control use the corps_study_cri weight.
                    num += StaticData.GetData<CommonObj>(1).corps_study_cri * attributeChangeDic[item.Key] / 100;
                }
                else
                {
                    // An unmatched type adds nothing after the log.
                    SuperDebug.LogError("属性类型：" + item.Key + "  没有对应的配置！！！！");
                }
            }
            // An empty dictionary or a non-positive net sum gives false.
            return num > 0;
        }
    }
}
