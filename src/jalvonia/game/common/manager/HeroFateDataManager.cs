/*
 * Tracks, for each fate id, which of its collect targets currently count as met, and answers UI
 * and stat queries from that record. SetData rebuilds the record from the hero list and static
 * data, and the server pushes hooked up by RegisterServerPush then add or remove single
 * conditions. IsConditionActive and IsFateFinish read the record, and most other queries build on
 * them: coloured descriptions and names, summed stat bonuses, and the activation panel. A separate
 * per-account local key per fate flags an activation whose animation has not been seen yet.
 * Queries only reflect current data after SetData has run.
 */
using System;
using System.Text;
using Assets.Scripts.lib.localData;
using jalvonia.game.common.network;
using game.data;
using game.modules.hero;
using game.common;
using MsgPb;
using System.Collections.Generic;

namespace jalvonia.game.common.manager
{
    public class HeroFateDataManager
    {
        /// <summary>
        /// Hex colour strings placed into rich-text colour tags by GetContainColorString. Met
        /// targets use orange, unmet ones grayness, and names of finished fates golden.
        /// </summary>
        public const string grayness = "808080FF";
        public const string orange = "FFC000FF";
        public const string golden = "B5F1FFFF";
        public const string white = "FFFFFFFF";
        public const string green = "46FF51FF";

        /// <summary>
        /// Prefix of the per-account local keys, formatted as "FateActivateAnimKey:{fateId}", that
        /// flag a fate activation.
        /// </summary>
        public const string FateActivateAnimKey = "FateActivateAnimKey";

        /// <summary>
        /// Maps fate_id to a fate record whose condition list holds the ids of collect targets that
        /// are currently met. IsConditionActive and IsFateFinish only read this dictionary.
        /// </summary>
        private Dictionary<int, herofate> _alreadyExistFate = new Dictionary<int, herofate>();

        /// <summary>
        /// Created on first access of Instance.
        /// </summary>
        private static HeroFateDataManager _instance;

        /// <summary>
        /// GetEnhance clears and refills this same dictionary on each call, so a caller holding an
        /// earlier result sees it change.
        /// </summary>
        private Dictionary<int, float> enhance = new Dictionary<int, float>();

        /// <summary>
        /// Accumulator for GetEnhaceByAttributeType, reset to zero at the start of each call.
        /// </summary>
        private float returnValue = 0;

        public HeroFateDataManager()
        {

        }

        public static HeroFateDataManager Instance
        {
            get { return _instance ?? (_instance = new HeroFateDataManager()); }
        }

        /// <summary>
        /// Only fate records are cleared; activation-animation keys in local account storage are
        /// left in place.
        /// </summary>
        public void Reset()
        {
            _alreadyExistFate.Clear();
        }

        /// <summary>
        /// Rebuilds from the full hero list: server fates first, then fates of unowned heroes from
        /// static data. Conditions of a fate_id reported by several heroes are merged.
        /// </summary>
        public void SetData(List<HeroInfoAll> msgs)
        {
            // Clearing first drops fates from an earlier call that are missing from msgs.
            _alreadyExistFate.Clear();

            foreach (HeroInfoAll msg in msgs)
            {
                // Example: hero A reports fate 7 with conditions [1,2] and hero B reports fate 7
                // with [2,3]. The entry keeps A's record and ends with [1,2,3].
                foreach (herofate fate in msg.fate.fate_item)
                {
                    if (!_alreadyExistFate.ContainsKey(fate.fate_id))
                    {
                        _alreadyExistFate.Add(fate.fate_id, fate);
                        continue;
                    }
                    foreach (int condition in fate.condition)
                    {
                        if (!_alreadyExistFate[fate.fate_id].condition.Contains(condition))
                        {
                            _alreadyExistFate[fate.fate_id].condition.Add(condition);
                        }
                    }
                }
            }

            // Runs after the server loop, so static-data fates only add entries or conditions and
            // never replace what the server reported.
            AddHaveNotHeroFate();
        }

