/*
 * Keeps the client-side record of which fashions each hero owns and wears, plus per-hero attribute
 * totals summed over the owned fashions. SetData creates the single instance on first use and
 * registers the model-change push. It then clears all maps and refills them from a HerosMsg;
 * Instance only returns what SetData built. AddFashion, FashionDataChange and the model-change
 * push update the maps afterwards, rebuild every hero's attribute totals and dispatch EventBus
 * events keyed by FashionTypeConst strings. The four dictionaries share hero IDs and fashion IDs
 * as keys, so each fashion ID in a hero's list is looked up in the global fashion map.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.data;
using game.modules.guild;
using MsgPb;
using System;
using System.Collections.Generic;

namespace game.modules.fashion
{
    //时装管理器
    public class FashionManager
    {
        /// <summary>
        /// Null until SetData runs, and null again after Dispose.
        /// </summary>
        private static FashionManager m_instance;
        //所有时装集合
        private Dictionary<int, FashionData> m_dictAllFashion;
        //格斗家当前穿着时装的集合
        private Dictionary<int, int> m_heroCurrentFashion;
        //格斗家拥有的所有时装集合
        private Dictionary<int, List<int>> m_dictHeroAllFashion;

        /// <summary>
        /// Maps hero ID, then attribute type, to a two-element total over every fashion the hero
        /// owns. Only the InitAllFashionAttribute overloads fill it; SetData and Init leave it
        /// empty.
        /// </summary>
        private Dictionary<int, Dictionary<AttributeType, double[]>> m_dictHeroFashionAttribute;

        private FashionManager()
        {
            m_dictAllFashion = new Dictionary<int, FashionData>();
            m_heroCurrentFashion = new Dictionary<int, int>();
            m_dictHeroAllFashion = new Dictionary<int, List<int>>();
            m_dictHeroFashionAttribute = new Dictionary<int, Dictionary<AttributeType, double[]>>();
        }

        public static FashionManager Instance
        {
            get
            {
                // Does not create the instance: before SetData it logs an error and returns null.
                if (m_instance == null)
                    FashionDebug.LogError("时装管理类还未初始化！");
                return m_instance;
            }
        }

        public Dictionary<int, FashionData> DictAllFashion { get { return m_dictAllFashion; } }

        //拥有的时装个数
        public int FashionCount
        {
            get
            {
                // Counts distinct fashion IDs across all heroes, since an ID held twice is stored
                // once.
                return m_dictAllFashion.Count;
            }
        }

        //除所有格斗家穿着的时装之外的时装个数
        public int ExtFashionCount
        {
            get
            {
                // Subtracts one worn fashion for each hero with a current entry; for example, 10
                // stored fashions and 4 heroes give 6.
                return m_dictAllFashion.Count - m_heroCurrentFashion.Count;
            }
        }

        //根据格斗家ID获取格斗家拥有的所有时装ID
        public List<FashionData> GetHeroFashion(int heroId)
        {
            List<FashionData> resultList = new List<FashionData>();
            // An unknown hero yields an empty list, whereas GetHeroExtFashion returns null in that
            // case.
            if (!m_dictHeroAllFashion.ContainsKey(heroId))
            {
                FashionDebug.LogError("未知的格斗家ID：" + heroId);
                return resultList;
            }
            List<int> heroFashion = m_dictHeroAllFashion[heroId];
            for (int i = 0; i < heroFashion.Count; i++)
            {
                int fashion_id = heroFashion[i];
                // Indexes the global map directly, so every ID in the hero's list needs an entry
                // there.
                resultList.Add(m_dictAllFashion[fashion_id]);
            }
            return resultList;
        }

        //获取格斗家除当前穿着之外的时装
        public List<FashionData> GetHeroExtFashion(int heroId)
        {
            if (!m_dictHeroAllFashion.ContainsKey(heroId))
            {
                FashionDebug.LogError("未知的格斗家ID：" + heroId);
                return null;
            }
            List<FashionData> resultList = new List<FashionData>();
            List<int> heroFashion = m_dictHeroAllFashion[heroId];
            for (int i = 0; i < heroFashion.Count; i++)
            {
                int id = heroFashion[i];
                // Skips only the worn ID: owning 101, 102 and 103 while wearing 102 returns 101
                // and 103.
                if (m_heroCurrentFashion[heroId] == id)
                {
                    continue;
                }
                resultList.Add(m_dictAllFashion[id]);
            }
            return resultList;
        }

        public bool HeroHasFashion(int heroId)
        {
            // True only when the hero owns more than one fashion, so a hero with a single fashion
            // returns false.
            if (m_dictHeroAllFashion != null 
                && m_dictHeroAllFashion.ContainsKey(heroId)
                && m_dictHeroAllFashion[heroId].Count > 1)
            {
                return true;
            }
            return false;
        }

        //获取格斗家当前穿着的时装
        public FashionData GetHeroCurrentFashion(int heroId)
        {
            if (!m_heroCurrentFashion.ContainsKey(heroId))
            {
                FashionDebug.LogError("未知的格斗家ID：" + heroId);
                return null;
            }
            // The worn ID may be absent from the global map, and then null is returned.
            if (!m_dictAllFashion.ContainsKey(m_heroCurrentFashion[heroId]))
            {
                FashionDebug.LogError("未拥有的时装ID：" + m_heroCurrentFashion[heroId]);
                return null;
            }
            return m_dictAllFashion[m_heroCurrentFashion[heroId]];
        }

        //根据时装ID获取时装
        public FashionData GetFashion(int fashionId)
        {
            if (!m_dictAllFashion.ContainsKey(fashionId))
            {
                FashionDebug.LogError("未知的时装ID：" + fashionId);
                return null;
            }
            return m_dictAllFashion[fashionId];
        }

        public double[] GetHeroFashionAttribute(int heroId, AttributeType type) {
            if (!m_dictHeroFashionAttribute.ContainsKey(heroId)) {
                // Unknown heroes and types get a fresh {0, 0} pair rather than null.
                return new double[2];
            }
            var attributeInfo = m_dictHeroFashionAttribute[heroId];
            if (!attributeInfo.ContainsKey(type)) {
                return new double[2];
            }
            // Returns the cached array itself, so writing into it changes the stored total until
            // the next rebuild.
            return attributeInfo[type];
        }

        /// <summary>
        /// Rebuilds totals for each hero in HeroDataManager's list; the public overload below does
        /// the same for the heroes named in a HerosMsg.
        /// </summary>
        private void InitAllFashionAttribute() {
            m_dictHeroFashionAttribute.Clear();
            for (int i = 0, length = HeroDataManager.Instance.HeroDataList.Count; i < length; i++) {
                int heroID = HeroDataManager.Instance.HeroDataList[i].ID;
                // A repeated hero ID keeps its first totals and is logged.
                if (m_dictHeroFashionAttribute.ContainsKey(heroID)) {
                    game.modules.equip.EquipDebug.LogError("重复的英雄ID：" + heroID);
                    continue;
                }
                // GetHeroAllFahionAttributes reads back through Instance, so m_instance and the
                // owned-fashion lists must already be set.
                m_dictHeroFashionAttribute.Add(heroID, FashionTools.GetHeroAllFahionAttributes(heroID));
            }
        }

        public void InitAllFashionAttribute(HerosMsg herosMsgData) {
            m_dictHeroFashionAttribute.Clear();
            for (int i = 0; i < herosMsgData.heros.Count; i++) {
                HeroInfoAll tempData = herosMsgData.heros[i];
                int heroID = tempData.hero.typeID;
                if (m_dictHeroFashionAttribute.ContainsKey(heroID)) {
                    game.modules.equip.EquipDebug.LogError("重复的英雄ID：" + heroID);
                    continue;
                }
                m_dictHeroFashionAttribute.Add(heroID, FashionTools.GetHeroAllFahionAttributes(heroID));
            }
        }

        //设置数据
        public static FashionManager SetData(HerosMsg herosMsgData)
        {
            // The push is registered only when the instance is first created; later calls reuse
            // the same object.
            if (m_instance == null)
            {
                m_instance = new FashionManager();
                m_instance.RegisterServerPush();
            }
            // Clearing first makes a repeat call replace the data, since Init's Dictionary.Add
            // would throw on keys that are already present.
            m_instance.DataClear();
            m_instance.Init(herosMsgData);
            return m_instance;
        }

        //释放资源
        public static void Dispose()
        {
            if (m_instance != null)
            {
                // Only drops the static reference; the next SetData builds a new instance with
                // empty maps.
                m_instance = null;
            }
        }

        //添加时装
        public void AddFashion(AddHero data)
        {
            // A hero already tracked is rejected whole, and nothing is stored for it.
            if (m_dictHeroAllFashion.ContainsKey(data.hero.hero.typeID))
            {
                FashionDebug.LogError("后端数据错误--->重复的ID：" + data.hero.hero.typeID);
                return;
            }
            // The hero's model value is stored as the ID of the worn fashion.
            m_heroCurrentFashion.Add(data.hero.hero.typeID, data.hero.hero.model);

            List<int> tempFashionList = new List<int>();
            for (int i = 0; i < data.hero.hero.fashionlist.Count; i++)
            {
                int fashionID = data.hero.hero.fashionlist[i].fashionid;
                tempFashionList.Add(fashionID);
                // A fashion ID already in the global map is logged and its first data kept, but
                // the ID still goes into this hero's list.
                if (m_dictAllFashion.ContainsKey(fashionID))
                {
                    FashionDebug.LogError("后端数据错误：重复的时装ID：" + fashionID);
                }
                else
                {
                    m_dictAllFashion.Add(fashionID,
                        new FashionData(data.hero.hero.fashionlist[i]));
                }

            }

            m_dictHeroAllFashion.Add(data.hero.hero.typeID, tempFashionList);
            // Totals are recomputed for all heroes, not just the new one.
            this.InitAllFashionAttribute();
            EventBus.Instance.Dispatch(FashionTypeConst.FASHION_EVENT_FASHION_COUNT_CHG);
        }

        //时装数据更新
        public void FashionDataChange(ChgHero chgHero)
        {
            if (!m_dictHeroAllFashion.ContainsKey(chgHero.hero.typeID))
            {
                FashionDebug.LogError("后端数据错误-->未知的英雄：" + chgHero.hero.typeID);
                return;
            }
            // These checks detect an unchanged message: the same fashion count, the same worn
            // model, every ID already owned and every end time equal. Only then does the method
            // return early with no events.
            bool isBreak = !(chgHero.hero.fashionlist.Count == m_dictHeroAllFashion[chgHero.hero.typeID].Count);
            if (!isBreak)
            {
                isBreak = !(chgHero.hero.model == m_heroCurrentFashion[chgHero.hero.typeID]);
            }

            if (!isBreak)
            {
                for (int i = 0; i < chgHero.hero.fashionlist.Count; i++)
                {
                    herofashion tempFashion = chgHero.hero.fashionlist[i];
                    List<int> tempList = m_dictHeroAllFashion[chgHero.hero.typeID];
                    if (!tempList.Contains(tempFashion.fashionid))
                    {
                        isBreak = true;
                        break;
                    }
                    FashionData tempData = DictAllFashion[tempFashion.fashionid];
                    if (tempData.EndTime != tempFashion.endtime)
                    {
                        isBreak = true;
                        break;
                    }
                }
                if (!isBreak)
                {
                    return;//未改变数据
                }
            }

            // Set when the global map gains, loses or replaces an entry; it decides whether the
            // count event fires at the end.
            bool haveChanged = false;//检测数据是否改变

            //移除过期时装
            for (int i = 0; i < m_dictHeroAllFashion[chgHero.hero.typeID].Count; i++)
            {
                // Walks the old list before it is replaced. For example, owning 101 and 102 with a
                // message listing 102 and 103 removes 101 here and adds 103 below.
                int fashionID = m_dictHeroAllFashion[chgHero.hero.typeID][i];
                bool found = false;
                for (int j = 0; j < chgHero.hero.fashionlist.Count; j++)
                {
                    if (chgHero.hero.fashionlist[j].fashionid == fashionID)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // Removes the fashion from the global map only; the hero's list is replaced
                    // wholesale after the add loop.
                    m_dictAllFashion.Remove(fashionID);
                    haveChanged = true;
                }
            }

            //添加新时装
            List<int> tempFashionList = new List<int>();
            for (int i = 0; i < chgHero.hero.fashionlist.Count; i++)
            {
                int fashionID = chgHero.hero.fashionlist[i].fashionid;
                tempFashionList.Add(fashionID);//存放该格斗家拥有的所有时装ID
                if (!m_dictAllFashion.ContainsKey(fashionID))
                {
                    m_dictAllFashion.Add(
                        chgHero.hero.fashionlist[i].fashionid,
                        new FashionData(chgHero.hero.fashionlist[i]));
                    haveChanged = true;
                    continue;
                }
                // An owned fashion whose end time changed is replaced by a new FashionData built
                // from the message.
                if (m_dictAllFashion[fashionID].EndTime
                    != (chgHero.hero.fashionlist[i].endtime))
                {
                    m_dictAllFashion[fashionID]
                        = new FashionData(chgHero.hero.fashionlist[i]);
                    haveChanged = true;
                }
            }
            m_dictHeroAllFashion[chgHero.hero.typeID] = tempFashionList;
            this.InitAllFashionAttribute();
            // Fires on every call that gets past the early return, even when only the worn model
            // changed.
            EventBus.Instance.Dispatch(FashionTypeConst.FASHION_EVENT_HERO_FASHION_COUNT_CHG);

            // A change of worn fashion alone leaves haveChanged false, so only this event and the
            // one above fire.
            if (m_heroCurrentFashion[chgHero.hero.typeID] != chgHero.hero.model)
            {
                m_heroCurrentFashion[chgHero.hero.typeID] = chgHero.hero.model;
                EventBus.Instance.Dispatch(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG);
            }

            if (haveChanged)
            {
                EventBus.Instance.Dispatch(FashionTypeConst.FASHION_EVENT_FASHION_COUNT_CHG);
            }
            return;
        }

        //格斗家时装更新
        private void FashionChgCallback(byte[] obj)
        {
            GuildManager.CheckResultAndCallback<HeroModelChg>(
                obj,
                null,
                (HeroModelChg fashion) =>
                {
                    // Both the hero and the new model must already be known; otherwise the push is
                    // logged and ignored.
                    if (!m_dictHeroAllFashion.ContainsKey(fashion.typeID))
                    {
                        FashionDebug.LogError("未知的格斗家ID：" + fashion.typeID);
                        return;
                    }
                    if (!m_dictAllFashion.ContainsKey(fashion.model))
                    {
                        FashionDebug.LogError("未知的时装ID" + fashion.model);
                        return;
                    }
                    m_heroCurrentFashion[fashion.typeID] = fashion.model;//格斗家更新了时装
                    this.InitAllFashionAttribute();
                    // After the totals are rebuilt, the newly worn FashionData is handed to the
                    // hero's HeroData.
                    HeroDataManager.Instance.HeroDataDic[fashion.typeID].SetFashionData(this.GetHeroCurrentFashion(fashion.typeID));
                    EventBus.Instance.Dispatch(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG);
                }
            );
        }

        private void RegisterServerPush()
        {
            // Links RET_SYNMODELCHG feedback to FashionChgCallback.
            NetService.Instance().RegisterFeedback(game.common.Command.RET_SYNMODELCHG, FashionChgCallback);
        }

        private void DataClear()
        {
            m_dictAllFashion.Clear();
            m_heroCurrentFashion.Clear();
            m_dictHeroAllFashion.Clear();
            m_dictHeroFashionAttribute.Clear();
        }

        private void Init(HerosMsg herosMsgData)
        {
            for (int i = 0; i < herosMsgData.heros.Count; i++)
            {
                HeroInfoAll tempData = herosMsgData.heros[i];

                // The model field gives the worn fashion, and a fashion ID seen twice keeps its
                // first data, as in AddFashion.
                m_heroCurrentFashion.Add(tempData.hero.typeID, tempData.hero.model);

                List<int> tempHeroFashion = new List<int>();
                for (int j = 0; j < tempData.hero.fashionlist.Count; j++)
                {
                    tempHeroFashion.Add(tempData.hero.fashionlist[j].fashionid);
                    if (m_dictAllFashion.ContainsKey(tempData.hero.fashionlist[j].fashionid))
                    {
                        FashionDebug.LogError("后端数据错误：重复的时装ID：" + tempData.hero.fashionlist[j].fashionid);
                    }
                    else
                    {
                        m_dictAllFashion.Add(
                            tempData.hero.fashionlist[j].fashionid,
                            new FashionData(tempData.hero.fashionlist[j]));
                    }
                }

                m_dictHeroAllFashion.Add(tempData.hero.typeID, tempHeroFashion);
            }
        }

    }
}
