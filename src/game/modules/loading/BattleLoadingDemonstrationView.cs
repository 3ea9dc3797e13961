/*
 * Shows a chapter card while the assets for a demonstration battle are preloaded, then opens the
 * battle panel. Open fills the card text, builds role data according to the model's type and calls
 * CheckLoadList, which queues each needed asset path once and then calls LoadingStart. Update then
 * passes queued paths to the matching factory, and each completion comes back through LoadOk. The
 * exit animations start only when the pending count has reached zero and the "inOver" event has
 * arrived, whichever happens last. The "outOver" event then opens the battle panel.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.textureFactory;
using AssemblyCSharp;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.data;
using game.modules.battle;
using game.modules.firststart;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.loading
{
    public class BattleLoadingDemonstrationView : ViewBase
    {
        /// <summary>
        /// Used as two limits: Update makes this many dispatch attempts per frame, and LaodResouce
        /// only dispatches while _curLoad is at most this value.
        /// </summary>
        private const int MaxNum = 10;
        /// <summary>
        /// Counts requests that have been issued but not yet completed: each dispatch adds one and
        /// each LoadOk takes one away.
        /// </summary>
        private int _curLoad;
        private bool _startLoad;
        private int _maxLoadNum;
        /// <summary>
        /// Counts assets that have not yet completed. It reaches zero only after every queued path,
        /// plus the extra start-up call in LoadingStart, has passed through LoadOk.
        /// </summary>
        private int _loadNum;
        private BattleLoadingViewModel _model;

        private Animator _bgAnim;

        [UIChild("Image_avg_loading_bg")]
        private GameObject _bg;

        [UIChild("Text_avg_loading_subTitle")]
        private Text _chapterName;

        [UIChild("Text_avg_loading_title")]
        private Text _title;

        [UIChild("Text_avg_loading_content")]
        private Text _content;
        /// <summary>
        /// Set when the intro animation ends before loading does, so that the final LoadOk starts
        /// the exit animations instead of AnimInOver.
        /// </summary>
        private bool _inAnimIsOver;

        [UIChild("eff_avg_loading_line")]
        private Animator _lineAnim;

        /// <summary>
        /// Queue of unique asset paths, taken from the front, so the order of AddPath calls is the
        /// load order. Close sets it to null.
        /// </summary>
        private List<string> _loadList;

        public BattleLoadingDemonstrationView()
        {
        }

        private void Awake()
        {
            // Binds the UIChild-tagged fields before Open or the event handlers use them.
            this.InitAllChildren();

        // The Animator on this object is the one whose "out" trigger LoadOk and AnimInOver set.
        _bgAnim = GetComponent<Animator>();

            // Whichever finishes first, the "inOver" event or the last load, decides where the
            // exit animations are started.
            SuperFunction.Instance.AddEventListener(gameObject, "inOver", AnimInOver);

            SuperFunction.Instance.AddEventListener(gameObject, "outOver", AnimOutOver);
        }

        private void Update()
        {
            // The flag is checked again on every pass because LaodResouce clears it once it takes
            // the last path, which can happen partway through the loop.
            for (var i = 0; i < MaxNum; i++)
            {
                if (_startLoad)
                {
                    LaodResouce();
                }
            }
        }

        public override void Open(PanelModelBase model)
        {
            // Cleared on every Open, so a completed intro from an earlier showing cannot trigger
            // the exit early.
            _inAnimIsOver = false;
            TextureUtil.SetImageWithJpg(_bg, "avg_loading_bg_03", GameUIPath.LoadBg);

            var title =
                   TextCsv.Load("chapter_outline_00");
               

            // The outline text is split on the full-width colon and its first three parts go to
            // title, chapter name and content. It must hold at least two such colons, or indexing
            // t[2] throws.
            var t = title.Split('：');

            _title.text = t[0];

            _chapterName.text = t[1];

            _content.text = t[2];

            base.Open(model);

            // The model must be a BattleLoadingViewModel; any other type casts to null, and
            // reading _model.type then throws.
            _model = model as BattleLoadingViewModel;

            // The type selects which setPVERoleData overload fills the battle role data. Values
            // outside 0–4 set nothing, and the queue is then built from whatever role data is
            // already held.
            if (_model.type == 0)
            {
                BattleRoleDataManager.Instance.setPVERoleData(_model.levelObj);
            }
            else if (_model.type == 1)
            {
                BattleRoleDataManager.Instance.setPVERoleData(_model.mineAttacker, _model.levelObj);
            }
            else if (_model.type == 2)
            {
                BattleRoleDataManager.Instance.setPVERoleData(_model.mineData, _model.monsterData);
            }
            else if (_model.type == 3)
            {
                BattleRoleDataManager.Instance.setPVERoleData(_model.mineData, _model.levelObj);
            }
            else if (_model.type == 4)
            {
                BattleRoleDataManager.Instance.setPVERoleData(_model.mineData, _model.levelObj, _model.attack, _model.hp);
            }
            // This must run after the role data is set, because CheckLoadList reads
            // BattleRoleDataManager's wave collections.
            CheckLoadList();
        }

        public override void Close()
        {
            base.Close();
            // The counters are reset so that a later Open starts from zero. Textures held by
            // TextureFactory are also released.
            _curLoad = 0;
            _loadNum = 0;
            _loadList.Clear();
            _loadList = null;
            TextureFactory.Instance.Dispose(false);
        }

        //检查角色模型与技能需要加载的资源
        private void checkRoleModelAndSkillResource(BaseRoleData roleData)
        {
            // Queues the character prefab, one prefab per skill effect plus its camera effect when
            // set, and one clip for each attack animation in the model's action folder.
            AddPath("Assets/Prefabs/Characters/" + roleData.ModelObj.name + ".prefab");
            var skillIds = roleData.getSkillEffectIdList();
            var num = skillIds.Count;
            for (var j = 0; j < num; j++)
            {
                var data3 = StaticData.GetData<EffectObj>(skillIds[j]);
                AddPath("Assets/Prefabs/Effect/" + data3.name + ".prefab");
                if (!string.IsNullOrEmpty(data3.camera_effect))
                {
                    AddPath("Assets/Prefabs/Effect/" + data3.camera_effect + ".prefab");
                }
            }
            foreach (var name in roleData.ModelObj.attack_anim)
            {
                AddPath("Assets/Prefabs/AnimationClip/" + roleData.ModelObj.action_folder_name + "/" + name + ".anim");
            }
        }

        //检查角色相关的镜头资源
        private void checkRoleCameraResouce(BaseRoleData roleData)
        {
            // Both the skill and the pose camera clip names are queued from the shared Camera clip
            // folder.
            var skillCameraAnims = roleData.GetSkillCameraAnimList();
            var poseCameraAnims = roleData.GetPoseCameraAnimList();
            foreach (var str in skillCameraAnims)
            {
                AddPath("Assets/Prefabs/AnimationClip/Camera/" + str + ".anim");
            }
            foreach (var str in poseCameraAnims)
            {
                AddPath("Assets/Prefabs/AnimationClip/Camera/" + str + ".anim");
            }
        }

        //检查职业大招的特效
        private void checkCareerBigSkillEffect()
        {
            AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_1.prefab");
            AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_2.prefab");
            AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_3.prefab");
            AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_4.prefab");
        }

        //加载队列
        private void CheckLoadList()
        {
            _loadList = new List<string>();
            // Cleared here so that Update dispatches nothing while the queue is being built; only
            // LoadingStart sets it again.
            _startLoad = false;
            var data = StaticData.GetData<SceneObj>(_model.levelObj.scene_id);
            // The scene prefab is queued first, so it is the first asset requested.
            AddPath("Assets/Prefabs/map/" + data.scene_path + ".prefab");

            AddPath("Assets/Prefabs/map/PlaceArea.prefab");
            AddPath("Assets/Prefabs/map/P_Map_Main_KILL_Skybox_new.prefab");
            if (_model.BattleType == BattleType.DailyGold)
            {
                AddPath("Assets/Prefabs/Effect/sence/Gold_Debris.prefab");
            }
            else if (_model.BattleType == BattleType.DailyExp)
            {
                AddPath("Assets/Prefabs/Effect/sence/Exp_Debris.prefab");
            }

            // Demonstration heroes are treated as the own side, so their entry and victory sounds
            // are queued as well.
            foreach (var roleData in DemonstrationBattleManager.Instance.HeroList.Values)
            {
                AddEffectPath(roleData.ID, true);
                checkRoleModelAndSkillResource(roleData);
            }

            // A separate pass queues camera clips after every hero's model and sound paths.
            foreach (var roleData in DemonstrationBattleManager.Instance.HeroList.Values)
            {
                checkRoleCameraResouce(roleData);
            }

            // The three enemy waves pass false, so only their battle voices are queued, followed
            // by model, skill and camera assets.
            foreach (var roleData in BattleRoleDataManager.Instance.RoleMave1.Values)
            {
                AddEffectPath(roleData.ID, false);
                checkRoleModelAndSkillResource(roleData);
                checkRoleCameraResouce(roleData);
            }
            foreach (var roleData in BattleRoleDataManager.Instance.RoleMave2.Values)
            {
                AddEffectPath(roleData.ID, false);
                checkRoleModelAndSkillResource(roleData);
                checkRoleCameraResouce(roleData);
            }

            foreach (var roleData in BattleRoleDataManager.Instance.RoleMave3.Values)
            {
                AddEffectPath(roleData.ID, false);
                checkRoleModelAndSkillResource(roleData);
                checkRoleCameraResouce(roleData);
            }
            AddPath("Assets/Prefabs/AnimationClip/Camera/demo_battle_start_camera.anim");
            AddPath("Assets/Prefabs/AnimationClip/Camera/battle_start_camera.anim");
            AddPath("Assets/Prefabs/AnimationClip/Camera/battle_boss_camera.anim");
            // The demo start camera path is already queued above, so AddPath leaves the queue
            // unchanged for it; only the over camera adds an entry.
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                AddPath("Assets/Prefabs/AnimationClip/Camera/demo_battle_over_camera.anim");
                AddPath("Assets/Prefabs/AnimationClip/Camera/demo_battle_start_camera.anim");
            }

            List<string> BoxList = CampaignDataManager.Instance.GetLevelBoxNameList();
            for (int j = 0; j < BoxList.Count; j++)
            {
                AddPath("Assets/Prefabs/Effect/sence/" + BoxList[j] + ".prefab");
            }

            AddPath("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab");
            AddPath("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab");

            AddPath("Assets/Prefabs/GUI/UIBattleHpBuff.prefab");

            // The level's music is queued only while music playback is on.
            if (AudioPlay.Instance.isMusicPlay)
            {
                AddPath(SoundPlay.Instance.GetSoundPathById(_model.levelObj.sound_id));
            }

            // Fixed effect IDs are looked up in static data and queued by their prefab names.
            var effectObj = StaticData.GetData<EffectObj>(1540003);

            AddPath("Assets/Prefabs/Effect/" + effectObj.name + ".prefab");

            var effectObj2 = StaticData.GetData<EffectObj>(9999999);

            AddPath("Assets/Prefabs/Effect/" + effectObj2.name + ".prefab");

            var effectObj3 = StaticData.GetData<EffectObj>(1560001);

            AddPath("Assets/Prefabs/Effect/" + effectObj3.name + ".prefab");

            checkCareerBigSkillEffect();

            LoadingStart();
        }

        /// <summary>
        /// Does nothing while sound effects are off. For a hero ID it queues the battle voices,
        /// plus the entry and victory sounds when own is true. Any other ID is read as a monster.
        /// </summary>
        private void AddEffectPath(int id, bool own)
        {
            if (AudioPlay.Instance.isEffectPlay)
            {
                if (StaticData.IsIDExists<HeroObj>(id))
                {
                    var heroObj = StaticData.GetData<HeroObj>(id);
                    if (own)
                    {
                        AddPath(SoundPlay.Instance.GetSoundPathById(heroObj.sound_entry_id));
                        AddPath(SoundPlay.Instance.GetSoundPathById(heroObj.sound_victory_id));
                    }

                    for (var j = 0; j < heroObj.sound_hero_battle_id.Length; j++)
                    {
                        AddPath(SoundPlay.Instance.GetSoundPathById(heroObj.sound_hero_battle_id[j]));
                    }
                }
                else
                {
                    var monsterObj = StaticData.GetData<MonsterObj>(id);
                    // Rounds the fashion ID down to a whole thousand, for example 1203045 becomes
                    // 1203000. Battle voices are queued only if that value is a hero ID.
                    var num = ((monsterObj.fashion_id/1000)*1000);
                    if (StaticData.IsIDExists<HeroObj>(num))
                    {
                        var heroObj = StaticData.GetData<HeroObj>(num);
                        for (var i = 0; i < heroObj.sound_hero_battle_id.Length; i++)
                        {
                            AddPath(SoundPlay.Instance.GetSoundPathById(heroObj.sound_hero_battle_id[i]));
                        }
                    }
                }
            }
        }

        //开始加载
        private void LoadingStart()
        {
            // Worked example: 40 paths give _maxLoadNum 40, _loadNum 41 and _curLoad 1. The LoadOk
            // call below returns them to 40 and 0. With an empty queue both end at 0 and
            // _startLoad stays false.
            _maxLoadNum = _loadNum = _loadList.Count;
            _loadNum++;
            _curLoad++;
            if (_maxLoadNum > 0)
            {
                _startLoad = true;
            }
            // This call balances the two increments above. With an empty queue _loadNum reaches 0
            // here, but Open has just cleared _inAnimIsOver, so AnimInOver starts the exit
            // instead.
            LoadOk();
        }

        private void LaodResouce()
        {
            // A path is dispatched while 10 or fewer requests are pending, so at most 11 can be
            // outstanding at once.
            if (_curLoad <= MaxNum)
            {
                // The queue is never empty here, because _startLoad is true only while it holds
                // items and is cleared when the last one is taken.
                var path = _loadList[0];
                _loadList.RemoveAt(0);
                _curLoad++;
                if (_loadList.Count == 0)
                {
                    _startLoad = false;
                }
                // Routing matches the substring anywhere in the path, ignoring case. Every other
                // path, including sound paths without ".mp3", is preloaded as a game object.
                if (path.IndexOf(".anim", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    AnimationClipFactory.Instance.GetAnimationClip(path, delegate (AnimationClip clip) { LoadOk(); });
                }
                else if (path.IndexOf(".mp3", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    AudioFactory.Instance.GetClip(path, delegate (AudioClip sound) { LoadOk(); });
                }
                else
                {
                    GameObjectFactory.Instance.PreloadGameObject(path, LoadOk);
                }
            }
        }

        private void LoadOk()
        {
            _loadNum--;
            _curLoad--;
            // The exit starts here only if the intro has already ended; otherwise AnimInOver finds
            // the count at zero and starts it.
            if (_loadNum == 0 && _inAnimIsOver)
            {
                _lineAnim.SetTrigger("out");

                _bgAnim.SetTrigger("out");
            }
        }

        private void AnimInOver(SuperEvent se)
        {
            if (_loadNum == 0)
            {
                _bgAnim.SetTrigger("out");

                _lineAnim.SetTrigger("out");
            }
            else
            {
                // Loading is still running, so the flag makes the final LoadOk start the exit
                // animations.
                _inAnimIsOver = true;
            }
        }

        private void AnimOutOver(SuperEvent se)
        {
           
            // Runs after the exit animation. It sets the battle type to PVE and passes the level,
            // the battle type and a fixed intro video name to the battle panel.
            BattleManager.Instance.BattleType = EBattleType.PVE;
            var model = new BattlePanelModel();
            model.levelObj = _model.levelObj;
            model.BattleType = _model.BattleType;
            model.VideoMask = "cg_bef_2210000.mp4";
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Battle, model, false);
        }

        //加入加载路径
        private void AddPath(string path)
        {
            // Contains is a linear scan. Repeated paths are ignored, so each asset is requested
            // and counted only once.
            if (!_loadList.Contains(path))
            {
                _loadList.Add(path);
            }
        }
    }
}