        /// <summary>
        /// For every static hero the player does not own, builds that hero's fates from static data
        /// and merges them the same way SetData does. An unowned hero's fate therefore still
        /// records which of its targets the player already owns.
        /// </summary>
        private void AddHaveNotHeroFate()
        {
            Dictionary<int, HeroObj> heroObjDic = StaticData.GetDic<HeroObj>();
            Dictionary<int, HeroData> alreadyHeroDataDic = HeroDataManager.Instance.HeroDataDic;
            foreach (int key in heroObjDic.Keys)
            {
                if (!alreadyHeroDataDic.ContainsKey(key))
                {
                    List<herofate> list = GetHeroFate(key, alreadyHeroDataDic);
                    for (int i = 0; i < list.Count; i++)
                    {
                        herofate mHerofate = list[i];
                        if (!_alreadyExistFate.ContainsKey(mHerofate.fate_id))
                        {
                            _alreadyExistFate.Add(mHerofate.fate_id, mHerofate);
                        }
                        else
                        {
                            for (int j = 0; j < mHerofate.condition.Count; j++)
                            {
                                int condition = mHerofate.condition[j];
                                if (!_alreadyExistFate[mHerofate.fate_id].condition.Contains(condition))
                                {
                                    _alreadyExistFate[mHerofate.fate_id].condition.Add(condition);
                                }
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Builds fate records only for the hero's fates with active == 1, whose collect targets
        /// are hero ids (GetContainColorFateDecs looks them up as HeroObj). Each owned target
        /// becomes a condition. A fate with no owned targets still yields an entry, with an empty
        /// condition list.
        /// </summary>
        private List<herofate> GetHeroFate(int heroId, Dictionary<int, HeroData> alreadyHeroDataDic)
        {
            List<herofate> list = new List<herofate>();
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                HeroFateObj heroFate = StaticData.GetData<HeroFateObj>(heroObj.fate[i]);
                if (heroFate.active == 1)
                {
                    herofate mFate = new herofate();
                    mFate.fate_id = heroFate.ID;
                    for (int j = 0; j < heroFate.collect_target.Length; j++)
                    {
                        if (alreadyHeroDataDic.ContainsKey(heroFate.collect_target[j]))
                        {
                            mFate.condition.Add(heroFate.collect_target[j]);
                        }
                    }
                    list.Add(mFate);
                }
            }
            return list;
        }


        /// <summary>
        /// Routes the single-condition activation and deactivation pushes to ActiveFate and
        /// InactiveFate.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_FATE_ACTIVE, ActiveFate);
            NetService.Instance().RegisterFeedback(global::game.common.Command.RET_FATE_INACTIVE, InactiveFate);
        }

        /// <summary>
        /// The pushed condition is added whether or not active is true; the flag only decides
        /// whether the animation key is written. An unknown fate id first gets an empty record.
        /// </summary>
        private void ActiveFate(byte[] obj)
        {
            RetFateActive retFateActive = ProtobufHelper.DeSerialize<RetFateActive>(obj);
            if (retFateActive.active)
            {
                AddNewActivateFateRecord(retFateActive.fate_id);
            }

            if (!_alreadyExistFate.ContainsKey(retFateActive.fate_id))
            {
                herofate mHerofate = new herofate();
                mHerofate.fate_id = retFateActive.fate_id;
                _alreadyExistFate.Add(retFateActive.fate_id, mHerofate);
            }
            
            // A repeated push adds nothing, so InactiveFate's single Remove clears the condition.
            if (!_alreadyExistFate[retFateActive.fate_id].condition.Contains(retFateActive.condition))
            {
                _alreadyExistFate[retFateActive.fate_id].condition.Add(retFateActive.condition);
            }
        }

        /// <summary>
        /// An unknown fate id is ignored. Removing a condition that is absent leaves the list
        /// unchanged.
        /// </summary>
        private void InactiveFate(byte[] obj)
        {
            RetFateInactive retFateInactive = ProtobufHelper.DeSerialize<RetFateInactive>(obj);
            if (!_alreadyExistFate.ContainsKey(retFateInactive.fate_id))
            {
                return;
            }
            _alreadyExistFate[retFateInactive.fate_id].condition.Remove(retFateInactive.condition);
        }

        /// <summary>
        /// Wraps text in a rich-text colour tag, e.g. ("Sword", orange) gives
        /// &lt;color="#FFC000FF"&gt;Sword&lt;/color&gt;.
        /// </summary>
        public string GetContainColorString(string source, string color)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<color=\"#" + color + "\">" + source + "</color>");
            return sb.ToString();
        }

        /// <summary>
        /// When active == 1, targets are hero ids and show hero names; otherwise they are
        /// equipment-star ids and show equipment names. Each name is orange if its condition is met
        /// and grayness otherwise, and the names are joined by "、" with none after the last. The
        /// joined list then fills the desc template.
        /// </summary>
        public string GetContainColorFateDecs(int fateId)
        {
            HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(fateId);

            string str = null;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < heroFateObj.collect_target.Length; i++)
            {
                if (heroFateObj.active == 1)
                {
                    HeroObj heroObj = StaticData.GetData<HeroObj>(heroFateObj.collect_target[i]);
                    if (IsConditionActive(fateId, heroFateObj.collect_target[i]))
                    {
                        // Example: targets [a,b,c] with only b met give gray a、orange b、gray c.
                        if (i != heroFateObj.collect_target.Length - 1)
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(heroObj.name), orange) + "、");
                        }
                        else
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(heroObj.name), orange));
                        }
                    }
                    else
                    {
                        if (i != heroFateObj.collect_target.Length - 1)
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(heroObj.name), grayness) + "、");
                        }
                        else
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(heroObj.name), grayness));
                        }
                    }
                }
                else
                {
                    EquipmentStarObj equipmentStarObj = StaticData.GetData<EquipmentStarObj>(heroFateObj.collect_target[i]);
                    if (IsConditionActive(fateId, heroFateObj.collect_target[i]))
                    {
                        if (i != heroFateObj.collect_target.Length - 1)
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(equipmentStarObj.equipment_name), orange) + "、");
                        }
                        else
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(equipmentStarObj.equipment_name), orange));
                        }
                    }
                    else
                    {
                        if (i != heroFateObj.collect_target.Length - 1)
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(equipmentStarObj.equipment_name), grayness) + "、");
                        }
                        else
                        {
                            sb.Append(GetContainColorString(TextCsv.Load(equipmentStarObj.equipment_name), grayness));
                        }
                    }
                }
            }

            // For STR, AGI or INT the template receives the list, the localized result-type text
            // and fate_result. For any result type other than these and SKILLPENETRATE, str stays
            // null.
            if (heroFateObj.fate_result_type == (int)AttributeType.STR || heroFateObj.fate_result_type == (int)AttributeType.AGI ||
                heroFateObj.fate_result_type == (int)AttributeType.INT)
            {
                string fateResultType_zh = TextCsv.Load(heroFateObj.fate_result_type_test);
                string fateResult = heroFateObj.fate_result.ToString();
                str = TextCsv.Load(heroFateObj.desc, sb, fateResultType_zh, fateResult);
            }
            else if (heroFateObj.fate_result_type == (int)AttributeType.SKILLPENETRATE)
            {
                string skillName = string.Empty;
                // Only the first collect target decides the colour of the buff name.
                if (IsConditionActive(fateId, heroFateObj.collect_target[0]))
                {
                    skillName = GetContainColorString(TextCsv.Load(StaticData.GetData<BuffObj>(heroFateObj.open_skill).buff_name), orange);
                }
                else
                {
                    skillName = GetContainColorString(TextCsv.Load(StaticData.GetData<BuffObj>(heroFateObj.open_skill).buff_name), grayness);
                }
                str = TextCsv.Load(heroFateObj.desc, sb, skillName);
            }
            return str;
        }

        /// <summary>
        /// Returns one coloured name per fate of the hero, in heroObj.fate order. If the hero is
        /// unowned, every name is grayness even when the fate is finished. If the hero is owned, a
        /// name is golden when IsFateFinish is true and grayness otherwise.
        /// </summary>
        public string[] GetAllContainColorFateName(int heroId)
        {
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            string[] names = new string[heroObj.fate.Length];
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(heroObj.fate[i]);
                if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroId))
                {
                    names[i] = GetContainColorString(TextCsv.Load(heroFateObj.fate_name), grayness);
                }
                else if (IsFateFinish(heroFateObj.ID))
                {
                    names[i] = GetContainColorString(TextCsv.Load(heroFateObj.fate_name), golden);
                }
                else
                {
                    names[i] = GetContainColorString(TextCsv.Load(heroFateObj.fate_name), grayness);
                }
            }
            return names;
        } 

        /// <summary>
        /// True when every static collect target appears in the recorded condition list. A fate
        /// with zero targets counts as finished; an unrecorded fate with targets does not.
        /// </summary>
        public bool IsFateFinish(int fateId)
        {
            HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(fateId);
            for (int i = 0; i < heroFateObj.collect_target.Length; i++)
            {
                int conditionId = heroFateObj.collect_target[i];
                if (!IsConditionActive(fateId, conditionId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An unrecorded fate id has no met conditions.
        /// </summary>
        public bool IsConditionActive(int fateId, int conditionId)
        {
            if (!_alreadyExistFate.ContainsKey(fateId))
            {
                return false;
            }

            return _alreadyExistFate[fateId].condition.Contains(conditionId);
        }

        /// <summary>
        /// Scans the owned-hero dictionary key by key and returns true on the first key equal to
        /// heroId.
        /// </summary>
        public bool IsAlreadyHeroContainHero(int heroId)
        {
            Dictionary<int, HeroData> dic = HeroDataManager.Instance.HeroDataDic;
            foreach (KeyValuePair<int, HeroData> kvp in dic)
            {
                if (kvp.Key == heroId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sums fate_result / 100 per fate_result_type over the hero's finished fates. Example:
        /// finished STR fates with results 5 and 10 give {STR: 0.15}. The returned dictionary is
        /// the shared enhance field.
        /// </summary>
        public Dictionary<int, float> GetEnhance(HeroObj heroObj)
        {
            enhance.Clear();
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                if (IsFateFinish(heroObj.fate[i]))
                {
                    HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(heroObj.fate[i]);
                    if (enhance.ContainsKey(heroFateObj.fate_result_type))
                    {
                        enhance[heroFateObj.fate_result_type] += (heroFateObj.fate_result / 100.0f);
                    }
                    else
                    {
                        enhance.Add(heroFateObj.fate_result_type, (heroFateObj.fate_result / 100.0f));
                    }
                }
            }
            return enhance;
        }

        /// <summary>
        /// Gives the same sum as GetEnhance for a single attribute type. Every fate row is loaded,
        /// but IsFateFinish runs only when the type matches, because of the short-circuit
        /// &amp;&amp;.
        /// </summary>
        public float GetEnhaceByAttributeType(HeroObj heroObj, AttributeType attributeType)
        {
            returnValue = 0.0f;
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(heroObj.fate[i]);
                if ((int)attributeType == heroFateObj.fate_result_type && IsFateFinish(heroObj.fate[i]))
                {
                    returnValue += (heroFateObj.fate_result / 100.0f);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Opens the activation panel when at least one of the hero's fates is finished, and
        /// returns whether it opened. closeCallback reaches the panel through the model and is not
        /// called here when nothing opens.
        /// </summary>
        public bool TryOpenFateActivateView(int heroId, Action closeCallback)
        {
            if (HaveActivateFate(heroId))
            {
                HeroFateActivateViewModel model = new HeroFateActivateViewModel();
                model.targetHeroId = heroId;
                model.closeCallback = closeCallback;
                DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.NewFateActivateView, model);
                return true;
            }
            return false;
        }

        public void AddNewActivateFateRecord(int fateId)
        {
            // Stores 1 under the fate's key; NeedLookFateActivateAnim checks only that the key
            // exists.
            LocalAccountServerData.SetInt(string.Format("{0}:{1}", FateActivateAnimKey, fateId.ToString()), 1);
        }

        public void RemoveNewActivateFateRecord(int fateId)
        {
            // Deleting the key makes NeedLookFateActivateAnim false for this fate.
            LocalAccountServerData.DeleteKey(string.Format("{0}:{1}", FateActivateAnimKey, fateId.ToString()));
        }

        public bool NeedLookFateActivateAnim(int fateId)
        {
            // True from AddNewActivateFateRecord (called by ActiveFate when active is set) until
            // RemoveNewActivateFateRecord.
            return LocalAccountServerData.HasKey(string.Format("{0}:{1}", FateActivateAnimKey, fateId.ToString()));
        }

        /// <summary>
        /// Stops at the first finished fate of the hero.
        /// </summary>
        public bool HaveActivateFate(int heroId)
        {
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                if (IsFateFinish(heroObj.fate[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns every finished fate of the hero in heroObj.fate order; the activation-animation
        /// keys are not consulted here.
        /// </summary>
        public List<HeroFateObj> GetNewActivateFate(int heroId)
        {
            List<HeroFateObj> fateList = new List<HeroFateObj>();
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            for (int i = 0; i < heroObj.fate.Length; i++)
            {
                if (IsFateFinish(heroObj.fate[i]))
                {
                    HeroFateObj heroFateObj = StaticData.GetData<HeroFateObj>(heroObj.fate[i]);
                    fateList.Add(heroFateObj);
                }
            }
            return fateList;
        }
    }
}
