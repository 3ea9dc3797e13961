/*
 * Caches hero formations for the main view (type 0), the campaign (type 1) and any other activity
 * type. The server list and a position-to-hero map are kept for each of the first two. Activity
 * formations are kept only as lists keyed by type. SetData loads everything at login, and the
 * RET_UP_FORMATION push handled by ChangeHeroPos replaces single formations and then announces
 * FinishSyncEmbattleInfo. Activity updates are written locally before the server is asked to save
 * them. The finders translate between heroes and 1-based positions, and a separate six-slot
 * scratch array holds temporary layouts.
 */
using System;
using System.Collections.Generic;
using game.common;
using game.data;
using game.modules;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.game.modules.DailyActivity;
using MsgPb;
using jalvonia.game.common.network;

namespace jalvonia.game.common.manager
{
    public class EmbattleDataManager 
    {
        private static EmbattleDataManager _instance;
        /// <summary>
        /// Number of formation slots. Positions run from 1 to this value.
        /// </summary>
        public readonly int EmbattleHeroNumMax = 6;

        private List<formationitem> _mainEmbattleDataList = new List<formationitem>();    //主界面英雄布阵
        private List<formationitem> _pveEmbattleDataList = new List<formationitem>();     //碰到boss布阵

        /// <summary>
        /// Position maps to hero id. Only the first entry for a given position is kept when the
        /// maps are built.
        /// </summary>
        private Dictionary<int, int> _mainEmbattleDataDic = new Dictionary<int, int>();
        private Dictionary<int, int> _pveEmbattleDataDic = new Dictionary<int, int>();
        //活动布阵
        private Dictionary<int, List<formationitem>> _activityEmbattleDic = new Dictionary<int, List<formationitem>>();

        /// <summary>
        /// Scratch layout indexed 0 to 5, separate from every server formation.
        /// </summary>
        private int[] m_TempEmbattle = new int[6];


        public EmbattleDataManager()
        {
        }

        public static EmbattleDataManager Instance
        {
            get { return _instance ?? (_instance = new EmbattleDataManager()); }
        }

        /// <summary>
        /// Must be called for UpateActivityInfo to receive "UpdateEmbattleInfo" events.
        /// </summary>
        public void InitEvent()
        {
            EventBus.Instance.Add("UpdateEmbattleInfo", UpateActivityInfo);
        }

        public List<formationitem> PveEmbattleDataList
        {
            get { return _pveEmbattleDataList; }
        }


        public Dictionary<int, int> MainEmbattleDataDic
        {
            get { return _mainEmbattleDataDic; }
            set { _mainEmbattleDataDic = value; }
        }

        public Dictionary<int, int> PveEmbattleDataDic
        {
            get { return _pveEmbattleDataDic; }
            set { _pveEmbattleDataDic = value; }
        }

        public Dictionary<int, List<formationitem>> ActicityEmbattleDic
        {
            get { return _activityEmbattleDic; }
        }


        /// <summary>
        /// Empties every cache. SetData calls it first so that a new login starts clean.
        /// </summary>
        public void Dispose()
        {
            _activityEmbattleDic.Clear();
            _pveEmbattleDataDic.Clear();
            _mainEmbattleDataDic.Clear();
            _pveEmbattleDataList.Clear();
            _mainEmbattleDataList.Clear();
        }


        //登录下发阵型数据
        public void SetData(List<RetFormation> embattleDataList)
        {
            Dispose();

            // Entries of type 0 and type 1 fill the main and campaign caches. Other types are not
            // read here, so activity formations are loaded on demand later.
            for (int i = 0; i < embattleDataList.Count; i++)
            {
                if (embattleDataList[i].type == 0)
                {
                    _mainEmbattleDataList = embattleDataList[i].hero_pos;

                    for (int j = 0; j < _mainEmbattleDataList.Count; j++)
                    {
                        var posId = _mainEmbattleDataList[j].pos;

                        if (!_mainEmbattleDataDic.ContainsKey(posId))
                        {
                            _mainEmbattleDataDic[posId] = _mainEmbattleDataList[j].heroid;
                        }
                    }
                }
                else if (embattleDataList[i].type == 1)
                {
                    _pveEmbattleDataList = embattleDataList[i].hero_pos;

                    for (int j = 0; j < _pveEmbattleDataList.Count; j++)
                    {
                        var posId = _pveEmbattleDataList[j].pos;

                        if (!_pveEmbattleDataDic.ContainsKey(posId))
                        {
                            _pveEmbattleDataDic[posId] = _pveEmbattleDataList[j].heroid;
                        }
                    }
                }
            }
        }

