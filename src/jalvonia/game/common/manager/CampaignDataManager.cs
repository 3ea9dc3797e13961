/*
 * Holds the player's campaign progress as the server reports it and answers the game's questions
 * about unlocks, reward boxes, red dots, challenge letters and sweeps. Chapters and levels are
 * split into three difficulty sets by their configured chapter_type or level_type (1, 2, 3), and
 * combined dictionaries hold all of them. Setdata rebuilds everything from full server lists. The
 * handlers hooked by RegisterServerPush patch the same collections one chapter or level at a time.
 * Both paths then recompute per-chapter box flags, and AddNewChapter appends a successor chapter
 * once the newest chapter is finished. The newest chapter or level of a difficulty is the last
 * entry of its list, so list order carries meaning.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using jalvonia.game.common;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules;
using game.modules.vip;
using MsgPb;
using UnityEngine;
using game.CsvObj;

namespace jalvonia.game.common.manager
{
    /// <summary>
    /// A lazily created singleton: Instance builds one object on first access. The constructor is
    /// public, so any other instance made with new keeps its own separate collections.
    /// </summary>
    public class CampaignDataManager
    {
        private static CampaignDataManager _instance;
        /// <summary>
        /// Local account storage key for a challenge-letter flag; while it holds 1,
        /// GetChallengeLetterState returns 0 for every chapter.
        /// </summary>
        public static string LocalChallengeLetterData = "UIChallengeLetter";
        /// <summary>
        /// Config row with id 1, read once at construction; canMopUp10 and canMopUp50 take their
        /// thresholds from it.
        /// </summary>
        private CommonObj _commonObj;

        public static CampaignDataManager Instance
        {
            get { return _instance ?? (_instance = new CampaignDataManager()); }
        }

        public CampaignDataManager()
        {
            // Because this runs on the first Instance access, static data must already be loaded
            // before anything touches Instance.
            _commonObj = StaticData.GetData<CommonObj>(1);
        }

        public void InitEvent()
        {
            // Until this is called, the daily event never reaches UpdateLevelInfo and hard-level
            // use counts are never reset.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", UpdateLevelInfo);
        }

        /// <summary>
        /// Maps chapter id to true when that chapter has something claimable: a level box, a
        /// chapter star box or a challenge-letter reward. Setdata and both push handlers write it,
        /// and CheckoutChapterRedDot reads it.
        /// </summary>
        public Dictionary<int, bool> ChapterBoxStatusDic
        {
            get { return _chapterBoxStatusDic; }
        }

        ////当前章节类型难度
        private ChapterDiffType _curChapterDiffType = ChapterDiffType.NormalDiff;

        /// <summary>
        /// Setting this switches what PassChapterDic, ChapterList, GetCurChapterInfo,
        /// GetCurLevelInfo and CheckChapterIsOpen read; none of the stored data changes.
        /// </summary>
        public ChapterDiffType CurChapterDiffType
        {
            get { return _curChapterDiffType; }
            set { _curChapterDiffType = value; }
        }

        ////获取最后一次gameOver的关卡id
        public LevelLastStar LevelStarInfo;

        ////上一关通关信息
        public LevelInfoData LastLevelData { get; set; }

        public int OpenLevelId;

        //////总战斗力
        public float ContentValue;

        /// <summary>
        /// Returns the live dictionary of the selected difficulty, not a copy, and null for any
        /// other enum value such as ChapterDiffType.Null.
        /// </summary>
        public Dictionary<int, retChapter> PassChapterDic
        {
            get
            {
                if (CurChapterDiffType == ChapterDiffType.NormalDiff)
                {
                    return _passNormalChapterDic;
                }
                if (CurChapterDiffType == ChapterDiffType.HardDiff)
                {
                    return _passHardChapterDic;
                }
                if (CurChapterDiffType == ChapterDiffType.NightMareDiff)
                {
                    return _passEmChapterDic;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the live list of the selected difficulty; its last element is the current
        /// chapter. Setdata replaces these list objects, so a reference kept from before a Setdata
        /// no longer receives updates.
        /// </summary>
        public List<retChapter> ChapterList
        {
            get
            {
                if (CurChapterDiffType == ChapterDiffType.NormalDiff)
                {
                    return _normalChapterList;
                }
                if (CurChapterDiffType == ChapterDiffType.HardDiff)
                {
                    return _hardChapterList;
                }
                if (CurChapterDiffType == ChapterDiffType.NightMareDiff)
                {
                    return _emChapterList;
                }
                return null;
            }
        }

        public void Clear()
        {
            ContentValue = 0;
        }

        //每日重置
        private void UpdateLevelInfo(SimpleEvent se)
        {
            // Daily reset: walks every known level and sets use_num to 0 on those whose config
            // level_type is 2. The same retMiss objects sit in the hard dictionary and list, so
            // those see the change too.
            var enumerator = _passLevelDic.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;
                if (StaticData.GetData<CustomeLevelObj>(item.Value.missid).level_type == 2)
                {
                    // Only a field of the stored value changes and the dictionary itself is
                    // untouched, which keeps the enumerator valid.
                    enumerator.Current.Value.use_num = 0;
                }
            }
            // Tells listeners to redraw the remaining-attempt text after the counts change.
            EventBus.Instance.Dispatch("UpdateHardLevelInfoText");
        }

        public void Setdata(chaptlist chapterList, missionlist levelList)
        {
            // Collects every configured chapter id; chapters from the server that are absent from
            // the config are left out of every chapter collection below.
            _staticChapterList.Clear();
            List<CustomeChapterObj> chapter = StaticData.GetList<CustomeChapterObj>();
            for (int i = 0; i < chapter.Count; ++i)
            {
                _staticChapterList.Add(chapter[i].ID);
            }

            // Keeps the server's order, so the last chapter of each type in the server list
            // becomes the current chapter of that difficulty.
            _normalChapterList = chapterList.cplist.FindAll(x =>
                _staticChapterList.Contains(x.chapterid) &&
                StaticData.GetData<CustomeChapterObj>(x.chapterid).chapter_type == 1);
            // Level lists are filtered only by level_type, not against the configured chapters;
            // every missid must still have a config row, or the lookup inside the predicate fails.
            _normalLevelList = levelList.misslist.FindAll(x => StaticData.GetData<CustomeLevelObj>(x.missid).level_type == 1);
            // Dictionaries are cleared and refilled in place, while the lists above are replaced
            // by new objects from FindAll.
            _passNormalChapterDic.Clear();

            for (int i = 0; i < _normalChapterList.Count; ++i)
            {
                // Indexer assignment means a duplicated id keeps the last entry in the dictionary,
                // while the list still holds both copies.
                _passNormalChapterDic[_normalChapterList[i].chapterid] = _normalChapterList[i];
            }
            _passNormalLevelDic.Clear();
            for (int i = 0; i < _normalLevelList.Count; ++i)
            {
                _passNormalLevelDic[_normalLevelList[i].missid] = _normalLevelList[i];
            }
            _hardChapterList = chapterList.cplist.FindAll(x =>
                _staticChapterList.Contains(x.chapterid) &&
                StaticData.GetData<CustomeChapterObj>(x.chapterid).chapter_type == 2);
            _hardLevelList = levelList.misslist.FindAll(x => StaticData.GetData<CustomeLevelObj>(x.missid).level_type == 2);
            _passHardChapterDic.Clear();
            for (int i = 0; i < _hardChapterList.Count; ++i)
            {
                _passHardChapterDic[_hardChapterList[i].chapterid] = _hardChapterList[i];
            }
            _passHardLevelDic.Clear();
            for (int i = 0; i < _hardLevelList.Count; ++i)
            {
                _passHardLevelDic[_hardLevelList[i].missid] = _hardLevelList[i];
            }

            _emChapterList = chapterList.cplist.FindAll(x =>
                _staticChapterList.Contains(x.chapterid) &&
                StaticData.GetData<CustomeChapterObj>(x.chapterid).chapter_type == 3);
            _emLevelList = levelList.misslist.FindAll(x => StaticData.GetData<CustomeLevelObj>(x.missid).level_type == 3);
            _passEmChapterDic.Clear();

            for (int i = 0; i < _emChapterList.Count; ++i)
            {
                _passEmChapterDic[_emChapterList[i].chapterid] = _emChapterList[i];
            }

            _passEmLevelDic.Clear();
            for (int i = 0; i < _emLevelList.Count; ++i)
            {
                _passEmLevelDic[_emLevelList[i].missid] = _emLevelList[i];
            }

            // The combined chapter dictionary spans all three difficulties but keeps the
            // configured-chapter filter.
            _passChapterDic.Clear();
            for (int i = 0; i < chapterList.cplist.Count; ++i)
            {
                if (_staticChapterList.Contains(chapterList.cplist[i].chapterid))
                {
                    _passChapterDic[chapterList.cplist[i].chapterid] = chapterList.cplist[i];
                }
            }
            _passLevelDic.Clear();
            for (int i = 0; i < levelList.misslist.Count; ++i)
            {
                // The combined level dictionary takes every server level of any type, so
                // LevelIsOpen and LevelIsPass also see levels outside types 1 to 3.
                _passLevelDic[levelList.misslist[i].missid] = levelList.misslist[i];
            }
            // Must come after all the lists and dictionaries are filled, because it reads the last
            // chapter of each list and the per-difficulty level dictionaries.
            AddNewChapter();

            // Runs after AddNewChapter so that an appended successor chapter counts as the newest
            // chapter when local effect states are written.
            SavePlayerData();
            // Box flags are computed only for chapters in the server list; successor chapters
            // added by AddNewChapter get no entry here.
            SetChapterBoxStatusData(chapterList.cplist);

            // For chapters that have a challenge letter configured, tells the server when the
            // letter's trigger level or completion level has been passed and the matching state is
            // not yet 1.
            var chapters = StaticData.GetList<CustomeChapterObj>();
            for (int i = 0; i < chapters.Count; i++)
            {
                if (chapters[i].challenge_letter_get_id == 0)
                {
                    continue;
                }
                // The lookup uses the combined dictionary, so chapters the player does not have
                // yet return null and send nothing.
                var chapterInfo = GetChapterInfoById(chapters[i].ID);
                if (chapterInfo != null && chapterInfo.challenge_mail_start_play_state != 1
                    && LevelIsPass(chapters[i].challenge_letter_get_id))
                {
                    // Fire-and-forget requests: the callbacks are empty, and the local retChapter
                    // state is not changed here.
                    var req = new reqChallengeMailStartPlayState();
                    req.chpid = chapters[i].ID;
                    DOAService.Instance.CallRemote<reqChallengeMailStartPlayState>(Command.REQ_CHALLENGE_MAIL_START_PLAY_STATE,
                        req, Command.RET_CHALLENGE_MAIL_START_PLAY_STATE, delegate (byte[] bytes) { });
                }
                if (chapterInfo != null && chapterInfo.challenge_mail_end_play_state != 1
                    && LevelIsPass(chapters[i].challenge_letter_complete_id))
                {
                    var req = new reqChallengeMailEndPlayState();
                    req.chpid = chapters[i].ID;
                    DOAService.Instance.CallRemote<reqChallengeMailEndPlayState>(Command.REQ_CHALLENGE_MAIL_END_PLAY_STATE,
                        req, Command.RET_CHALLENGE_MAIL_START_PLAY_STATE, delegate (byte[] bytes) { });
                }
            }
        }

        //获取关卡可领取宝箱状态，刷新章节宝箱状态
        private void SetChapterBoxStatusData(List<retChapter> chapterList)
        {
            // A chapter's flag is true if any of three checks finds something claimable: an
            // unopened level box, a reached but unclaimed chapter star box, or challenge-letter
            // state 2. Entries for chapters missing from the passed list are left unchanged,
            // because the dictionary is never cleared.
            for (int i = 0; i < chapterList.Count; ++i)
            {
                if (_staticChapterList.Contains(chapterList[i].chapterid))
                {
                    bool haveOpen = GetAllLevelBoxOpen(chapterList[i].chapterid) || GetChapterAllBoxOpen(chapterList[i].chapterid) || HasChallengeLetterAwardGet(chapterList[i].chapterid);
                    if (_chapterBoxStatusDic.ContainsKey(chapterList[i].chapterid))
                    {
                        _chapterBoxStatusDic[chapterList[i].chapterid] = haveOpen;
                    }
                    else
                    {
                        _chapterBoxStatusDic.Add(chapterList[i].chapterid, haveOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the newest chapters of each difficulty into local storage, keyed by chapter id
        /// as a string. Keys for every chapter before the last two are deleted. The second-to-last
        /// moves from 2 to 1 once all its levels are present. The last is seeded with 0 (no stars)
        /// or 2, or moved from 2 to 1 once finished. For a list of chapters A, B, C: A's key is
        /// removed, B may change 2 to 1, and C is seeded or advanced.
        /// </summary>
        private void SavePlayerData()
        {
            int chapterId = 0;
            for (int i = 0; i < _normalChapterList.Count; ++i)
            {
                chapterId = _normalChapterList[i].chapterid;
                //本地保存，存储章节特效暂时用不到
                if (i < _normalChapterList.Count - 2)
                {
                    if (LocalAccountServerData.HasKey(chapterId.ToString()))
                    {
                        LocalAccountServerData.DeleteKey(chapterId.ToString());
                    }
                }
                else if (i == _normalChapterList.Count - 2)
                {
                    if (NormalChapterIsFinish(chapterId))
                    {
                        int indexNm = LocalAccountServerData.GetInt(chapterId.ToString());
                        if (indexNm == 2)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
                else
                {
                    bool hasKey = LocalAccountServerData.HasKey(chapterId.ToString());
                    if (!hasKey)
                    {
                        // A newly unlocked chapter with no stars starts at 0; ChapterEffectIsShow
                        // later turns that into 2 on the first viewing.
                        if (_passNormalChapterDic[chapterId].star_num == 0)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 0);
                        }
                        else
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 2);
                        }
                    }
                    else
                    {
                        if (NormalChapterIsFinish(chapterId) && (LocalAccountServerData.GetInt(chapterId.ToString()) == 2))
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
            }

            // The hard set follows the same three-position rules as the normal loop, with finish
            // checked against hard levels.
            for (int i = 0; i < _hardChapterList.Count; ++i)
            {
                chapterId = _hardChapterList[i].chapterid;
                //本地保存，存储章节特效暂时用不到
                if (i < _hardChapterList.Count - 2)
                {
                    if (LocalAccountServerData.HasKey(chapterId.ToString()))
                    {
                        LocalAccountServerData.DeleteKey(chapterId.ToString());
                    }
                }
                else if (i == _hardChapterList.Count - 2)
                {
                    if (HardChapterIsFinish(chapterId))
                    {
                        int indexHd = LocalAccountServerData.GetInt(chapterId.ToString());
                        if (indexHd == 2)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
                else
                {
                    bool hasKey = LocalAccountServerData.HasKey(chapterId.ToString());
                    if (!hasKey)
                    {
                        if (_passHardChapterDic[chapterId].star_num == 0)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 0);
                        }
                        else
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 2);
                        }
                    }
                    else
                    {
                        if (HardChapterIsFinish(chapterId) && LocalAccountServerData.GetInt(chapterId.ToString()) == 2)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
            }

            // The nightmare set follows the same rules again, with finish checked against
            // nightmare levels.
            for (int j = 0; j < _emChapterList.Count; ++j)
            {
                chapterId = _emChapterList[j].chapterid;
                //本地保存，存储章节特效暂时用不到
                if (j < _emChapterList.Count - 2)
                {
                    if (LocalAccountServerData.HasKey(chapterId.ToString()))
                    {
                        LocalAccountServerData.DeleteKey(chapterId.ToString());
                    }
                }
                else if (j == _emChapterList.Count - 2)
                {
                    if (EmChapterIsFinish(chapterId))
                    {
                        int indexEm = LocalAccountServerData.GetInt(chapterId.ToString());
                        if (indexEm == 2)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
                else
                {
                    bool hasKey = LocalAccountServerData.HasKey(chapterId.ToString());
                    if (!hasKey)
                    {
                        if (_passEmChapterDic[chapterId].star_num == 0)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 0);
                        }
                        else
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 2);
                        }
                    }
                    else
                    {
                        if (EmChapterIsFinish(chapterId) && LocalAccountServerData.GetInt(chapterId.ToString()) == 2)
                        {
                            LocalAccountServerData.SetInt(chapterId.ToString(), 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored state as it was before this call, and returns 2 when no key exists.
        /// Reading it advances two states, so each effect fires once: a stored 0 returns 0 and
        /// becomes 2, and a stored 1 returns 1 and becomes 3. Any other stored value is returned
        /// unchanged.
        /// </summary>
        public int ChapterEffectIsShow(int id)
        {
            //0的时候是未解锁，1的时候是播完了，2的时候进入
            int nIndex = 2;
            if (LocalAccountServerData.HasKey(id.ToString()))
            {
                nIndex = LocalAccountServerData.GetInt(id.ToString());
                if (nIndex == 0)
                {
                    LocalAccountServerData.SetInt(id.ToString(), 2);
                    SuperDebug.Log(id + "第一次进入，播放特效");
                }
                else if (nIndex == 1)
                {
                    LocalAccountServerData.SetInt(id.ToString(), 3);
                    SuperDebug.Log(id + "全部通关，播放特效");
                }
            }
            return nIndex;
        }


        public void RegisterServerPush()
        {
            // Each push patches the current collections; a later Setdata clears them and rebuilds
            // from its own lists.
            NetService.Instance().RegisterFeedback(Command.RET_SINGLE_MISS, LevelInfoUpate);
            NetService.Instance().RegisterFeedback(Command.RET_SINGLE_CHAPTER, ChapterInfoUpdate);
        }

        /// <summary>
        /// Places a single pushed level into its difficulty's dictionary and list. An unknown
        /// missid is appended, which makes it the current level for GetCurLevelInfo. A known one is
        /// replaced in place, so its position stays the same. Levels of any other type reach only
        /// the combined dictionary. This handler does not call AddNewChapter, so a successor
        /// chapter is appended only when a chapter push or Setdata runs.
        /// </summary>
        private void LevelInfoUpate(byte[] data)
        {
            retMiss leveldata = ProtobufHelper.DeSerialize<retMiss>(data);
            int levelType = StaticData.GetData<CustomeLevelObj>(leveldata.missid).level_type;
            switch (levelType)
            {
                case 1:
                    _passNormalLevelDic[leveldata.missid] = leveldata;
                    int normalLevelIndex = _normalLevelList.FindIndex(x => x.missid == leveldata.missid);
                    if (normalLevelIndex < 0)
                    {
                        _normalLevelList.Add(leveldata);
                    }
                    else
                    {
                        _normalLevelList[normalLevelIndex] = leveldata;
                    }
                    break;
                case 2:
                    _passHardLevelDic[leveldata.missid] = leveldata;
                    int hardLevelIndex = _hardLevelList.FindIndex(x => x.missid == leveldata.missid);
                    if (hardLevelIndex < 0)
                    {
                        _hardLevelList.Add(leveldata);
                    }
                    else
                    {
                        _hardLevelList[hardLevelIndex] = leveldata;
                    }
                    break;
                case 3:
                    _passEmLevelDic[leveldata.missid] = leveldata;
                    int emLevelIndex = _emLevelList.FindIndex(x => x.missid == leveldata.missid);
                    if (emLevelIndex < 0)
                    {
                        _emLevelList.Add(leveldata);
                    }
                    else
                    {
                        _emLevelList[emLevelIndex] = leveldata;
                    }
                    break;
            }
            // The combined dictionary is updated for every type, after the per-difficulty switch.
            _passLevelDic[leveldata.missid] = leveldata;
            CustomeLevelObj curLevelInfo = StaticData.GetData<CustomeLevelObj>(leveldata.missid);
            //客户端只走通关数据下发，不会有宝箱数据变化
            bool isOpen = GetAllLevelBoxOpen(curLevelInfo.chapter_id) || GetChapterAllBoxOpen(curLevelInfo.chapter_id, leveldata.missid) || HasChallengeLetterAwardGet(curLevelInfo.chapter_id);
            if (_chapterBoxStatusDic.ContainsKey(curLevelInfo.chapter_id))
            {
                _chapterBoxStatusDic[curLevelInfo.chapter_id] = isOpen;
            }
            else
            {
                _chapterBoxStatusDic.Add(curLevelInfo.chapter_id, isOpen);
            }
            // Broadcast after the flag is stored, so red-dot listeners read the updated value.
            EventBus.Instance.Dispatch("REFESHREDPOINT");
        }

        /// <summary>
        /// Places a pushed chapter into its difficulty set by chapter_type, using the same
        /// replace-or-append rule as the level push. It then lets AddNewChapter unlock a successor
        /// and recomputes the chapter's box flag. Unlike Setdata, it does not check the chapter
        /// against the configured chapter list.
        /// </summary>
        private void ChapterInfoUpdate(byte[] data)
        {
            var chapterData = ProtobufHelper.DeSerialize<retChapter>(data);
            int levelType = StaticData.GetData<CustomeChapterObj>(chapterData.chapterid).chapter_type;

            switch (levelType)
            {
                case 1:
                    _passNormalChapterDic[chapterData.chapterid] = chapterData;
                    int normalChapterIndex = _normalChapterList.FindIndex(x => x.chapterid == chapterData.chapterid);
                    if (normalChapterIndex == -1)
                    {
                        _normalChapterList.Add(chapterData);
                    }
                    else
                    {
                        _normalChapterList[normalChapterIndex] = chapterData;
                    }
                    break;
                case 2:
                    _passHardChapterDic[chapterData.chapterid] = chapterData;
                    int hardChapterIndex = _hardChapterList.FindIndex(x => x.chapterid == chapterData.chapterid);
                    if (hardChapterIndex == -1)
                    {
                        _hardChapterList.Add(chapterData);
                    }
                    else
                    {
                        _hardChapterList[hardChapterIndex] = chapterData;
                    }
                    break;
                case 3:
                    _passEmChapterDic[chapterData.chapterid] = chapterData;
                    int emChapterIndex = _emChapterList.FindIndex(x => x.chapterid == chapterData.chapterid);
                    if (emChapterIndex == -1)
                    {
                        _emChapterList.Add(chapterData);
                    }
                    else
                    {
                        _emChapterList[emChapterIndex] = chapterData;
                    }
                    break;
            }
            _passChapterDic[chapterData.chapterid] = chapterData;
            // Runs after the pushed chapter is stored, so a push that makes the newest chapter
            // complete appends its successor immediately.
            AddNewChapter();
            //客户端只走通关数据下发，不会有宝箱数据变化
            bool isOpen = GetAllLevelBoxOpen(chapterData.chapterid) || GetChapterAllBoxOpen(chapterData.chapterid) || HasChallengeLetterAwardGet(chapterData.chapterid);
            if (_chapterBoxStatusDic.ContainsKey(chapterData.chapterid))
            {
                _chapterBoxStatusDic[chapterData.chapterid] = isOpen;
            }
            else
            {
                _chapterBoxStatusDic.Add(chapterData.chapterid, isOpen);
            }
            EventBus.Instance.Dispatch("REFESHREDPOINT");
        }
        /// <summary>
        /// For each difficulty, looks at the last chapter only. If every configured level of it is
        /// present in that difficulty's level dictionary and the config names a next_chapter_id
        /// above 0, a placeholder chapter with zero stars and zero award flag is created. At most
        /// one chapter per difficulty advances per call.
        /// </summary>
        private void AddNewChapter()
        {
            //检测下一章节
            var curNormalChapterInfo = GetCurChpaterInfo(ChapterDiffType.NormalDiff);
            if (curNormalChapterInfo != null)
            {
                if (NormalChapterIsFinish(curNormalChapterInfo.chapterid)) //章节通关
                {
                    CustomeChapterObj chapterData = StaticData.GetData<CustomeChapterObj>(curNormalChapterInfo.chapterid);
                    if (chapterData.next_chapter_id > 0)
                    {
                        retChapter newChpterData = new retChapter();
                        newChpterData.chapterid = chapterData.next_chapter_id;
                        newChpterData.award_flag = 0;
                        newChpterData.star_num = 0;
                        // The combined entry is overwritten unconditionally, whereas
                        // AddPassNormalChapter keeps an existing entry of the difficulty's own
                        // dictionary.
                        _passChapterDic[newChpterData.chapterid] = newChpterData;
                        // The successor goes into the same difficulty set as the current chapter,
                        // whatever its own configured chapter_type is.
                        AddPassNormalChapter(newChpterData);
                    }
                }
            }

            var curHardChapterInfo = GetCurChpaterInfo(ChapterDiffType.HardDiff);
            if (curHardChapterInfo != null)
            {
                if (HardChapterIsFinish(curHardChapterInfo.chapterid)) //章节通关
                {
                    CustomeChapterObj chapterData = StaticData.GetData<CustomeChapterObj>(curHardChapterInfo.chapterid);
                    if (chapterData.next_chapter_id > 0)
                    {
                        retChapter newChpterData = new retChapter();
                        newChpterData.chapterid = chapterData.next_chapter_id;
                        newChpterData.award_flag = 0;
                        newChpterData.star_num = 0;
                        _passChapterDic[newChpterData.chapterid] = newChpterData;
                        AddPassHardChapter(newChpterData);
                    }
                }
            }

            var curEmChapterInfo = GetCurChpaterInfo(ChapterDiffType.NightMareDiff);
            if (curEmChapterInfo != null)
            {
                if (EmChapterIsFinish(curEmChapterInfo.chapterid)) //章节通关
                {
                    CustomeChapterObj chapterData = StaticData.GetData<CustomeChapterObj>(curEmChapterInfo.chapterid);
                    if (chapterData.next_chapter_id > 0)
                    {
                        retChapter newChpterData = new retChapter();
                        newChpterData.chapterid = chapterData.next_chapter_id;
                        newChpterData.award_flag = 0;
                        newChpterData.star_num = 0;
                        _passChapterDic[newChpterData.chapterid] = newChpterData;
                        AddPassEmChapter(newChpterData);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing if the chapter is already known for this difficulty. Otherwise it appends
        /// the chapter, which makes it the current chapter, and re-runs SavePlayerData for all
        /// three difficulties.
        /// </summary>
        public void AddPassNormalChapter(retChapter newPassChapter)
        {
            if (!_passNormalChapterDic.ContainsKey(newPassChapter.chapterid))
            {
                _passNormalChapterDic[newPassChapter.chapterid] = newPassChapter;
                _normalChapterList.Add(newPassChapter);
                SavePlayerData();
            }
        }

        public void AddPassHardChapter(retChapter newPassChapter)
        {
            if (!_passHardChapterDic.ContainsKey(newPassChapter.chapterid))
            {
                _passHardChapterDic[newPassChapter.chapterid] = newPassChapter;
                _hardChapterList.Add(newPassChapter);
                SavePlayerData();
            }
        }

        public void AddPassEmChapter(retChapter newPassChapter)
        {
            if (!_passEmChapterDic.ContainsKey(newPassChapter.chapterid))
            {
                _passEmChapterDic[newPassChapter.chapterid] = newPassChapter;
                _emChapterList.Add(newPassChapter);
                SavePlayerData();
            }

        }

        /// <summary>
        /// The type argument is not used; the lookup always goes to the combined dictionary and
        /// returns null when the level is unknown.
        /// </summary>
        public retMiss GetLevelInfoById(int levelId, ChapterDiffType type = ChapterDiffType.Null)
        {
            retMiss passLevel = null;
            if (_passLevelDic.TryGetValue(levelId, out passLevel))
            {
                return passLevel;
            }
            return null;
        }

        /// <summary>
        /// Checks only the normal list, whatever CurChapterDiffType is, and returns false when that
        /// list is empty.
        /// </summary>
        public bool checkOutLevelIsLast(int levelId)
        {
            if ((_normalLevelList.Count > 0) && (_normalLevelList[_normalLevelList.Count - 1].missid == levelId))
            {
                return true;
            }
            return false;
        }

        public retChapter GetNormalChapterInfoById(int chapterId)
        {
            return null;
        }

        public retChapter GetCurNormalChapterInfo()
        {
            return null;
        }

        /// <summary>
        /// Reads the combined dictionary, which also holds the placeholder chapters created by
        /// AddNewChapter.
        /// </summary>
        public retChapter GetChapterInfoById(int chapterId)
        {
            retChapter chapterInfo = null;
            if (_passChapterDic.TryGetValue(chapterId, out chapterInfo))
            {
                return chapterInfo;
            }
            return null;
        }

        /// <summary>
        /// Conditions are strings of '$'-separated entries, each written as type%value. Only the
        /// first chapter entry is read, and type 2 there gives the required player level. For the
        /// level, type 1 names a prerequisite level, type 2 a player level (default 9999), and type
        /// 0 clears both. Later entries override earlier ones. For example, chapter "2%10" with
        /// level "1%1001" needs player level 10 or more and level 1001 in the combined dictionary.
        /// </summary>
        public bool CheckLevelCanEnterById(int levelId)
        {
            int levelConditions = 0;
            int levelConditions1 = 9999;
            int chapterConditions = 0;
            bool canEnterRes = false;
            CustomeLevelObj levelInfo = StaticData.GetData<CustomeLevelObj>(levelId);
            CustomeChapterObj chapterInfo = StaticData.GetData<CustomeChapterObj>(levelInfo.chapter_id);
            string[] chapterArray = chapterInfo.chapter_condition.Split(new char[] { '$' });
            string[] chapterCondition = chapterArray[0].Split(new char[] { '%' });
            if (System.Convert.ToInt32(chapterCondition[0]) == 2)
            {
                chapterConditions = System.Convert.ToInt32(chapterCondition[1]);
            }
            else
            {
                // When the first chapter entry is not type 2, the requirement stays 0 and only
                // this error is logged.
                SuperDebug.LogError("章节开启条件没设置" + levelInfo.chapter_id);
            }

            string[] levelArray = levelInfo.level_condition.Split(new char[] { '$' });
            for (int i = 0, max = levelArray.Length; i < max; i++)
            {
                string[] levelCondition = levelArray[i].Split(new char[] { '%' });

                if (System.Convert.ToInt32(levelCondition[0]) == 0)//无任何条件
                {
                    levelConditions = 0;
                    levelConditions1 = 0;
                }
                else if (System.Convert.ToInt32(levelCondition[0]) == 1)
                {
                    levelConditions = System.Convert.ToInt32(levelCondition[1]);
                }
                else if (System.Convert.ToInt32(levelCondition[0]) == 2)
                {
                    levelConditions1 = System.Convert.ToInt32(levelCondition[1]);
                }
            }
            if (UserManager.Instance.UserInfo.level >= chapterConditions)
            {
                // LevelIsOpen only checks presence in the combined dictionary, not stars. With
                // only a type 1 condition, the 9999 default makes the player-level alternative out
                // of reach in practice.
                if (levelConditions == 0 || LevelIsOpen(levelConditions) || UserManager.Instance.UserInfo.level >= levelConditions1)
                {
                    canEnterRes = true;
                }
            }
            return canEnterRes;
        }

        /// <summary>
        /// award_flag is a bit mask of claimed chapter star boxes; it is turned into binary, padded
        /// to three digits and reversed, so chapterBitArray[i] holds bit i. Box i is claimable when
        /// star_num reaches chapter_star_level[i] and its bit is 0. For example, flag 5 gives
        /// "101", so bits are 1,0,1; with thresholds 10,20,30 and 25 stars, box 1 is claimable and
        /// the method returns true.
        /// </summary>
        public bool GetChapterAllBoxOpen(int chapterId, int levelId = 0)
        {
            retChapter passLevel = null;
            if (_passChapterDic.TryGetValue(chapterId, out passLevel))
            {
                var chapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
                var dropState = Convert.ToString(passLevel.award_flag, 2).PadLeft(3, '0');
                char[] arr = dropState.ToCharArray();
                var chapterBitArray = new int[arr.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    chapterBitArray[arr.Length - i - 1] = int.Parse(arr[i].ToString());
                }
                for (int i = 0, arLength = chapterInfo.chapter_star_level.Length; i < arLength; i++)
                {
                    if (passLevel.star_num >= chapterInfo.chapter_star_level[i] && chapterBitArray[i] == 0)
                    {
                        return true;
                    }
                }
            }
            else//有客户端数据通关，才能会接到服务器通知，有通关信息,这种情况不考虑
            {
                // A chapter missing from the combined dictionary is logged and counted as having
                // no claimable box.
                SuperDebug.LogSuperError("章节id：" + chapterId + "   关卡id：" + levelId + "   这个时候没有这个章节的数据");
                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first configured level of the chapter that is in the combined
        /// dictionary and still has a box to open. For types 1 and 2 that means a non-empty
        /// level_reward and box_opened 0, with no star check. For type 3 it means an unclaimed
        /// special reward at exactly 3 stars, or an unopened normal box with at least one star. A
        /// chapter with no levels returns false.
        /// </summary>
        public bool GetAllLevelBoxOpen(int chapterId)
        {
            CustomeChapterObj chapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0, arLength = chapterInfo.chapter_levels.Length; i < arLength; i++)
            {
                retMiss passLevel = GetLevelInfoById(chapterInfo.chapter_levels[i]);
                if (passLevel != null)
                {
                    var levelCustomData = StaticData.GetData<CustomeLevelObj>(passLevel.missid);
                    if (levelCustomData.level_type == 1 || levelCustomData.level_type == 2)
                    {
                        if (!levelCustomData.level_reward.Equals(string.Empty) && passLevel.box_opened == 0)
                        {
                            return true;
                        }
                    }
                    if (levelCustomData.level_type == 3)
                    {
                        if ((!levelCustomData.level_spec_reward.Equals(string.Empty) && passLevel.night_award_state == 0 && passLevel.star_num == 3) || (!levelCustomData.level_reward.Equals(string.Empty) && passLevel.box_opened == 0 && passLevel.star_num > 0))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the last chapter of the selected difficulty's list, or null when that list is
        /// empty or the difficulty is none of the three.
        /// </summary>
        public retChapter GetCurChapterInfo()
        {
            ////检查返回当前正处在的可挑战章节(根据当前的章节类型，选择不同难度的数据)
            if (CurChapterDiffType == ChapterDiffType.NormalDiff)
            {
                if (_normalChapterList.Count > 0)
                {
                    return _normalChapterList[_normalChapterList.Count - 1];
                }
            }
            if (CurChapterDiffType == ChapterDiffType.HardDiff)
            {
                if (_hardChapterList.Count > 0)
                {
                    return _hardChapterList[_hardChapterList.Count - 1];
                }
            }
            if (CurChapterDiffType == ChapterDiffType.NightMareDiff)
            {
                if (_emChapterList.Count > 0)
                {
                    retChapter chapterInfo = _emChapterList[_emChapterList.Count - 1];
                    return chapterInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Same rule as GetCurChapterInfo, but the difficulty comes from the argument instead of
        /// CurChapterDiffType.
        /// </summary>
        public retChapter GetCurChpaterInfo(ChapterDiffType type)
        {
            if (type == ChapterDiffType.NormalDiff)
            {
                if (_normalChapterList.Count > 0)
                {
                    retChapter chapterInfo = _normalChapterList[_normalChapterList.Count - 1];
                    return chapterInfo;
                }
                return null;
            }
            if (type == ChapterDiffType.HardDiff)
            {
                if (_hardChapterList.Count > 0)
                {
                    retChapter chapterInfo = _hardChapterList[_hardChapterList.Count - 1];
                    return chapterInfo;
                }
                return null;
            }
            if (type == ChapterDiffType.NightMareDiff)
            {
                if (_emChapterList.Count > 0)
                {
                    retChapter chapterInfo = _emChapterList[_emChapterList.Count - 1];
                    return chapterInfo;
                }
                return null;
            }
            return null;
        }

        public bool LevelIsOpen(int id)
        {
            // True for any level the server has reported, including levels at 0 stars.
            return _passLevelDic.ContainsKey(id);
        }

        /// <summary>
        /// A level counts as passed only when it is known and has at least one star.
        /// </summary>
        public bool LevelIsPass(int levelId)
        {
            //章节开放之后的关卡可用
            if (!LevelIsOpen(levelId))
            {
                return false;
            }
            return GetLevelInfoById(levelId).star_num > 0;
        }

        public bool IsLastChapter(int id)
        {
            return false;
        }

        /// <summary>
        /// Finished means every configured level of the chapter appears in the normal level
        /// dictionary, whatever its stars. A chapter configured with no levels counts as finished.
        /// </summary>
        public bool NormalChapterIsFinish(int chapterId)
        {
            var chapterinfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0; i < chapterinfo.chapter_levels.Length; ++i)
            {
                if (!_passNormalLevelDic.ContainsKey(chapterinfo.chapter_levels[i]))
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Same presence rule, checked against the hard level dictionary.
        /// </summary>
        public bool HardChapterIsFinish(int chapterId)
        {
            var chapterinfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0; i < chapterinfo.chapter_levels.Length; ++i)
            {
                if (!_passHardLevelDic.ContainsKey(chapterinfo.chapter_levels[i]))
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Same presence rule, checked against the nightmare level dictionary.
        /// </summary>
        public bool EmChapterIsFinish(int chapterId)
        {
            var chapterinfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0; i < chapterinfo.chapter_levels.Length; ++i)
            {
                if (!_passEmLevelDic.ContainsKey(chapterinfo.chapter_levels[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Awards are stored by wave, then by pos. Entries for the same wave share one dictionary,
        /// so every position given for a wave is kept.
        /// </summary>
        public void SetPreLevelAward(retEntryMiss award)
        {
            // A second entry with the same wave and pos replaces the first one's list. The list
            // object from the message is stored as it is.
            for (int i = 0; i < award.award.Count; ++i)
            {
                Dictionary<int, List<boxAward>> awardInfo;
                if (!_preLevelAwardDic.TryGetValue(award.award[i].wave, out awardInfo))
                {
                    awardInfo = new Dictionary<int, List<boxAward>>();
                }
                awardInfo[award.award[i].pos] = award.award[i].award;
                _preLevelAwardDic[award.award[i].wave] = awardInfo;

                // Also gathers each distinct drop_model of the listed drops in first-seen order.
                // That list is not reset here, so ClearDropAward has to run between levels.
                for (int j = 0; j < award.award[i].award.Count; ++j)
                {
                    int dropId = award.award[i].award[j].dropid;
                    DropGroupObj dropData = StaticData.GetData<DropGroupObj>(dropId);
                    if (!_levelBoxName.Contains(dropData.drop_model))
                    {
                        _levelBoxName.Add(dropData.drop_model);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when either the wave or the position is unknown.
        /// </summary>
        public List<boxAward> GetDropAward(int wave, int pos)
        {
            if (_preLevelAwardDic.ContainsKey(wave) && _preLevelAwardDic[wave].ContainsKey(pos))
            {
                return _preLevelAwardDic[wave][pos];
            }
            return null;
        }

        public void ClearDropAward()
        {
            _preLevelAwardDic.Clear();
            _levelBoxName.Clear();
        }

        /// <summary>
        /// Returns the live list, so later SetPreLevelAward or ClearDropAward calls change what the
        /// caller holds.
        /// </summary>
        public List<string> GetLevelBoxNameList()
        {
            return _levelBoxName;
        }

        /// <summary>
        /// Returns [required player level, required level id] for the chapter. Any difficulty other
        /// than normal or hard uses the nightmare dictionary. A chapter missing from that
        /// dictionary returns [0, 0]. Every '$' entry is read: type 2 sets the first value, type 1
        /// the second, and type 0 resets both. For example, "2%30$1%1001" gives [30, 1001].
        /// </summary>
        public int[] CheckChapterIsOpen(int chapterId)
        {
            Dictionary<int, retChapter> tempDic = null;
            if (CurChapterDiffType == ChapterDiffType.NormalDiff)
            {
                tempDic = _passNormalChapterDic;
            }
            else if (CurChapterDiffType == ChapterDiffType.HardDiff)
            {
                tempDic = _passHardChapterDic;
            }
            else
            {
                tempDic = _passEmChapterDic;
            }
            int[] level = new int[2];
            int levelConditions = 0;
            int chapterConditions = 0;
            if (tempDic.ContainsKey(chapterId))
            {
                var chapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
                string[] chapterArray = chapterInfo.chapter_condition.Split(new char[] { '$' });
                for (int i = 0, arLength = chapterArray.Length; i < arLength; i++)
                {
                    var chapterCondition = chapterArray[i].Split(new char[] { '%' });

                    if (System.Convert.ToInt32(chapterCondition[0]) == 0)//无任何条件
                    {
                        levelConditions = 0;
                        chapterConditions = 0;
                    }
                    else if (System.Convert.ToInt32(chapterCondition[0]) == 1)
                    {
                        levelConditions = System.Convert.ToInt32(chapterCondition[1]);
                    }
                    else if (System.Convert.ToInt32(chapterCondition[0]) == 2)
                    {
                        chapterConditions = System.Convert.ToInt32(chapterCondition[1]);
                    }
                }
            }
            level[0] = chapterConditions;
            level[1] = levelConditions;
            return level;
        }

        /// <summary>
        /// Splits chapter_award into '$' groups, one per star threshold in chapter_star_level at
        /// the same index. Each group is split into '#' items written as a%b, and the lists are
        /// stored under the threshold value. For example, thresholds 10,20 with "1%5#2%100$3%1"
        /// give {10: two items, 20: one item}. The dictionary is never cleared, so another chapter
        /// with the same threshold overwrites that key.
        /// </summary>
        public void GetChapterAwardData(int curChapterId)
        {
            CustomeChapterObj chapterInfo = StaticData.GetData<CustomeChapterObj>(curChapterId);
            int[] stars = chapterInfo.chapter_star_level;

            string chapterAward = chapterInfo.chapter_award;
            string[] totalChapterAward = chapterAward.Split(new char[] { '$' });
            for (int i = 0; i < totalChapterAward.Length; ++i)
            {
                var awardList = new List<ItemData>();
                var singleChapterAward = totalChapterAward[i].Split(new char[] { '#' });
                for (int j = 0, arLength = singleChapterAward.Length; j < arLength; j++)
                {
                    var tempItem = singleChapterAward[j].Split(new char[] { '%' });
                    var data = new ItemData(int.Parse(tempItem[0]), int.Parse(tempItem[1]));
                    awardList.Add(data);
                }
                chapterAwardDic[stars[i]] = awardList;
            }
        }

        //检查能挑战哪一章id
        public int GetCurCanEnterChapterId()
        {
            // With more than one chapter in the current difficulty, the newest chapter's required
            // player level is checked. If the player is below it, the second-to-last chapter of
            // ChapterList is returned instead. For example, chapters A and B, with B needing level
            // 30 and the player at 25, give A. With one chapter this returns its id, and with none
            // it returns 0.
            int falseCurChapterId = 0;
            if (PassChapterDic.Count > 1)
            {
                int curChapterId = GetCurChapterInfo().chapterid;
                int[] levelCondition = CheckChapterIsOpen(curChapterId);
                if (UserManager.Instance.UserInfo.level < levelCondition[0])
                {
                    int showChapterId = ChapterList[ChapterList.Count - 2].chapterid;
                    falseCurChapterId = showChapterId;
                }
                else
                {
                    falseCurChapterId = GetCurChapterInfo().chapterid;
                } //倒数第二章当前可用
            }
            else
            {
                retChapter curChapter = GetCurChapterInfo();
                falseCurChapterId = curChapter != null ? curChapter.chapterid : 0;
            }
            return falseCurChapterId;
        }

        //关卡宝箱奖励
        public void GetLevelAwardData(int curChapterId)
        {
            // For each configured level with a non-empty level_reward, parses '$'-separated a%b
            // items into levelAwardDic under that level id. Nightmare chapters also parse
            // level_spec_reward into emlevelStarAwardDic. Keys from earlier calls stay, and only
            // the same level ids are overwritten.
            CustomeChapterObj chapterInfo = StaticData.GetData<CustomeChapterObj>(curChapterId);
            int[] levelIds = chapterInfo.chapter_levels;
            for (int i = 0, arLength = levelIds.Length; i < arLength; i++)
            {
                string levelAward = StaticData.GetData<CustomeLevelObj>(levelIds[i]).level_reward;
                if (!levelAward.Equals(string.Empty))
                {
                    string[] totalLevelAward = levelAward.Split(new char[] { '$' });
                    var normalLevelAwardList = new List<ItemData>();
                    for (int j = 0; j < totalLevelAward.Length; ++j)
                    {
                        var singleLevelAward = totalLevelAward[j].Split(new char[] { '%' });
                        if (singleLevelAward.Length > 0)
                        {
                            var data = new ItemData(int.Parse(singleLevelAward[0]), int.Parse(singleLevelAward[1]));
                            normalLevelAwardList.Add(data);
                        }
                    }
                    levelAwardDic[levelIds[i]] = normalLevelAwardList;
                }
            }
            if (chapterInfo.chapter_type == 3)
            {
                for (int i = 0, arLength = levelIds.Length; i < arLength; i++)
                {
                    string levelAward = StaticData.GetData<CustomeLevelObj>(levelIds[i]).level_spec_reward;
                    if (!levelAward.Equals(string.Empty))
                    {
                        string[] totalLevelAward = levelAward.Split(new char[] { '$' });
                        var levelStarAwardList = new List<ItemData>();
                        for (int j = 0; j < totalLevelAward.Length; ++j)
                        {
                            var singleLevelAward = totalLevelAward[j].Split(new char[] { '%' });
                            if (singleLevelAward.Length > 0)
                            {
                                var data = new ItemData(int.Parse(singleLevelAward[0]), int.Parse(singleLevelAward[1]));
                                levelStarAwardList.Add(data);
                            }
                        }
                        emlevelStarAwardDic[levelIds[i]] = levelStarAwardList;
                    }
                }
            }
        }

        //检查章节是否通关
        public bool CheckOutChapterIsFinish(int chapterId)
        {
            // Same presence rule as the per-difficulty finish checks, but against the combined
            // level dictionary, so a level of any type counts.
            var chapterinfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0; i < chapterinfo.chapter_levels.Length; ++i)
            {
                if (!_passLevelDic.ContainsKey(chapterinfo.chapter_levels[i]))
                {
                    return false;
                }
            }
            return true;
        }

        //根据当前关卡的levelid获取到当前关卡名字内容
        public string GetPassLevelContent(int levelId)
        {
            // Picks the difficulty label by level_type, using the nightmare text for any type
            // other than 1 or 2. The label is formatted into the unlock text with
            // chapter_by_achievement and level_order % 100, which keeps the last two decimal
            // digits: 1203 gives 3.
            var levelInfo = StaticData.GetData<CustomeLevelObj>(levelId);
            string levelName = string.Empty;
            if (levelInfo.level_type == 1)
            {
                levelName = TextCsv.Load("UI_normal_level");
            }
            else if (levelInfo.level_type == 2)
            {
                levelName = TextCsv.Load("UI_hard_level");
            }
            else
            {
                levelName = TextCsv.Load("UI_nightmare_level");
            }
            var levelContent = TextCsv.Load("UI_system_unlock_custom", levelName, levelInfo.chapter_by_achievement, levelInfo.level_order % 100);
            return levelContent;
        }

        //获取当前所处关卡信息
        public retMiss GetCurLevelInfo()
        {
            // Returns the last level of the selected difficulty's list. The level push appends
            // unseen levels, so this is the most recently added level, or null when nothing is
            // there.
            if (CurChapterDiffType == ChapterDiffType.NormalDiff)
            {
                if (_normalLevelList.Count > 0)
                {
                    return _normalLevelList[_normalLevelList.Count - 1];
                }
            }
            else if (CurChapterDiffType == ChapterDiffType.HardDiff)
            {
                if (_hardLevelList.Count > 0)
                {
                    return _hardLevelList[_hardLevelList.Count - 1];
                }
            }
            else if (CurChapterDiffType == ChapterDiffType.NightMareDiff)
            {
                if (_emLevelList.Count > 0)
                {
                    return _emLevelList[_emLevelList.Count - 1];
                }
            }
            return null;
        }

        public Dictionary<string, GameObject> LevelContentDic = new Dictionary<string, GameObject>();



        /// <summary>
        /// Pre-announced drops for the level being played, keyed by wave and then by position.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<boxAward>>> _preLevelAwardDic = new Dictionary<int, Dictionary<int, List<boxAward>>>();

        //存储章节remark表里面的章节数据
        private List<int> _staticChapterList = new List<int>();
        //////存储服务器传的三种难度章节数据
        private Dictionary<int, retMiss> _passNormalLevelDic = new Dictionary<int, retMiss>();
        /// <summary>
        /// Each difficulty keeps a dictionary by id for membership checks and a list in arrival
        /// order for current-entry lookups. Both hold the same retChapter and retMiss objects, and
        /// every writer shown here updates them together.
        /// </summary>
        private Dictionary<int, retChapter> _passNormalChapterDic = new Dictionary<int, retChapter>();
        private List<retChapter> _normalChapterList = new List<retChapter>();
        private List<retMiss> _normalLevelList = new List<retMiss>();
        private Dictionary<int, retMiss> _passHardLevelDic = new Dictionary<int, retMiss>();
        private Dictionary<int, retChapter> _passHardChapterDic = new Dictionary<int, retChapter>();
        private List<retChapter> _hardChapterList = new List<retChapter>();
        private List<retMiss> _hardLevelList = new List<retMiss>();
        private Dictionary<int, retMiss> _passEmLevelDic = new Dictionary<int, retMiss>();
        private Dictionary<int, retChapter> _passEmChapterDic = new Dictionary<int, retChapter>();
        private List<retChapter> _emChapterList = new List<retChapter>();
        private List<retMiss> _emLevelList = new List<retMiss>();
        /// <summary>
        /// The combined dictionaries span all difficulties; chapters are filtered against the
        /// configured chapters, levels are not.
        /// </summary>
        private Dictionary<int, retChapter> _passChapterDic = new Dictionary<int, retChapter>();
        private Dictionary<int, retMiss> _passLevelDic = new Dictionary<int, retMiss>();
        /// <summary>
        /// Filled by GetChapterAwardData and GetLevelAwardData; the code here only adds or
        /// overwrites entries and never removes them.
        /// </summary>
        public Dictionary<int, List<ItemData>> chapterAwardDic = new Dictionary<int, List<ItemData>>();
        public Dictionary<int, List<ItemData>> levelAwardDic = new Dictionary<int, List<ItemData>>();
        public Dictionary<int, List<ItemData>> emlevelStarAwardDic = new Dictionary<int, List<ItemData>>();
        /// <summary>
        /// Drop model names gathered by SetPreLevelAward and emptied by ClearDropAward.
        /// </summary>
        public List<string> _levelBoxName = new List<string>();

        /// <summary>
        ///章节宝箱状态字典  
        /// </summary>
        private Dictionary<int, bool> _chapterBoxStatusDic = new Dictionary<int, bool>();

        public bool canShowFisrtPayAd;
        /// <summary>
        /// Written as a side effect of _findChapterText, so GetCurAnimation reflects the last
        /// GetCurChapterText call.
        /// </summary>
        public string[] chapterAnims;

        /// <summary>
        /// 刷新章节的小红点状态
        /// </summary>
        public bool CheckoutChapterRedDot(int chpaterId)
        {
            // TryGetValue already yields the stored flag; a chapter without an entry reads as
            // false.
            bool isOpenRebDot = false;
            if (ChapterBoxStatusDic.TryGetValue(chpaterId, out isOpenRebDot))
            {
                //开启了状态
                if (ChapterBoxStatusDic[chpaterId])
                {
                    isOpenRebDot = true;

                }
                else
                {
                    isOpenRebDot = false;
                }
            }
            return isOpenRebDot;
        }

        /// <summary>
        /// Stops at the first chapter of the given difficulty whose flag is true. An empty list, or
        /// a difficulty other than the three, gives false.
        /// </summary>
        public bool CheckChpaterRedDotByChapterDiff(ChapterDiffType type)
        {
            bool isOpenRebDot = false;
            switch (type)
            {
                case ChapterDiffType.NormalDiff:
                    {
                        for (int i = 0; i < _normalChapterList.Count; i++)
                        {
                            isOpenRebDot = CheckoutChapterRedDot(_normalChapterList[i].chapterid);
                            if (isOpenRebDot)
                            {
                                break;
                            }
                        }
                    }
                    break;
                case ChapterDiffType.HardDiff:
                    {
                        for (int i = 0; i < _hardChapterList.Count; i++)
                        {
                            isOpenRebDot = CheckoutChapterRedDot(_hardChapterList[i].chapterid);
                            if (isOpenRebDot)
                            {
                                break;
                            }
                        }
                    }
                    break;
                case ChapterDiffType.NightMareDiff:
                    {
                        for (int i = 0; i < _emChapterList.Count; i++)
                        {
                            isOpenRebDot = CheckoutChapterRedDot(_emChapterList[i].chapterid);
                            if (isOpenRebDot)
                            {
                                break;
                            }
                        }
                    }
                    break;
            }
            return isOpenRebDot;
        }

        //获取说明文本和是否播放动画
        //getText  返回null是未开启任何文本或者动画
        public string[] GetCurChapterText()
        {
            // Uses the current chapter of the selected difficulty; the text lookup also refreshes
            // chapterAnims for GetCurAnimation.
            retChapter curChapter = GetCurChapterInfo();
            retMiss curlevelStatus = GetCurLevelInfo();

            string[] getText = _findChapterText(curChapter.chapterid);

            return getText;
        }

        public string[] GetCurAnimation()
        {
            return chapterAnims;
        }

        private string[] _findChapterText(int chapterId)
        {
            // Reset first, so any null return leaves no animation list from an earlier chapter.
            chapterAnims = null;
            CustomeChapterObj chapter = StaticData.GetData<CustomeChapterObj>(chapterId);
            if (chapter == null)
            {
                return null;
            }

            // maxIndex ends as the last open level in chapter_levels order, not the numerically
            // largest one, and stays 0 when none is open.
            int maxIndex = 0;
            for (int i = 0, len = chapter.chapter_levels.Length; i < len; i++)
            {
                int one = chapter.chapter_levels[i];
                if (LevelIsOpen(one))
                {
                    maxIndex = one;
                }
            }

            int levelIndex = -1;
            int[] chapterLevels = chapter.spec_chapter_levels;
            string[] texts = chapter.spec_text_levels;

            // Picks the last index whose threshold level id is at or below maxIndex. For example,
            // thresholds 1001 and 1005 with maxIndex 1006 give index 1.
            for (int i = 0; i < chapterLevels.Length; i++)
            {
                if (maxIndex >= chapterLevels[i])
                {
                    levelIndex = i;
                }
            }

            if (levelIndex < 0 || texts.Length <= levelIndex)
            {
                return null;
            }

            var stringXXX = texts[levelIndex].Split(new char[] { '%' });
            // spec_ani_levels is read at the same index as the text, so both arrays are indexed
            // together.
            chapterAnims = chapter.spec_ani_levels[levelIndex].Split(new char[] { '%' });
            if (stringXXX.Length == 0)
            {
                return null;
            }

            return stringXXX;
        }

        // 小女孩对话使用
        public bool IsConditionsPassLevel()
        {
            // Runs the same threshold search as _findChapterText and reports whether any threshold
            // is reached. It does not touch chapterAnims and does not check the text array.
            retChapter curChapter = GetCurChapterInfo();
            if (curChapter == null)
            {
                return false;
            }

            CustomeChapterObj chapter = StaticData.GetData<CustomeChapterObj>(curChapter.chapterid);
            if (chapter == null)
            {
                return false;
            }

            int maxIndex = 0;
            for (int i = 0, len = chapter.chapter_levels.Length; i < len; i++)
            {
                int one = chapter.chapter_levels[i];
                if (LevelIsOpen(one))
                {
                    maxIndex = one;
                }
            }

            int levelIndex = -1;
            int[] chapterLevels = chapter.spec_chapter_levels;

            for (int i = 0; i < chapterLevels.Length; i++)
            {
                if (maxIndex >= chapterLevels[i])
                {
                    levelIndex = i;
                }
            }

            if (levelIndex < 0)
            {
                return false;
            }

            return true;
        }

        //章节id获取该里面有多少关卡通关
        public int GetLevelNumByChapterId(int chapterId)
        {
            // Counts the chapter's configured levels that the combined dictionary holds, whatever
            // their stars.
            int levelNum = 0;
            CustomeChapterObj chapterLevel = StaticData.GetData<CustomeChapterObj>(chapterId);
            for (int i = 0, arLength = chapterLevel.chapter_levels.Length; i < arLength; i++)
            {
                int levelId = chapterLevel.chapter_levels[i];
                if (_passLevelDic.ContainsKey(levelId))
                {
                    levelNum += 1;
                }
            }
            return levelNum;
        }

        //获取最新可挑战的关卡ID,返回是第几个index
        public int GetNewestLevelId(int chapterId)
        {
            // Returns the position, not the id, of the first configured level the player does not
            // have. For levels a, b, c with a and b known, it returns 2. A fully known chapter
            // also returns 0, the same as one with no level known.
            int chapterIndex = 0;
            int[] chapterlevels = StaticData.GetData<CustomeChapterObj>(chapterId).chapter_levels;
            for (int i = 0, arLength = chapterlevels.Length; i < arLength; i++)
            {
                if (!_passLevelDic.ContainsKey(chapterlevels[i]))
                {
                    chapterIndex = i;
                    break;
                }
            }
            return chapterIndex;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its message and stops: function
        /// unlock, remaining hard-level attempts, stamina, then stars. If level_sweep_star is 0, 3
        /// stars are needed. Otherwise a player at or above star2_sweep_viplv needs at least 2
        /// stars, and a player below it is stopped at 2 stars by the VIP message, so in practice
        /// needs 3. The callback runs only on retcode 0.
        /// </summary>
        public void OnMopUp(int levelId, int flag, Action<retMissAward> action)
        {
            string tips = string.Empty;
            //进入扫荡检测开放条件
            bool open = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp, out tips);
            if (!open)
            {
                AlertPup.Instance().Alert(tips);
                return;
            }
            var levelData = StaticData.GetData<CustomeLevelObj>(levelId);
            if (levelData.level_type == 2)
            {
                var common = StaticData.GetData<CommonObj>(1);
                //难度关卡扫荡
                var levelInfo = GetLevelInfoById(levelId);
                int useCount = levelInfo != null ? levelInfo.use_num : 0;
                // Attempts left equal the configured allowance minus today's use_num. For example,
                // an allowance of 3 with use_num 3 leaves 0 and blocks the sweep.
                var countLeft = common.pve_buy_challenge - useCount;//剩余挑战次数
                if (countLeft <= 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_pvp_buychallenge1");
                    return;
                }
            }

            if (UserManager.Instance.UserInfo.phy < levelData.level_consume)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
                return;
            }
            //扫荡需要三颗星通关
            var level = GetLevelInfoById(levelId);
            if (levelData.level_sweep_star == 0)
            {
                if (level == null || level.star_num < 3)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_level_saodang2");
                    return;
                }
            }
            else
            {
                if (UserManager.Instance.UserInfo.vip_level >= StaticData.GetData<CommonObj>(1).star2_sweep_viplv)
                {
                    if (level == null || level.star_num <= 1)
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_level_saodang4", 2);
                        return;
                    }
                }
                else
                {
                    if (level == null || level.star_num <= 1)
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_level_saodang4", levelData.level_sweep_star);
                        return;
                    }
                    else if (level != null && level.star_num == 2 && UserManager.Instance.UserInfo.vip_level < StaticData.GetData<CommonObj>(1).star2_sweep_viplv)
                    {
                        AlertPup.Instance().AlertOfTextID("star2_sweep_viplv", StaticData.GetData<CommonObj>(1).star2_sweep_viplv);
                        return;
                    }
                }
            }
            reqMop data = new reqMop();
            data.missid = levelId;
            data.flag = flag;
            // The server result is checked again: 1 opens the stamina dialog, 2 repeats the star
            // message, 3 the attempts message, and any other code is ignored.
            DOAService.Instance.CallRemote(Command.REQ_SD_MISS, data, Command.RET_SD_MISS,
                delegate(byte[] msg)
                {
                    retMissAward retAward = ProtobufHelper.DeSerialize<retMissAward>(msg);
                    if (retAward.retcode == 0)
                    {
                        action(retAward);
                    }
                    else if (retAward.retcode == 1)
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
                    }
                    else if (retAward.retcode == 2)
                    {
                        AlertPup.Instance().AlertOfTextID("Tips_level_saodang2");
                    }
                    else if (retAward.retcode == 3)
                    {
                        AlertPup.Instance().AlertOfTextID("UI_pvp_buychallenge1");
                    }
                });
        }

        /// <summary>
        /// The reset allowance is the configured reset_time plus the VIP bonus when that VIP
        /// function is unlocked; at 0 or below, only a message appears. Otherwise the purchase
        /// panel opens with a model whose BuyAction sends the reset request. The callback runs only
        /// on retcode 0, and the code shown here does not change local use_num.
        /// </summary>
        public void OnAddHardLevelNum(retMiss resMiss, Action action)
        {
            var common = StaticData.GetData<CommonObj>(1);
            int vipLevel = (int)UserManager.Instance.UserInfo.vip_level;
            var rightCount = common.reset_time;
            if (VipDataManager.Instance.CheckVipFuncIsUnlock(vipLevel, VipFuncType.VipFuncType_EliteCopyResetCount))
            {
                rightCount += VipDataManager.Instance.GetVipFuncWithCount(vipLevel, MsgPb.VipFuncType.VipFuncType_EliteCopyResetCount);
            }
            if (rightCount <= 0)
            {
                AlertPup.Instance().AlertOfTextID("Tips_buy_pvetime");
                return;
            }
            var buyNumModel = new BuyNumModel();
            buyNumModel.sdata = resMiss;
            buyNumModel.BuyAction = delegate
            {
                reqReset data = new reqReset();
                data.missid = resMiss.missid;
                DOAService.Instance.CallRemote(Command.REQ_RESET_MISS, data, Command.RET_RESET_MISS, delegate(byte[] msg)
                {
                    var buyRes = ProtobufHelper.DeSerialize<retReset>(msg);
                    if (buyRes.retcode == 0)
                    {
                        action();
                    }
                    else if (buyRes.retcode == 1)
                    {
                        SuperDebug.Log("钻石不足");
                    }
                    else if (buyRes.retcode == 2)
                    {
                        SuperDebug.Log("次数不够");
                    }
                });
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.hardLevelBuyNum, buyNumModel);
        }

        public bool canMopUp10()
        {
            // normal_pve_10mopup holds [player level, VIP level]; reaching either is enough. For
            // example, [30, 2] allows a player at level 20 with VIP 2.
            int minLevel = _commonObj.normal_pve_10mopup[0];
            int minVipLevel = _commonObj.normal_pve_10mopup[1];
            return (UserManager.Instance.UserInfo.level >= minLevel || UserManager.Instance.UserInfo.vip_level >= minVipLevel);
        }
        public bool canMopUp50()
        {
            // Same either-or rule, using the 50-sweep thresholds.
            int minLevel = _commonObj.normal_pve_50mopup[0];
            int minVipLevel = _commonObj.normal_pve_50mopup[1];
            return (UserManager.Instance.UserInfo.level >= minLevel || UserManager.Instance.UserInfo.vip_level >= minVipLevel);
        }

        ///检查界面上面是否隐藏
        public bool IsHaveBoxAwardNotGet()
        {
            //检测是否有宝箱
            return CheckChpaterRedDotByChapterDiff(ChapterDiffType.NormalDiff) || CheckChpaterRedDotByChapterDiff(ChapterDiffType.HardDiff) || CheckChpaterRedDotByChapterDiff(ChapterDiffType.NightMareDiff);
        }

        /// <summary>
        /// Returns false once the server marks the start play state as 1. Otherwise it returns true
        /// when the letter's trigger level is passed, and a chapter not yet known falls straight
        /// through to that level check.
        /// </summary>
        public bool IsNeedDisplayCLStartAnim(int chapterId)
        {
            var chapterInfo = GetChapterInfoById(chapterId);
            if (chapterInfo != null)
            {
                if (chapterInfo.challenge_mail_start_play_state == 1)
                {
                    return false;
                }
            }
            var customeChapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            if (LevelIsPass(customeChapterInfo.challenge_letter_get_id))
            { 
                return true;
            }
            return false;
        }

        //true:CL完成   false:CL还未完成
        public bool IsNeedDisplayCLCompleteAnim(int chapterId)
        {
            // This one chapter id is excluded by value and never shows the completion animation.
            if (chapterId == 2110001)
            {
                return false;
            }
            var chapterInfo = GetChapterInfoById(chapterId);
            if (chapterInfo != null)
            {
                if (chapterInfo.challenge_mail_end_play_state == 1)
                {
                    return false;
                }
            }
            var customeChapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
            if (LevelIsPass(customeChapterInfo.challenge_letter_complete_id))
            {
                return true;
            }
            return false;
        }

        //是否显示信箱按钮
        public bool IsNeedShowChallengeLetterBtn(int chapterId)
        {
            // Shown only when the chapter has a completion level configured and the server has
            // already marked the start play state as 1.
            var chapter = StaticData.GetData<CustomeChapterObj>(chapterId);
            if (chapter.challenge_letter_complete_id == 0)
            {
                return false;
            }
            var chapterInfo = GetChapterInfoById(chapterId);
            if (chapterInfo != null && chapterInfo.challenge_mail_start_play_state == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Evaluated in order: no completion level configured, or the local flag at 1, gives 0. The
        /// completion level's award state at 1 gives 3. A passed completion level gives 2. A passed
        /// trigger level with the completion level not passed gives 1. Anything else gives 0. For
        /// example, passing both levels while the award state is still 0 gives 2.
        /// </summary>
        public int GetChallengeLetterState(int chapterId)
        {
            var chapter = StaticData.GetData<CustomeChapterObj>(chapterId);
            if (chapter.challenge_letter_complete_id == 0)
            {
                return 0;
            }
            if (LocalAccountServerData.HasKey(LocalChallengeLetterData) && LocalAccountServerData.GetInt(LocalChallengeLetterData) == 1)
            {
                return 0;
            }
            var completeLevel = GetLevelInfoById(chapter.challenge_letter_complete_id);
            if (completeLevel != null && completeLevel.challenge_mail_award_state == 1)
            {
                return 3;
            }
            //没有未领取的未打开，有未领取的未领取  3打开未领取 2非打开未领取 1打开领取了 0未打开
            if (LevelIsPass(chapter.challenge_letter_complete_id))
            {
                return 2;
            }
            if (LevelIsPass(chapter.challenge_letter_get_id) && !LevelIsPass(chapter.challenge_letter_complete_id))
            {
                return 1;
            }
            return 0;
        }

        public bool HasChallengeLetterAwardGet(int chapterId)
        {
            // Only state 2 counts, and that result feeds the chapter box flags and therefore the
            // red dots.
            return GetChallengeLetterState(chapterId) == 2;
        }
    }
}
