/*
 * Open puts both lineups into BattleRoleDataManager, fills the cards and waits for the intro
 * animation's "stop" event; CheckLoadList then builds a list of asset paths without repeats.
 * Update calls LoadResource each frame while _startLoad is set, and each finished load calls
 * LoadOk. Two counters drive this: _curLoad is the number of loads in flight, and _loadNum is the
 * number of LoadOk calls still awaited. When _loadNum reaches 0, the close animation plays, and
 * its own "stop" event opens the Battle panel. Close resets both counters and the list, so the
 * view can be opened again.
 */
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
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
    /// <summary>
    /// Loading screen of a PVP fight (ModuleVoAssemble.PVPLoading, the arena and friend fights of
    /// PvpManager), as the ladder one works: it puts both lineups into the battle role data, shows
    /// both teams' cards, waits for the intro animation, preloads the fight's assets a few at a
    /// time, then plays the close animation and opens the battle.
    /// </summary>
    public class BattlePvpLoadingView : ViewBase
    {
        /// <summary>
        /// Loads in flight; LoadResource starts none while it is above 2.
        /// </summary>
        private int _curLoad = 0;
        private bool _startLoad = false;
        /// <summary>
        /// LoadOk calls still awaited before the close animation plays.
        /// </summary>
        private int _loadNum = 0;

        /// <summary>
        /// Null until the intro animation stops; AddPath and LoadResource need it built.
        /// </summary>
        private List<string> _loadList;

        private BattlePvpLoadingViewModel _model;
        /// <summary>
        /// Six card slots a side, named with suffixes 1 to 6.
        /// </summary>
        [UIList("Image_hero_left_", 1, 6)]
        private List<GameObject> Image_hero_left;
        [UIList("Image_hero_right_", 1, 6)]
        private List<GameObject> Image_hero_right;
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
                this.LoadResource();
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._model = model as BattlePvpLoadingViewModel;
            // Cleared first so no role data from an earlier fight stays; friends go in as
            // attackers and enemies as defenders.
            BattleRoleDataManager.Instance.ClearData();
            List<heropvp> friends = GetHeroes(this._model.friendHero);
            List<heropvp> enemies = GetHeroes(this._model.enemyHero);
            for (int i = 0; i < friends.Count; i++)
            {
                BattleRoleDataManager.Instance.SetLadderAttackRoleData(friends[i]);
            }
            for (int i = 0; i < enemies.Count; i++)
            {
                BattleRoleDataManager.Instance.SetLadderDefenceRoleData(enemies[i]);
            }
            ShowCards(this.Image_hero_left, friends);
            ShowCards(this.Image_hero_right, enemies);
            // Building the load list waits for the opening animation's "stop" event.
            SuperFunction.Instance.AddEventListener(base.gameObject, "stop", StartAnimStop);
        }

        private static List<heropvp> GetHeroes(heromation lineup)
        {
            var list = new List<heropvp>();
            if (lineup != null)
            {
                for (int i = 0; i < lineup.pvp_data.Count; i++)
                {
                    // Null entries and hero ids of 0 or less are dropped, so empty lineup slots
                    // reach neither the role data, the cards nor the load list.
                    if (lineup.pvp_data[i] != null && lineup.pvp_data[i].heroid > 0)
                    {
                        list.Add(lineup.pvp_data[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Card of each hero in slot order; slots past the lineup are hidden.
        /// </summary>
        private static void ShowCards(List<GameObject> cards, List<heropvp> heroes)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                // Cards follow the filtered list, so gaps close up: heroes in lineup slots 1 and 3
                // show on cards 1 and 2, and cards 3 to 6 are hidden.
                if (i >= heroes.Count)
                {
                    cards[i].SetActive(false);
                    continue;
                }
                heropvp hero = heroes[i];
                string imgId;
                // A set fashion gives that fashion's card; otherwise an id found among heroes uses
                // the hero's default, and any other id is taken as a monster.
                if (hero.fashion != 0)
                {
                    imgId = new FashionData(hero.fashion).CardTexture;
                }
                else if (StaticData.IsIDExists<HeroObj>(hero.heroid))
                {
                    imgId = FashionTools.GetHeroDefaultFashionFromConfig(hero.heroid).CardTexture;
                }
                else
                {
                    imgId = FashionTools.GetMonsterDefaultFashionFromConfig(hero.heroid).CardTexture;
                }
                cards[i].SetActive(true);
                TextureUtil.SetImageWithPng(cards[i], imgId, GameUIPath.CardHero);
            }
        }

        private void StartAnimStop(SuperEvent obj)
        {
            // The close animation also raises "stop", so this listener comes off before loading
            // starts, leaving that later event to EndAnimStop alone.
            SuperFunction.Instance.RemoveEventListener(base.gameObject, "stop");
            this.CheckLoadList();
        }

        public override void Close()
        {
            base.Close();
            this._curLoad = 0;
            this._loadNum = 0;
            this._startLoad = false;
            this._loadList = null;
            TextureFactory.Instance.Dispose(false);
        }

        private void AddEffectPath(BaseRoleData roleData)
        {
            // Battle voice paths are queued only while sound effects are on.
            if (!AudioPlay.Instance.isEffectPlay)
            {
                return;
            }
            // For a monster, fashion_id / 1000 * 1000 drops the last three digits by integer
            // division, so fashion_id 12345 gives 12000; voices are added only if that id is a
            // hero.
            int heroId = StaticData.IsIDExists<HeroObj>(roleData.ID) ? roleData.ID : StaticData.GetData<MonsterObj>(roleData.ID).fashion_id / 1000 * 1000;
            if (StaticData.IsIDExists<HeroObj>(heroId))
            {
                HeroObj obj = StaticData.GetData<HeroObj>(heroId);
                for (int i = 0; i < obj.sound_hero_battle_id.Length; i++)
                {
                    this.AddPath(SoundPlay.Instance.GetSoundPathById(obj.sound_hero_battle_id[i]));
                }
            }
        }

        private void AddRoleResource(BaseRoleData roleData)
        {
            // Queues the model prefab, each skill effect and its camera effect, the attack clips,
            // the skill, pose and victory camera clips, then the voices; heroes sharing an asset
            // load it once, since AddPath drops repeats.
            this.AddPath("Assets/Prefabs/Characters/" + roleData.ModelObj.name + ".prefab");
            List<int> effectIdList = roleData.getSkillEffectIdList();
            for (int i = 0; i < effectIdList.Count; i++)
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
                this.AddPath("Assets/Prefabs/AnimationClip/" + roleData.ModelObj.action_folder_name + "/" + clipName + ".anim");
            }
            foreach (string anim in roleData.GetSkillCameraAnimList())
            {
                this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + anim + ".anim");
            }
            foreach (string anim in roleData.GetPoseCameraAnimList())
            {
                this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + anim + ".anim");
            }
            this.AddPath("Assets/Prefabs/AnimationClip/Camera/" + roleData.ModelObj.victory_camera + ".anim");
            this.AddEffectPath(roleData);
        }

        private void CheckLoadList()
        {
            this._loadList = new List<string>();
            // Kept off while the list is built so Update does not load from a list still being
            // filled.
            this._startLoad = false;
            SceneObj obj = StaticData.GetData<SceneObj>(this._model.levelObj.scene_id);
            this.AddPath("Assets/Prefabs/map/" + obj.scene_path + ".prefab");
            this.AddPath("Assets/Prefabs/map/PlaceArea.prefab");
            foreach (heropvp hero in GetHeroes(this._model.friendHero))
            {
                // This uses the same hero-or-monster test as ShowCards, wrapping each lineup entry
                // in the matching role data type.
                AddRoleResource(StaticData.IsIDExists<HeroObj>(hero.heroid) ? (BaseRoleData)new PvpHeroData(hero) : new PvpMonsterData(hero));
            }
            foreach (heropvp hero in GetHeroes(this._model.enemyHero))
            {
                AddRoleResource(StaticData.IsIDExists<HeroObj>(hero.heroid) ? (BaseRoleData)new PvpHeroData(hero) : new PvpMonsterData(hero));
            }
            // The battle's opening camera (BattleAnimationSubView) takes this clip only when it is loaded.
            this.AddPath("Assets/Prefabs/AnimationClip/Camera/battle_start_camera.anim");
            this.AddPath("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab");
            this.AddPath("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab");
            this.AddPath("Assets/Prefabs/GUI/UIBattleHpBuff.prefab");
            for (int i = 1; i <= 4; i++)
            {
                this.AddPath("Assets/Prefabs/GUI/eff_ui_uniqueskills_" + i + ".prefab");
            }

            // One more than the list for the LoadOk below, so an empty list still finishes.
            this._loadNum = this._loadList.Count + 1;
            // The extra count is matched by the LoadOk call below: with 10 paths, _loadNum is 11
            // and _curLoad is 1, that call leaves 10 and 0, and the ten loads bring _loadNum to 0.
            this._curLoad++;
            // With an empty list, Update never loads, and the LoadOk below takes _loadNum from 1
            // to 0 and plays the close animation at once.
            this._startLoad = this._loadList.Count > 0;
            this.LoadOk();
        }

        /// <summary>
        /// At most three loads run at a time, one started per frame.
        /// </summary>
        private void LoadResource()
        {
            // Above 2 means three loads are in flight; this frame starts none and waits for a
            // LoadOk.
            if (this._curLoad > 2)
            {
                return;
            }
            string url = this._loadList[0];
            this._loadList.RemoveAt(0);
            this._curLoad++;
            if (this._loadList.Count == 0)
            {
                // Taking the last path stops Update from calling again; the loads already started
                // still finish through LoadOk.
                this._startLoad = false;
            }
            // The loader is chosen by a substring of the path: ".anim" loads a clip, ".mp3" audio,
            // and anything else is preloaded as a GameObject.
            if (url.IndexOf(".anim", System.StringComparison.Ordinal) != -1)
            {
                AnimationClipFactory.Instance.GetAnimationClip(url, delegate (AnimationClip clip) { this.LoadOk(); });
            }
            else if (url.IndexOf(".mp3", System.StringComparison.Ordinal) != -1)
            {
                AudioFactory.Instance.GetClip(url, delegate (AudioClip sound) { this.LoadOk(); });
            }
            else
            {
                Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.PreloadGameObject(url, this.LoadOk);
            }
        }

        private void LoadOk()
        {
            // Both counters drop on each completion, whether from a load or the call in
            // CheckLoadList.
            this._loadNum--;
            this._curLoad--;
            if (this._loadNum == 0)
            {
                // The listener is added before the animation plays, so its "stop" event is not
                // missed.
                SuperFunction.Instance.AddEventListener(base.gameObject, "stop", EndAnimStop);
                this._ar.Play("A_UILoading3Prefab_close");
            }
        }

        private void EndAnimStop(SuperEvent obj)
        {
            // Removed so a later "stop" on this object does not open the battle a second time.
            SuperFunction.Instance.RemoveEventListener(base.gameObject, "stop");
            BattlePanelModel model = new BattlePanelModel();
            model.levelObj = this._model.levelObj;
            // The battle gets only the level; its heroes come from the role data Open put into
            // BattleRoleDataManager.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Battle, model, false);
        }

        private void AddPath(string path)
        {
            // Empty paths and repeats are dropped, so each asset is loaded once and _loadNum
            // counts exactly the loads started.
            if (!string.IsNullOrEmpty(path) && !this._loadList.Contains(path))
            {
                this._loadList.Add(path);
            }
        }
    }
}