        //取出第一个已经上阵的英雄数据（用于第一次登陆生成主角）

        public HeroData GetFirstPveHeroData()
        {
            // Returns the first campaign entry with a positive hero id. The HeroDataDic indexer
            // throws if that hero is not loaded.
            for (int i = 0; i < _pveEmbattleDataList.Count; i++)
            {
                if (_pveEmbattleDataList[i].heroid > 0)
                {
                    return HeroDataManager.Instance.HeroDataDic[_pveEmbattleDataList[i].heroid];
                }
            }

            return null;
        }


        /// <summary>
        /// 通过布阵位置ID获取HeroData
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public HeroData getPveHeroDataByPos(int pos)
        {
            int heroID = 0;
            if (_pveEmbattleDataDic.ContainsKey(pos))
            {
                heroID = _pveEmbattleDataDic[pos];
                if (HeroDataManager.Instance.HeroDataDic.ContainsKey(heroID))
                {
                    return HeroDataManager.Instance.HeroDataDic[heroID];
                }
            }
            return null;
        }

        /// <summary>
        /// Collects every owned hero whose heroObj.ID is not a value in the campaign position map,
        /// that is, heroes not placed in the campaign formation.
        /// </summary>
        public List<HeroData> GetNoPosPveHeroDataList()
        {
            List<HeroData> listData = new List<HeroData>();

            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                int heroId = HeroDataManager.Instance.HeroDataList[i].heroObj.ID;
                if (!_pveEmbattleDataDic.ContainsValue(heroId))
                {
                    listData.Add(HeroDataManager.Instance.HeroDataList[i]);
                }
            }

            return listData;
        }

