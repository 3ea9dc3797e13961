/*
 * Shows a ladder battle's two sides as hero card images and preloads the battle's assets before
 * opening the ladder battle panel. Open fills the role data and card slots, then waits for a
 * "stop" event; StartAnimStop then builds a de-duplicated path list of scene, character, effect,
 * animation, sound and UI assets. Update starts one load per frame while keeping a few in flight,
 * and each completion goes through LoadOk. When the remaining count reaches zero the close
 * animation plays, and its "stop" event opens the battle panel with the same level.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.modules.battle.pvp;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.textureFactory;
using AssemblyCSharp;
using MsgPb;
using game.modules.battle;
using game.modules.battle.pvp.data;
using game.data;
using game.modules.fashion;


namespace game.modules.loading
{
    public class BattleLadderLoadingView : ViewBase
    {
        private const int MaxNum = 2;
        /// <summary>
        /// Loads started but not yet finished; LaodResouce starts another only while this is at
        /// most 2.
        /// </summary>
        private int _curLoad = 0;
        /// <summary>
        /// Lets Update start loads; it turns false once the path list is empty, so no load reads
        /// from an empty list.
        /// </summary>
        private bool _startLoad = false;
        private int _maxLoadNum = 0;
        /// <summary>
        /// Completions still awaited; when it reaches zero, LoadOk starts the close animation.
        /// </summary>
        private int _loadNum = 0;

        private List<string> _loadList;

        private BattleLadderLoadingViewModel _model;
        [UIList("Image_hero_left_", 1, 3)]
        private List<GameObject> Image_hero_left;
        [UIList("Image_hero_right_", 1, 3)]
        private List<GameObject> Image_hero_right;
        /// <summary>
        /// The panel's Animator, used to play the close clip.
        /// </summary>
        private Animator _ar;
        private void Awake()
        {
            this.InitAllChildren();
            this._ar = base.gameObject.GetComponent<Animator>();
        }
        private void Update()
        {
            if (this._startLoad)
            {
                this.LaodResouce();
            }
        }
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._model = (model as BattleLadderLoadingViewModel);
            // Role data is reset before the ladder's attack and defence data are set, so roles
            // from an earlier battle don't carry over.
            BattleRoleDataManager.Instance.ClearData();

            BattleRoleDataManager.Instance.SetLadderAttackRoleData(LadderFightManager.Instance.GetAttackPvpData());
            BattleRoleDataManager.Instance.SetLadderDefenceRoleData(LadderFightManager.Instance.GetDefencePvpData());
            // Each left slot shows the attacker at the same index; slots past the end of the list
            // or holding an id of 0 or less are hidden.
            for (int i = 0; i < this.Image_hero_left.Count; i++)
            {
                if (i < LadderFightManager.Instance.Atk_hero_list.Count)
                {
                    int heroId = (int)LadderFightManager.Instance.Atk_hero_list[i];
                    if (heroId > 0)
                    {
                        string imgId;
                        heropvp hero = LadderFightManager.Instance.GetAttackPvpDataByHeroId(heroId);

                        // Without pvp data the card falls back to a default look: the hero table's
                        // default fashion when the id is a hero, otherwise the monster table's.
                        if (hero == null)
                        {
                            //默认形象           
                            if (StaticData.IsIDExists<HeroObj>(heroId))
                            {
                                imgId = FashionTools.GetHeroDefaultFashionFromConfig(heroId).CardTexture;
                            }
                            else
                            {
                                imgId = FashionTools.GetMonsterDefaultFashionFromConfig(heroId).CardTexture;
                            }
                        }
                        else
                        {
                            // With pvp data, the card texture comes from the fashion stored in
                            // that data.
                            FashionData fashiondata = new FashionData(hero.fashion);
                            imgId = fashiondata.CardTexture;
                        }
                        this.Image_hero_left[i].SetActive(true);
                        TextureUtil.SetImageWithPng(this.Image_hero_left[i], imgId, GameUIPath.CardHero);
                    }
                    else
                    {
                        this.Image_hero_left[i].SetActive(false);
                    }
                }
                else
                {
                    this.Image_hero_left[i].SetActive(false);
                }
            }
            // Mirrors the left side for the defenders, using the defence lookup.
            for (int i = 0; i < this.Image_hero_right.Count; i++)
            {
                if (i < LadderFightManager.Instance.Def_hero_list.Count)
                {
                    int heroId = (int)LadderFightManager.Instance.Def_hero_list[i];
                    if (heroId > 0)
                    {
                        string imgId;

                        heropvp hero = LadderFightManager.Instance.GetDefencePvpDatabyHeroId(heroId);

                        if (hero == null)
                        {
                            if (StaticData.IsIDExists<HeroObj>(heroId))
                            {
                                //默认形象
                                imgId = FashionTools.GetHeroDefaultFashionFromConfig(heroId).CardTexture;
                            }
                            else
                            {
                                imgId = FashionTools.GetMonsterDefaultFashionFromConfig(heroId).CardTexture;
                            }
                        }
                        else
                        {
                            FashionData fashiondata = new FashionData(hero.fashion);
                            imgId = fashiondata.CardTexture;
                        }

                        this.Image_hero_right[i].SetActive(true);
                        TextureUtil.SetImageWithPng(this.Image_hero_right[i], imgId, GameUIPath.CardHero);
                    }
                    else
                    {
                        this.Image_hero_right[i].SetActive(false);
                    }
                }
                else
                {
                    this.Image_hero_right[i].SetActive(false);
                }
            }
            // Loading starts only when the "stop" event arrives, so the cards are on screen first.
            SuperFunction.Instance.AddEventListener(base.gameObject, "stop", StartAnimStop);
        }

        private void StartAnimStop(SuperEvent obj)
        {
            // Dropped before loading so the next "stop", from the close animation, goes to
            // EndAnimStop instead of rebuilding the list.
            SuperFunction.Instance.RemoveEventListener(base.gameObject);
            this.CheckLoadList();
        }
        public override void Close()
        {
            base.Close();
            // Counters and the path list are reset so a later Open starts loading from scratch;
            // the texture factory is disposed as well.
            this._curLoad = 0;
            this._loadNum = 0;
            if (this._loadList != null)
            {
                this._loadList.Clear();
            }
            this._loadList = null;
            TextureFactory.Instance.Dispose(false);
        }

        /// <summary>
        /// Adds sound paths only while effect sound is on. A hero id adds its battle sounds, plus
        /// its entry and victory sounds when own is true, which both call sites pass. Any other id
        /// is read as a monster whose fashion id, rounded down to a thousand, names the hero whose
        /// battle sounds are used: fashion 123456 gives hero 123000, and nothing is added if no
        /// such hero exists.
        /// </summary>
        private void AddEffectPath(int id, bool own)
        {
            if (AudioPlay.Instance.isEffectPlay)
            {
                if (StaticData.IsIDExists<HeroObj>(id))
                {
                    HeroObj obj = StaticData.GetData<HeroObj>(id);
                    if (own)
                    {
                        this.AddPath(SoundPlay.Instance.GetSoundPathById(obj.sound_entry_id));
                        this.AddPath(SoundPlay.Instance.GetSoundPathById(obj.sound_victory_id));
                    }
                    for (int i = 0; i < obj.sound_hero_battle_id.Length; i++)
                    {
                        this.AddPath(SoundPlay.Instance.GetSoundPathById(obj.sound_hero_battle_id[i]));
                    }
                }
                else
                {
                    MonsterObj monsterObj = StaticData.GetData<MonsterObj>(id);
                    int hid = monsterObj.fashion_id / 1000 * 1000;
                    if (StaticData.IsIDExists<HeroObj>(hid))
                    {
                        HeroObj obj = StaticData.GetData<HeroObj>(hid);
                        for (int i = 0; i < obj.sound_hero_battle_id.Length; i++)
                        {
                            this.AddPath(SoundPlay.Instance.GetSoundPathById(obj.sound_hero_battle_id[i]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the character prefab, each skill effect prefab with its camera effect when one is
        /// named, and every attack animation clip from the model's action folder.
        /// </summary>
        private void checkRoleModelAndSkillResource(BaseRoleData roleData)
        {
            this.AddPath("Assets/Prefabs/Characters/" + roleData.ModelObj.name + ".prefab");
            List<int> effectIdList = roleData.getSkillEffectIdList();
            for (int j = effectIdList.Count, i = 0; i < j; i++)
            {
                EffectObj effectObj = StaticData.GetData<EffectObj>(effectIdList[i]);
                this.AddPath("Assets/Prefabs/Effect/" + effectObj.name + ".prefab");
                if (!string.IsNullOrEmpty(effectObj.camera_effect))
                {
                    this.AddPath("Assets/Prefabs/Effect/" + effectObj.camera_effect + ".prefab");
                }
            }
            foreach (string clipName in roleData.ModelObj.attack_anim)
            {
                AddPath("Assets/Prefabs/AnimationClip/" + roleData.ModelObj.action_folder_name + "/" + clipName + ".anim");
            }
        }
        /// <summary>
        /// Adds every skill and pose camera clip plus the victory camera clip for this role.
        /// </summary>
        private void checkRoleCameraResouce(BaseRoleData roleData)
        {
            List<string> skillCameraClips = roleData.GetSkillCameraAnimList();
            List<string> poseCameraClips = roleData.GetPoseCameraAnimList();
            foreach (string clipName in skillCameraClips)
            {
                this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + clipName + ".anim");
            }
            foreach (string clipName in poseCameraClips)
            {
                this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + clipName + ".anim");
            }
            this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + roleData.ModelObj.victory_camera + ".anim");
        }

        //检查职业大招的特效
        private void checkCareerBigSkillEffect()
        {
            this.AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_1.prefab");   //战士大招
            this.AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_2.prefab");   //弓箭手大招
            this.AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_3.prefab");   //法师大招
            this.AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_4.prefab");   //牧师大招
        }

        /// <summary>
        /// _model must be set and carry a level, so Open has to receive a
        /// BattleLadderLoadingViewModel. The list order is the load order: the scene first, then
        /// per-role assets for attackers and defenders, then the shared camera, UI and effect
        /// assets.
        /// </summary>
        private void CheckLoadList()
        {
            this._loadList = new List<string>();
            this._startLoad = false;
            SceneObj obj = StaticData.GetData<SceneObj>(this._model.levelObj.scene_id);
            this.AddPath("Assets/Prefabs/map/" + obj.scene_path + ".prefab");

            this.AddPath("Assets/Prefabs/map/PlaceArea.prefab");
            this.AddPath("Assets/Prefabs/map/P_Map_Main_KILL_Skybox_new.prefab");
            // Unlike Open, slots with no pvp data add nothing here; whether a role counts as a
            // hero or a monster follows the hero table, as in Open.
            for (int i = 0; i < LadderFightManager.Instance.Atk_hero_list.Count; i++)
            {
                int id = (int)LadderFightManager.Instance.Atk_hero_list[i];
                if (id > 0)
                {
                    heropvp hero = LadderFightManager.Instance.GetAttackPvpDataByHeroId(id);
                    if (hero != null)
                    {
                        bool isHero = StaticData.IsIDExists<HeroObj>(hero.heroid);
                        BaseRoleData roleData = null;
                        if (isHero)
                        {
                            roleData = new PvpHeroData(hero);
                        }
                        else
                        {
                            roleData = new PvpMonsterData(hero);
                        }
                        this.AddEffectPath(roleData.ID, true);
                        checkRoleModelAndSkillResource(roleData);
                        checkRoleCameraResouce(roleData);
                    }
                }
            }
            for (int j = 0; j < LadderFightManager.Instance.Def_hero_list.Count; j++)
            {
                int id = (int)LadderFightManager.Instance.Def_hero_list[j];
                if (id > 0)
                {
                    heropvp hero = LadderFightManager.Instance.GetDefencePvpDatabyHeroId(id);
                    if (hero != null)
                    {
                        bool isHero = StaticData.IsIDExists<HeroObj>(hero.heroid);
                        BaseRoleData roleData = null;
                        if (isHero)
                        {
                            roleData = new PvpHeroData(hero);
                        }
                        else
                        {
                            roleData = new PvpMonsterData(hero);
                        }
                        this.AddEffectPath(roleData.ID, true);
                        checkRoleModelAndSkillResource(roleData);
                        checkRoleCameraResouce(roleData);
                    }
                }
            }
            this.AddPath("Assets/Prefabs/AnimationClip/Camera/dwa_start_camera.anim");
            this.AddPath("Assets/Prefabs/AnimationClip/Camera/dwa_loop_camera.anim");
            this.AddPath("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab");
            this.AddPath("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab");
            this.AddPath("Assets/Prefabs/GUI/UIBattleHpBuff.prefab");
            // Two effect entries fetched by fixed id are always preloaded; their prefab names come
            // from the effect table.
            EffectObj effobj = StaticData.GetData<EffectObj>(9999999);
            this.AddPath("Assets/Prefabs/Effect/" + effobj.name + ".prefab");
            effobj = StaticData.GetData<EffectObj>(1540003);
            this.AddPath("Assets/Prefabs/Effect/" + effobj.name + ".prefab");

            checkCareerBigSkillEffect();

            this.LoadingStart();
        }
        /// <summary>
        /// Sets both totals to the path count, then adds one to each counter and undoes it through
        /// LoadOk, so an empty list finishes at once. Example: 5 paths give _loadNum 6, LoadOk
        /// brings it to 5, and five completions bring it to 0. With no paths it goes from 1 to 0
        /// right here and Update never starts.
        /// </summary>
        private void LoadingStart()
        {
            this._maxLoadNum = (this._loadNum = this._loadList.Count);
            this._loadNum++;
            this._curLoad++;
            if (this._maxLoadNum > 0)
            {
                this._startLoad = true;
            }
            this.LoadOk();
        }
        /// <summary>
        /// Starts at most one load per frame, and only while two or fewer are pending, so up to
        /// three run at once. A substring match on the path picks the loader: .anim goes to the
        /// clip factory, .mp3 to the audio factory, and anything else is preloaded as a game
        /// object. Every callback ends in LoadOk.
        /// </summary>
        private void LaodResouce()
        {
            if (this._curLoad <= 2)
            {
                string url = this._loadList[0];
                this._loadList.RemoveAt(0);
                this._curLoad++;
                // Clearing the flag when the last path is taken stops Update from indexing an
                // empty list on the next frame.
                if (this._loadList.Count == 0)
                {
                    this._startLoad = false;
                }
                if (url.IndexOf(".anim", System.StringComparison.Ordinal) != -1)
                {
                    AnimationClipFactory.Instance.GetAnimationClip(url, delegate(AnimationClip clip)
                    {
                        this.LoadOk();
                    });
                }
                else if (url.IndexOf(".mp3", System.StringComparison.Ordinal) != -1)
                {
                    Assets.Scripts.lib.audio.AudioFactory.Instance.GetClip(url, delegate (AudioClip sound)
                    {
                        this.LoadOk();
                    });
                }
                else
                {
                    Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.PreloadGameObject(url, this.LoadOk);
                }
            }
        }
        /// <summary>
        /// Called once per finished load and once from LoadingStart; when nothing is left it
        /// listens for the next "stop" and plays the close clip.
        /// </summary>
        private void LoadOk()
        {
            this._loadNum--;
            this._curLoad--;
            if (this._loadNum == 0)
            {
                SuperFunction.Instance.AddEventListener(base.gameObject, "stop", EndAnimStop);
                this._ar.Play("A_UILoading6Prefab_close");
            }
        }

        private void EndAnimStop(SuperEvent obj)
        {
            // Unregistered first so that later "stop" events don't open the battle panel again.
            SuperFunction.Instance.RemoveEventListener(base.gameObject);

            BattlePanelModel model = new BattlePanelModel();
            model.levelObj = _model.levelObj;
            // Closes the loading as the campaign loading does: kept hidden under the battle, the
            // finish view's Back reopened it, and its Open read past the replay's hero lists.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderBattle, model, false);
        }

        /// <summary>
        /// Keeps each path once, in first-added order, so shared assets reached by several roles
        /// are loaded a single time.
        /// </summary>
        private void AddPath(string path)
        {
            if (!this._loadList.Contains(path))
            {
                this._loadList.Add(path);
            }
        }
    }
}
