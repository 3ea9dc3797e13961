/*
 * Holds the current PVP replay in a singleton created on first access. AnalyzePvpData stores a
 * server AutoBtSeq and turns it into per-round flow data. Along the way it remaps the hero uids
 * the sequence references to slot indices through getSourceByHeroUid (pos − 1 for mt1, pos + 5 for
 * mt2), sums enemy hp and damage, and collects skill ids. The accessors, IsWin, getTotalRound and
 * StartPvp all read the stored sequence, so AnalyzePvpData must run first. PlayFriendFightReview
 * fetches a report from the server, runs that chain and ends in StartPvp, which opens the loading
 * panel.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.data;
using game.common;
using game.modules.battle;
using MsgPb;
using System;
using System.Collections.Generic;
using game.CsvObj;

namespace jalvonia.game.modules.battle.pvp
{
    public class PvpManager
    {
        private static PvpManager _instance;

        /// <summary>
        /// Sum of the mt2 heroes' hp, and damage accumulated against slots 6 and above;
        /// AnalyzeSeqData resets and rebuilds both.
        /// </summary>
        private int _enemyTotalHp;
        private int _enemyInjureHp;

        public heromation attackerDetail;

        public heromation defencerDetail;

        public bool isFirstSee;

        private AutoBtSeq _autoBtSeq;

        /// <summary>
        /// The user id passed to AnalyzePvpData; IsWin compares it with the sequence's winner.
        /// </summary>
        public ulong _attackerUserId;

        /// <summary>
        /// Indexed as [round][side][action]. There is one entry per autoBtSeq.seqs element, and
        /// each entry holds two action lists, at index 0 and index 1.
        /// </summary>
        private List<List<List<FlowData>>> _flowDataList;

        public ulong attackerId;

        public ulong defencerId;

        private Dictionary<int, int> _heroDamageDic = new Dictionary<int, int>();

        /// <summary>
        /// Skill ids in replay order, refilled on each AnalyzePvpData. Duplicates are kept, and a
        /// hold skill directly follows its skill.
        /// </summary>
        private List<int> _skillIdList = new List<int>();

        public PvpManager()
        {
        }

        public static PvpManager Instance
        {
            get
            {
                return _instance ?? (_instance = new PvpManager());
            }
        }

        public AutoBtSeq AutoBtSeq
        {
            get
            {
                return _autoBtSeq;
            }
        }

        /// <summary>
        /// MT1 and MT2 pass through to the stored sequence's two sides and need AnalyzePvpData to
        /// have run.
        /// </summary>
        public heromation MT1
        {
            get
            {
                return this._autoBtSeq.mt1;
            }
        }

        public heromation MT2
        {
            get
            {
                return this._autoBtSeq.mt2;
            }
        }

        public AutoBattleRankData RankData { get; set; }

        public List<List<List<FlowData>>> FlowDataList
        {
            get
            {
                return this._flowDataList;
            }
        }

        public bool IsWin()
        {
            // True when the user id given to AnalyzePvpData is the recorded winner; in
            // PlayFriendFightReview that id is the local user's charid.
            return _attackerUserId == this._autoBtSeq.sucess_userid;
        }

        public List<int> SkillIdList
        {
            get { return this._skillIdList; }
        }

        public void AnalyzePvpData(AutoBtSeq autoBtSeq, ulong attackerUserId)
        {
            // The previous replay's lists are cleared before the new sequence is stored, so
            // SkillIdList and FlowDataList describe this sequence only.
            _heroDamageDic.Clear();
            _skillIdList.Clear();
            this._attackerUserId = attackerUserId;

            this._autoBtSeq = autoBtSeq;
            this._flowDataList = AnalyzeSeqData(this._autoBtSeq, _skillIdList);
        }

        /// <summary>
        /// [公会争霸-跨服前8]判断胜利方是不是左边玩家
        /// </summary>
        /// <returns></returns>
        public bool GuildWinnerLeft()
        {
            return this._autoBtSeq.mt1.userid == this._autoBtSeq.sucess_userid;
        }

        /// <summary>
        /// 开始pvp 将数据传入战斗开始进展入场
        /// </summary>
        public void StartPvp(EBattleType type, UIRandomLoadingTools.LoadingSituation loadingSituation = UIRandomLoadingTools.LoadingSituation.Arena, int levelID = 4000001, bool isRetainAtfer = true)
        {
            // The battle type is set before the panel opens. mt1 goes in as friendHero and mt2 as
            // enemyHero. levelID selects the CustomeLevelObj row and defaults to 4000001.
            BattleManager.Instance.BattleType = type;
            BattlePvpLoadingViewModel model = new BattlePvpLoadingViewModel();            
            model.friendHero = _autoBtSeq.mt1;
            model.enemyHero = _autoBtSeq.mt2;

            model.levelObj = StaticData.GetData<CustomeLevelObj>(levelID);

            model.loadingSituation = loadingSituation;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.PVPLoading, model, isRetainAtfer);
        }

        /// <summary>
        /// 总回合数
        /// </summary>
        public int getTotalRound()
        {
            // One round per top-level seqs entry, which is the same count as FlowDataList.
            return this._autoBtSeq.seqs.Count;
        }

        public void getPvpFlowDataList()
        {
        }

        /// <summary>
        /// 敌人剩余血量百分比
        /// </summary>
        public int getEnemyLeftHpRate()
        {
            // Integer arithmetic on the two sums, (total + injured) * 100 / total, truncated. For
            // example, total 1000 with injured -250 gives 75, and with injured 0 gives 100.
            return ((_enemyTotalHp + _enemyInjureHp) * 100) / _enemyTotalHp;
        }

        public int getTotalDamage()
        {
            return _enemyInjureHp;
        }

        public List<List<List<FlowData>>> AnalyzeSeqData(AutoBtSeq autoBtSeq, List<int> skillIdList)
        {
            // Both sums restart at zero, so each call replaces the previous figures. The passed
            // skillIdList is only appended to here; AnalyzePvpData clears it beforehand.
            _enemyTotalHp = 0;
            _enemyInjureHp = 0;
            List<List<List<FlowData>>> dataList = new List<List<List<FlowData>>>();
            int i, count;
            for (i = 0, count = autoBtSeq.mt1.pvp_data.Count; i < count; ++i)
            {
                heropvp hero = autoBtSeq.mt1.pvp_data[i];
            }

            // The enemy total is the plain sum of mt2's hero hp.
            for (i = 0, count = autoBtSeq.mt2.pvp_data.Count; i < count; ++i)
            {
                heropvp hero = autoBtSeq.mt2.pvp_data[i];
                _enemyTotalHp += hero.hp;
            }

            for (i = 0, count = autoBtSeq.seqs.Count; i < count; ++i)
            {
                // Every round gets its two action lists up front, so a side with no actions in
                // that round still has an empty list at its index.
                List<List<FlowData>> roundDataList = new List<List<FlowData>>();
                roundDataList.Add(new List<FlowData>());
                roundDataList.Add(new List<FlowData>());
                BtOneSeq btOneSeq = autoBtSeq.seqs[i];
                int j, jMax;
                for (j = 0, jMax = btOneSeq.seqs.Count; j < jMax; ++j)
                {
                    // Each half-sequence is one side's turn. Its buff, anger, relive and
                    // skill-object ids are remapped before its skills are read.
                    BtHalfSeq btHalfSeq = btOneSeq.seqs[j];
                    int buffIndex, buffCount;
                    bufect _bufect;

                    //整理数据结构 将原表数据的英雄唯一标识射到0-11这个范围
                    for (buffIndex = 0, buffCount = btHalfSeq.buff_effect.Count; buffIndex < buffCount; ++buffIndex)
                    {
                        _bufect = btHalfSeq.buff_effect[buffIndex];
                        _bufect.targetid = getSourceByHeroUid(autoBtSeq, _bufect.targetid);
                    }

                    int rmIndex, rmCount;
                    buffdel _buffdel;
                    for (rmIndex = 0, rmCount = btHalfSeq.bufdel.Count; rmIndex < rmCount; ++rmIndex)
                    {
                        _buffdel = btHalfSeq.bufdel[rmIndex];
                        _buffdel.targetid = getSourceByHeroUid(autoBtSeq, _buffdel.targetid);
                    }

                    int addIndex, addCount;
                    buffadd _buffadd;
                    for (addIndex = 0, addCount = btHalfSeq.buff_add.Count; addIndex < addCount; ++addIndex)
                    {
                        _buffadd = btHalfSeq.buff_add[addIndex];
                        _buffadd.targetid = getSourceByHeroUid(autoBtSeq, _buffadd.targetid);
                    }

                    int angerIndex, angerCount;
                    anger_gene _angerChange;
                    for (angerIndex = 0, angerCount = btHalfSeq.gene_anger.Count; angerIndex < angerCount; ++angerIndex)
                    {
                        _angerChange = btHalfSeq.gene_anger[angerIndex];
                        _angerChange.targetid = getSourceByHeroUid(autoBtSeq, _angerChange.targetid);
                    }

                    int reliveListIndex, reliveListCount;
                    for (reliveListIndex = 0, reliveListCount = btHalfSeq.relivelist.Count; reliveListIndex < reliveListCount; ++reliveListIndex)
                    {
                        // relivelist, smskillobjs and bskillobjs hold bare ids, so their elements
                        // are overwritten in place. A sequence that has already been analyzed
                        // holds slot indices here, not uids, and should not be analyzed again.
                        btHalfSeq.relivelist[reliveListIndex] = getSourceByHeroUid(autoBtSeq, btHalfSeq.relivelist[reliveListIndex]);
                    }

                    int reliveIndex, reliveCount;
                    relive_effect _relive;
                    for (reliveIndex = 0, reliveCount = btHalfSeq.relives.Count; reliveIndex < reliveCount; ++reliveIndex)
                    {
                        _relive = btHalfSeq.relives[reliveIndex];
                        _relive.targetid = getSourceByHeroUid(autoBtSeq, _relive.targetid);
                    }

                    int smskillobjsIndex, smskillobjsCount;
                    for (smskillobjsIndex = 0, smskillobjsCount = btHalfSeq.smskillobjs.Count; smskillobjsIndex < smskillobjsCount; ++smskillobjsIndex)
                    {
                        btHalfSeq.smskillobjs[smskillobjsIndex] = getSourceByHeroUid(autoBtSeq, btHalfSeq.smskillobjs[smskillobjsIndex]);
                    }

                    int bskillobjsIndex, bskillobjsCount;
                    for (bskillobjsIndex = 0, bskillobjsCount = btHalfSeq.bskillobjs.Count; bskillobjsIndex < bskillobjsCount; ++bskillobjsIndex)
                    {
                        btHalfSeq.bskillobjs[bskillobjsIndex] = getSourceByHeroUid(autoBtSeq, btHalfSeq.bskillobjs[bskillobjsIndex]);
                    }

                    //判断是否是左边玩家的操作
                    bool leftHand = false;
                    // When first_atk_pos is 0, mt1's turns go to list 0; with any other value,
                    // mt2's turns do. For example, with first_atk_pos 1, a half-sequence whose
                    // userid is mt2's goes to index 0, and every other one goes to index 1.
                    if (autoBtSeq.first_atk_pos == 0)
                    {
                        //如果是 就由左手出招
                        if (btHalfSeq.userid == autoBtSeq.mt1.userid)
                        {
                            leftHand = true;
                        }
                    }
                    else
                    {
                        if (btHalfSeq.userid == autoBtSeq.mt2.userid)
                        {
                            leftHand = true;
                        }
                    }

                    int k, kMax;
                    for (k = 0, kMax = btHalfSeq.skills.Count; k < kMax; ++k)
                    {
                        SkillSeq skillSeq = btHalfSeq.skills[k];
                        // Every skill id is recorded, plus the hold skill when is_hold is set.
                        skillIdList.Add(skillSeq.skill);
                        if (skillSeq.is_hold)
                        {
                            skillIdList.Add(skillSeq.holdskill);
                        }

                        skillSeq.from = getSourceByHeroUid(autoBtSeq, skillSeq.from);

                        int efsIndex, efsCount;
                        effect _effect;
                        for (efsIndex = 0, efsCount = skillSeq.efs.Count; efsIndex < efsCount; ++efsIndex)
                        {
                            _effect = skillSeq.efs[efsIndex];
                            _effect.targetid = getSourceByHeroUid(autoBtSeq, _effect.targetid);

                            for (int aIndex = 0; aIndex < _effect.abdmg.Count; aIndex++)
                            {
                                _effect.abdmg[aIndex].targetid = getSourceByHeroUid(autoBtSeq, _effect.abdmg[aIndex].targetid);
                            }

                            // Damage counts only when the remapped target is an mt2 slot (6 or
                            // above). An unknown uid maps to -1 and is not counted.
                            if (_effect.targetid >= 6)
                            {
                                _enemyInjureHp += _effect.hp_dec;
                            }
                        }

                        int bpIndex, bpCount;
                        buffadd _buffadd_0;
                        for (bpIndex = 0, bpCount = skillSeq.buf_pre.Count; bpIndex < bpCount; ++bpIndex)
                        {
                            _buffadd_0 = skillSeq.buf_pre[bpIndex];
                            _buffadd_0.targetid = getSourceByHeroUid(autoBtSeq, _buffadd_0.targetid);
                        }
                        int bbIndex, bbCount;
                        buffadd _buffadd_1;
                        for (bbIndex = 0, bbCount = skillSeq.buf_back.Count; bbIndex < bbCount; ++bbIndex)
                        {
                            _buffadd_1 = skillSeq.buf_back[bbIndex];
                            _buffadd_1.targetid = getSourceByHeroUid(autoBtSeq, _buffadd_1.targetid);
                        }

                        int epIndex, epCount;
                        bufect _bufect_1;
                        for (epIndex = 0, epCount = skillSeq.eft_pre.Count; epIndex < epCount; ++epIndex)
                        {
                            _bufect_1 = skillSeq.eft_pre[epIndex];
                            _bufect_1.targetid = getSourceByHeroUid(autoBtSeq, _bufect_1.targetid);

                            // Pre- and post-effects add to the damage only for mt2 targets whose
                            // value_type is 3; other entries are remapped but not summed.
                            if (_bufect_1.targetid >= 6)
                            {
                                if (_bufect_1.value_type == 3)
                                {
                                    _enemyInjureHp += _bufect_1.value;
                                }
                            }
                        }
                        int ebIndex, ebCount;
                        bufect _bufect_2;
                        for (ebIndex = 0, ebCount = skillSeq.eft_back.Count; ebIndex < ebCount; ++ebIndex)
                        {
                            _bufect_2 = skillSeq.eft_back[ebIndex];
                            _bufect_2.targetid = getSourceByHeroUid(autoBtSeq, _bufect_2.targetid);
                            if (_bufect_2.targetid >= 6)
                            {
                                if (_bufect_2.value_type == 3)
                                {
                                    _enemyInjureHp += _bufect_2.value;
                                }
                            }
                        }

                        int pbpIndex, pbpCount;
                        buffdel _buffdel_0;
                        for (pbpIndex = 0, pbpCount = skillSeq.bufdel_pre.Count; pbpIndex < pbpCount; ++pbpIndex)
                        {
                            _buffdel_0 = skillSeq.bufdel_pre[pbpIndex];
                            _buffdel_0.targetid = getSourceByHeroUid(autoBtSeq, _buffdel_0.targetid);
                        }
                        int pbbIndex, pbbCount;
                        buffdel _buffdel_1;
                        for (pbbIndex = 0, pbbCount = skillSeq.bufdel_back.Count; pbbIndex < pbbCount; ++pbbIndex)
                        {
                            _buffdel_1 = skillSeq.bufdel_back[pbbIndex];
                            _buffdel_1.targetid = getSourceByHeroUid(autoBtSeq, _buffdel_1.targetid);
                        }

                        int kgaIndex, kgaCount;
                        anger_gene anger_gene;
                        for (kgaCount = skillSeq.kill_gene_anger.Count, kgaIndex = 0; kgaIndex < kgaCount; ++kgaIndex)
                        {
                            anger_gene = skillSeq.kill_gene_anger[kgaIndex];
                            anger_gene.targetid = getSourceByHeroUid(autoBtSeq, anger_gene.targetid);
                        }

                        int relIndex;
                        for (relIndex = 0; relIndex < skillSeq.relivelist.Count; relIndex++)
                        {
                            skillSeq.relivelist[relIndex] = getSourceByHeroUid(autoBtSeq, skillSeq.relivelist[relIndex]);
                        }

                        // One FlowData per skill, built only after every id in that skill has been
                        // remapped.
                        FlowData flowData = new FlowData();
                        flowData.setPvpFlowData(skillSeq);

                        if (leftHand)
                        {
                            roundDataList[0].Add(flowData);
                        }
                        else
                        {
                            roundDataList[1].Add(flowData);
                        }

                    }
                }
                // A round is appended even when it has no actions, keeping dataList's count equal
                // to autoBtSeq.seqs.Count.
                dataList.Add(roundDataList);
            }

            SuperDebug.Log("解析数据完成");
            return dataList;
        }

        /// <summary>
        /// 服务器数据中heroUid原始值转换成0-11
        /// </summary>
        /// <param name="autoBtSeq"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        private int getSourceByHeroUid(AutoBtSeq autoBtSeq, int uid)
        {
            // Linear search over both sides, mt1 first, where the first match wins. mt1 pos 1 maps
            // to 0 and mt2 pos 1 maps to 6; a uid found on neither side returns -1.
            int i, iMax;
            for (i = 0, iMax = autoBtSeq.mt1.pvp_data.Count; i < iMax; ++i)
            {
                if (autoBtSeq.mt1.pvp_data[i].uid == uid)
                {
                    return autoBtSeq.mt1.pvp_data[i].pos - 1;
                }
            }
            for (i = 0, iMax = autoBtSeq.mt2.pvp_data.Count; i < iMax; ++i)
            {
                if (autoBtSeq.mt2.pvp_data[i].uid == uid)
                {
                    return autoBtSeq.mt2.pvp_data[i].pos + 5;
                }
            }
            return -1;
        }

        public void PlayFriendFightReview(string attackId, string defenceId, string reportId)
        {
            RequestSocialFightReportData send = new RequestSocialFightReportData();
            // Convert.ToUInt32 throws on a non-numeric or out-of-range reportId before any request
            // is sent.
            send.id = Convert.ToUInt32(reportId);
            // The handler runs when RESPONSE_SOCIAL_FIGHT arrives; only retcode 0 leads to
            // playback, and any other code is just logged.
            DOAService.Instance.CallRemote(Command.REQUEST_SOCIAL_FIGHT_REPORT_DATA, send, Command.RESPONSE_SOCIAL_FIGHT, obj =>
            {
                ResponseSocialFight recv = ProtobufHelper.DeSerialize<ResponseSocialFight>(obj);
                if (recv.retcode == 0)
                {
                    // The local user's charid is passed as the attacker, so IsWin reports whether
                    // this user won. The replay's mt1 and mt2 then become the attacker and
                    // defender details, and isFirstSee is cleared before playback.
                    AnalyzePvpData(recv.seq, UserManager.Instance.UserInfo.charid);
                    attackerDetail = recv.seq.mt1;
                    attackerId = attackerDetail.userid;
                    defencerDetail = recv.seq.mt2;
                    defencerId = defencerDetail.userid;

                    isFirstSee = false;

                    // Playback runs with the FriendFight type and the common battle loading
                    // screen, using the sequence just analyzed.
                    PvpManager.Instance.StartPvp(EBattleType.FriendFight, UIRandomLoadingTools.LoadingSituation.CommonBattle);
                }
                else
                {
                    SuperDebug.LogErrorFormat("发送协议{0}，返回协议{1}，错误码{2}", typeof(RequestSocialFightReportData).Name, typeof(ResponseSocialFight).Name, recv.retcode);
                }
            });
        }
    }
}