        /// <summary>
        /// 获取战役布阵的英雄列表
        /// </summary>
        /// <returns></returns>
        public List<HeroData> GetPveEmbattleHeroDataList()
        {
            var dataList = new List<HeroData>();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                for (int j = 0; j < _pveEmbattleDataList.Count; j++)
                {
                    if (_pveEmbattleDataList[j].heroid == HeroDataManager.Instance.HeroDataList[i].ID)
                    {
                        HeroDataManager.Instance.HeroDataList[i].source = _pveEmbattleDataList[j].pos - 1;
                        dataList.Add(HeroDataManager.Instance.HeroDataList[i]);
                        break;
                    }
                }
            }
            return dataList;
        }

        /// <summary>
        /// 获取战役布阵并按照战力排序的英雄列表
        /// </summary>
        /// <returns></returns>
        public List<HeroData> GetPveEmbattleHeroDataListByPower()
        {
            var dataList = new List<HeroData>();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                for (int j = 0; j < _pveEmbattleDataList.Count; j++)
                {
                    if (_pveEmbattleDataList[j].heroid == HeroDataManager.Instance.HeroDataList[i].ID)
                    {
                        HeroDataManager.Instance.HeroDataList[i].source = _pveEmbattleDataList[j].pos - 1;
                        dataList.Add(HeroDataManager.Instance.HeroDataList[i]);
                        break;
                    }
                }
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                dataList[i].ResetFightPower();
            }
            dataList.Sort((HeroData a, HeroData b) =>
            {
                return b.SaveFightPower.CompareTo(a.SaveFightPower);
            });

            return dataList;
        }

        /// <summary>
        /// 根据id得到pos
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetPosByHeroID(int id)
        {
            int posID = -1;
            for (int i = 0; i < _pveEmbattleDataList.Count; i++)
            {
                if (_pveEmbattleDataList[i].heroid == id)
                {
                    posID = _pveEmbattleDataList[i].pos;
                    break;
                }
            }
            return posID;
        }
        //根据ID取战役上得Position
        public int GetPvePosByHeroId(int id)
        {
            int posID = -1;
            formationitem fs = null;
            for (int i = 0; i < _pveEmbattleDataList.Count; i++)
            {
                if (_pveEmbattleDataList[i].heroid == id)
                {
                    fs = _pveEmbattleDataList[i];
                    break;
                }
            }

            if (fs != null)
            {
                posID = fs.pos - 1;
            }
            return posID;
        }
        /// <summary>
        /// Results are 0-based slots. For a non-campaign type the formation must already be cached,
        /// or the indexer throws.
        /// </summary>
        public int GetPosByHeroId(EmbattleType type, int heroId)
        {
            if (type == EmbattleType.PVEEMBATTLE)
            {
                return GetPvePosByHeroId(heroId);
            }
            else
            {
                List<formationitem> fs = _activityEmbattleDic[(int)type];
                for (int i = 0; i < fs.Count; i++)
                {
                    if (fs[i].heroid == heroId)
                    {
                        return fs[i].pos - 1;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// True when the hero appears anywhere in the campaign position map.
        /// </summary>
        public bool HeroIsOn(int heroId)
        {
            return _pveEmbattleDataDic.ContainsValue(heroId);
        }



        // 活动布阵
        public void GetActivityEmbattleInfo(EmbattleType type, System.Action<List<formationitem>> callBack)
        {
            List<formationitem> fs = null;
            if (_activityEmbattleDic.ContainsKey((int)type))
            {
                fs = _activityEmbattleDic[(int)type];
                if (callBack != null)
                {
                    callBack(fs);
                }
            }
            else
            {
                var req = new ReqActFormation();
                req.type = (int)type;
                DOAService.Instance.CallRemote(Command.REQ_ACT_FORMATION, req, Command.RET_ACT_FORMATION, (msg) =>
                {
                    // Reads the dictionary instead of the response, so it relies on the
                    // RET_UP_FORMATION push (ChangeHeroPos) having filled this type before this
                    // callback runs; if it has not, the indexer throws.
                    fs = _activityEmbattleDic[(int)type];
                    if (callBack != null)
                    {
                        callBack(fs);
                    }
                });
            }
        }
        /// <summary>
        /// Handles "UpdateEmbattleInfo". data[0] is the new list, data[1] is the type and an
        /// optional data[2] is a result callback. Uncached types are ignored, so the type must have
        /// been loaded before.
        /// </summary>
        private void UpateActivityInfo(SimpleEvent se)
        {
            if (_activityEmbattleDic.ContainsKey((int)se.data[1]))
            {
                List<formationitem> list = se.data[0] as List<formationitem>;
                _activityEmbattleDic[(int)se.data[1]] = list;
                ReqPveFormation embattleData = new ReqPveFormation();
                embattleData.type = (int)se.data[1];
                // Fresh formationitem copies carrying only heroid and pos are sent, so the request
                // is built apart from the cached list objects.
                for (int i = 0; i < list.Count; i++)
                {
                    formationitem fs = new formationitem();
                    fs.heroid = list[i].heroid;
                    fs.pos = list[i].pos;
                    embattleData.hero_pos.Add(fs);
                }
                DOAService.Instance.CallRemote(Command.REQ_UP_PVEFORMATION, embattleData, Command.RET_CODE_FORMATION, (msg) =>
                {
                    RetUpFormatCode code = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                    // The callback receives the result code whatever its value. Here the caller
                    // has to check for failure.
                    if (se.data.Length > 2)
                    {
                        Action<RetUpFormatCode> ac = (Action<RetUpFormatCode>)se.data[2];
                        if (ac != null)
                        {
                            ac(code);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The cache is overwritten before the server replies, so a rejected save leaves the local
        /// change in place. The action runs only when retcode is 0.
        /// </summary>
        public void UpdateEmbattleData(EmbattleType type, List<formationitem> list, Action action = null)
        {
            _activityEmbattleDic[(int)type] = list;
            ReqPveFormation embattleData = new ReqPveFormation();
            embattleData.type = (int)type;
            for (int i = 0; i < list.Count; i++)
            {
                formationitem fs = new formationitem();
                fs.heroid = list[i].heroid;
                fs.pos = list[i].pos;
                embattleData.hero_pos.Add(fs);
            }
            DOAService.Instance.CallRemote(Command.REQ_UP_PVEFORMATION, embattleData, Command.RET_CODE_FORMATION, (msg) =>
            {
                RetUpFormatCode code = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                if (code.retcode == 0 && action != null)
                {
                    action();
                }
            });
        }



        //====本地方法跟新阵型数据====
        public void RegisterServerPush()
        {
            // Must run before formation pushes arrive, or ChangeHeroPos never updates the caches.
            NetService.Instance().RegisterFeedback(Command.RET_UP_FORMATION, ChangeHeroPos);
        }

        private void ChangeHeroPos(byte[] msg)
        {
            var formationData = ProtobufHelper.DeSerialize<RetFormation>(msg);

            // Types 0 and 1 clear and rebuild their position map from the pushed list. Every other
            // type just stores the list under its type.
            if (formationData.type == 0)
            {
                _mainEmbattleDataDic.Clear();
                _mainEmbattleDataList = formationData.hero_pos;

                for (int j = 0; j < _mainEmbattleDataList.Count; j++)
                {
                    var posId = _mainEmbattleDataList[j].pos;

                    if (!_mainEmbattleDataDic.ContainsKey(posId))
                    {
                        _mainEmbattleDataDic[posId] = _mainEmbattleDataList[j].heroid;
                    }
                }
            }
            else if (formationData.type == 1)
            {
                _pveEmbattleDataDic.Clear();
                _pveEmbattleDataList = formationData.hero_pos;

                for (int j = 0; j < _pveEmbattleDataList.Count; j++)
                {
                    var posId = _pveEmbattleDataList[j].pos;

                    if (!_pveEmbattleDataDic.ContainsKey(posId))
                    {
                        _pveEmbattleDataDic[posId] = _pveEmbattleDataList[j].heroid;
                    }
                }
            }
            else
            {
                _activityEmbattleDic[formationData.type] = formationData.hero_pos;
            }

            // Listeners get the changed type in data[0], whichever cache was updated.
            var evt = new SimpleEvent(CardChangeEvent.FinishSyncEmbattleInfo);
            evt.data = new System.Object[] { formationData.type };
            EventBus.Instance.Dispatch(evt);
        }

        public void InitTempEmbattle()
        {
            for (int i = 0; i < m_TempEmbattle.Length; ++i)
            {
                m_TempEmbattle[i] = 0;
            }
        }

        //0~5
        public void UpdateTempEmbattle(int pos, int heroId)
        {
            if (pos > 5)
            {
                SuperDebug.LogWarning("=== Embattle position id is error!!! ===");
                return;
            }
            m_TempEmbattle[pos] = heroId;
        }

        /// <summary>
        /// Returns the internal array itself, so callers that change it change the scratch layout.
        /// </summary>
        public int[] GetTempEmbattle()
        {
            return m_TempEmbattle;
        }



        //添加阵型界面的需求：
        //选择一个英雄添加到阵型
        //如果阵型有空位:添加到第一个空位
        //如果没有空位 ：不能添加（界面上进不去）

        public int FindFirstEmptyEmbattlePosId(EmbattleType type)
        {
            List<formationitem> fs ;
            if (type == EmbattleType.PVEEMBATTLE)
            {
                fs = _pveEmbattleDataList;
            }
            else
            {
                fs = _activityEmbattleDic[(int)type];
            }

            int posId = 1;

            while (posId <= EmbattleHeroNumMax)
            {
                bool exist = false;
                for (int i = 0; i < fs.Count; ++i)
                {
                    if (fs[i].pos == posId)
                    {
                        exist = true;
                    }
                }
                if (exist)
                {
                    posId++;
                }
                else
                {
                    return posId;
                }
            }

            return posId;
        }

        //取出指定上阵英雄的阵位
        public int FindEmbattlePosIdByHeroId(EmbattleType type, int heroId)
        {
            List<formationitem> fs;
            if (type == EmbattleType.PVEEMBATTLE)
            {
                fs = _pveEmbattleDataList;
            }
            else
            {
                fs = _activityEmbattleDic[(int)type];
            }
            int posId = 1;

            for (int i = 0; i < fs.Count; ++i)
            {
                if (fs[i].heroid == heroId)
                {
                    posId = fs[i].pos;
                    break;
                }
            }

            return posId;
        }

        /// <summary>
        /// The dot shows only when the campaign formation has a free slot, some owned hero is not
        /// placed, and at least one remaining slot is unlocked.
        /// </summary>
        public bool IsNeedShowRedDots()
        {
            var heroNum = _pveEmbattleDataDic.Count;
            if (heroNum >= EmbattleHeroNumMax)
            {
                return false;
            }
            else if (GetNoPosPveHeroDataList().Count == 0)
            {
                return false;
            }
            else
            {
                string reaseon = null;
                // The loop starts at the current hero count, so Count<=i always holds inside it,
                // and the first unlocked unlock type, Formation_Pos_1_Open offset by i, returns
                // true. For example, with 3 heroes placed, i runs from 3 to 5.
                for (int i = heroNum; i < EmbattleHeroNumMax; i++)
                {
                    var funcUnlockType =(EFuncUnlockType)((int)EFuncUnlockType.Formation_Pos_1_Open+i);
                    if (UserManager.Instance.CheckFuncUnlock(funcUnlockType,out reaseon))
                    {
                        if (_pveEmbattleDataDic.Count<=i)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
