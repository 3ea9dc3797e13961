/*
 * Preloads the assets a battle needs behind a loading screen with a progress bar, then opens the
 * battle panel as soon as the last asset completes. Open builds role data according to the model's
 * type, picks a background image and a tip, and calls CheckLoadList, which queues each asset path
 * once and calls LoadingStart. Update passes up to five queued paths per frame to the matching
 * factory. Each completion goes through LoadOk, which widens the fill bar and switches to the
 * battle when the pending count reaches zero.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.textureFactory;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.data;
using game.modules.battle;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace game.modules.loading
{
    public class BattleLoadingView : ViewBase
    {
        /// <summary>
        /// LaodResouce only dispatches while _curLoad is at most this value.
        /// </summary>
        private const int MaxNum = 10;
        /// <summary>
        /// Counts requests that have been issued but not yet completed: each dispatch adds one and
        /// each LoadOk takes one away.
        /// </summary>
        private int _curLoad;
        private bool _startLoad;
        private RectTransform _imageLoading1Loading1Fill;
        private GameObject _panelLoading1;
        private int _maxLoadNum;
        /// <summary>
        /// Counts assets that have not yet completed. LoadOk compares it with _maxLoadNum to size
        /// the bar, and the battle opens when it reaches zero.
        /// </summary>
        private int _loadNum;
        private BattleLoadingViewModel _model;
        private GameObject _ksumiRunObj;
        private Text Text_loading1_hint2;
        private GameObject _bgImage;
        /// <summary>
        /// Queue of unique asset paths, taken from the front, so the order of AddPath calls is the
        /// load order. Close sets it to null.
        /// </summary>
        private List<string> _loadList;

        public BattleLoadingView()
        {
        }

        private void Awake()
        {
            _bgImage = PublicTools.FindChild(gameObject, "Image_loading1");

            _ksumiRunObj = PublicTools.FindChild(gameObject, "KsumiRunObj");
            Text_loading1_hint2 = PublicTools.FindChild(gameObject, "Text_loading1_hint2").GetComponent<Text>();
            _panelLoading1 = PublicTools.FindChild(gameObject, "Panel_loading1");
            // The loading panel stays hidden until LoadingStart shows it.
            _panelLoading1.SetActive(false);
            _imageLoading1Loading1Fill = PublicTools.FindChild(gameObject, "Image_loading1_loading1_fill").GetComponent<RectTransform>();
        }

        // 每帧处理N个资源
        private void Update()
        {
            // Five dispatch attempts per frame. The flag is checked on each pass because taking
            // the last path clears it.
            for (var i = 0; i < 5; i++)
            {
                if (_startLoad)
                {
                    LaodResouce();
                }
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            _model = model as BattleLoadingViewModel;

            // The type selects which setPVERoleData overload fills the battle role data. Values
            // outside 0–4 set nothing.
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

            // A level-specific loading picture takes priority. The image is hidden until the jpg
            // has loaded and the callback shows it again.
            if (_model.levelObj != null && !string.IsNullOrEmpty(_model.levelObj.special_load_pic))
            {
                _bgImage.SetActive(false);
                TextureUtil.SetImageWithJpg(_bgImage, _model.levelObj.special_load_pic, GameUIPath.CacheBg, true, delegate
                 {
                     _bgImage.SetActive(true);
                 });
            }
            else if (_model.loadingSituation == UIRandomLoadingTools.LoadingSituation.None)
            {
                UIRandomLoadingTools.LoadingImageByLevelId(_bgImage, _model.levelObj.ID);
            }
            else
            {
                UIRandomLoadingTools.RandomLoadingImageBySituation(_bgImage, _model.loadingSituation);
            }


            // This must follow the role data calls above, because the queue is built from
            // BattleRoleDataManager's collections.
            CheckLoadList();

            // The tip follows the same rule as the background: by level ID when there is no
            // situation, otherwise random for the situation.
            if (_model.loadingSituation == UIRandomLoadingTools.LoadingSituation.None)
            {
                UIRandomLoadingTools.LoadingTipByLeveleId(Text_loading1_hint2, _model.levelObj.ID);
            }
            else
            {
                UIRandomLoadingTools.RandomTipBySituation(Text_loading1_hint2, _model.loadingSituation);
            }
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
            // The model's victory camera clip is queued only when it is named.
            if(!string.IsNullOrEmpty(roleData.ModelObj.victory_camera))
            {
                AddPath("Assets/Prefabs/AnimationClip/Camera/" + roleData.ModelObj.victory_camera + ".anim");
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
            // A fresh queue is created, and _startLoad is cleared so that Update dispatches
            // nothing until LoadingStart.
            _loadList = new List<string>();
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

            // Roles in RoleDataDic are treated as the own side, so their entry and victory sounds
            // are queued; camera clips come only from MyRoleDataDic.
            foreach (var roleData in BattleRoleDataManager.Instance.RoleDataDic.Values)
            {
                AddEffectPath(roleData.ID, true);
                checkRoleModelAndSkillResource(roleData);
            }

            foreach (var roleData in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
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

            AddPath("Assets/Prefabs/AnimationClip/Camera/battle_start_camera.anim");
            AddPath("Assets/Prefabs/AnimationClip/Camera/battle_boss_camera.anim");

            // The enemy tip prefab is needed only in Pve battles.
            if(_model.BattleType == BattleType.Pve)
            {
                AddPath("Assets/Prefabs/GUI/UIBattleEnemyTip.prefab");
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
            // call below returns them to 40 and 0, which leaves the bar at width 0.
            _maxLoadNum = _loadNum = _loadList.Count;
            _loadNum++;
            _curLoad++;
            _panelLoading1.SetActive(true);
            if (_maxLoadNum > 0)
            {
                _startLoad = true;
            }
            // This call balances the two increments above. With an empty queue _loadNum reaches 0
            // here, so the battle panel opens at once.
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
            // The bar width is the completed share of 1216. With 40 assets, after 10 completions
            // _loadNum is 30, and (40-30)/40*1216 gives 304.
            float num = (_maxLoadNum - _loadNum)/((float) _maxLoadNum)*1216f;
            _imageLoading1Loading1Fill.sizeDelta = new Vector2(num, _imageLoading1Loading1Fill.sizeDelta.y);
            // The last completion sets the battle type to PVE and opens the battle panel with the
            // level and the battle type.
            if (_loadNum == 0)
            {
                BattleManager.Instance.BattleType = EBattleType.PVE;

                var model = new BattlePanelModel
                    {
                        levelObj = _model.levelObj,

                        BattleType = _model.BattleType
                       
                    };

                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Battle, model, false);
            }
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
