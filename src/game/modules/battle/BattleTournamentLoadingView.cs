/*
 * Open fills the hero cards and listens for the intro animation's "stop" event, after which
 * StartAnimStop builds a de-duplicated path list. Update then calls LoadResource every frame until
 * that list is empty, and each finished load reports to LoadOk. LoadOk counts _loadNum down, and
 * at zero it plays the close animation, whose own "stop" event opens the battle panel. The
 * counters and the list are shared across these steps, and Close resets them.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.textureFactory;
using game.common;
using game.common.data;
using game.data;

namespace game.modules.battle
{
    /// <summary>
    /// Loading screen of a tournament fight (ModuleVoAssemble.PVTLoading): it shows both sides'
    /// heroes, waits for the intro animation, preloads the scene and the heroes' models and skill
    /// effects a few at a time, then plays the close animation and opens the battle panel as a
    /// tournament (Pvt) battle, where the lineups are confirmed.
    /// </summary>
    public class BattleTournamentLoadingView : ViewBase
    {
        /// <summary>
        /// Loads in flight; StartAnimStop's own increment is balanced by its direct LoadOk call, so
        /// it is 0 once that call returns.
        /// </summary>
        private int _curLoad;
        private bool _startLoad;
        /// <summary>
        /// Loads still to report back; when it reaches 0 the close animation plays, exactly once.
        /// </summary>
        private int _loadNum;
        /// <summary>
        /// Paths still to start; LoadResource takes them from the front.
        /// </summary>
        private List<string> _loadList;
        private BattleTournamentLoadingModel _model;

        /// <summary>
        /// Six card slots per side, found by name, Image_hero_left_1 to Image_hero_left_6 (and the
        /// same on the right).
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

        /// <summary>
        /// LoadResource is only called while paths remain, which also stops a call on an empty
        /// list.
        /// </summary>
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
            this._model = model as BattleTournamentLoadingModel;
            // No waves of an earlier battle: the tournament battle's roles are only the placed ones (SetPvtRoleData).
            BattleRoleDataManager.Instance.ClearData();
            ShowCards(this.Image_hero_left, this._model.OwnerDatas);
            ShowCards(this.Image_hero_right, this._model.OppDatas);
            // The intro animation's end triggers loading; the same "stop" event name is reused
            // later for the close animation.
            SuperFunction.Instance.AddEventListener(base.gameObject, "stop", StartAnimStop);
        }

        private static void ShowCards(List<GameObject> cards, List<MatchHeroData> heroes)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                // Slots past the lineup's length or holding a null hero are hidden, so a side with
                // four heroes hides slots 5 and 6.
                bool show = heroes != null && i < heroes.Count && heroes[i] != null;
                cards[i].SetActive(show);
                if (show)
                {
                    TextureUtil.SetImageWithPng(cards[i], heroes[i].fashionData.CardTexture, GameUIPath.CardHero);
                }
            }
        }

        private void StartAnimStop(SuperEvent obj)
        {
            // The listener is removed first so that the close animation's "stop" reaches
            // EndAnimStop and not this method again.
            SuperFunction.Instance.RemoveEventListener(base.gameObject, "stop");
            this._loadList = new List<string>();
            SceneObj scene = StaticData.GetData<SceneObj>(this._model.levelObj.scene_id);
            AddPath("Assets/Prefabs/map/" + scene.scene_path + ".prefab");
            AddPath("Assets/Prefabs/map/PlaceArea.prefab");
            // The slot markers of the placing (BattleEmbattleController.Init) are made at the battle's start.
            AddPath("Assets/Prefabs/Effect/ui/EmbattlePosEffect.prefab");
            AddRoles(this._model.OwnerDatas);
            AddRoles(this._model.OppDatas);
            AddPath("Assets/Prefabs/GUI/UIBattleHeadDisplayPrefab.prefab");
            AddPath("Assets/Prefabs/GUI/UIBattleBuffPrefab.prefab");
            AddPath("Assets/Prefabs/GUI/UIBattleHpBuff.prefab");
            // One more than the list for the LoadOk below, so an empty list still finishes.
            this._loadNum = this._loadList.Count + 1;
            // With five paths, _loadNum becomes 6 and _curLoad 1; LoadOk then brings them to 5 and
            // 0, and Update loads the rest.
            this._curLoad++;
            this._startLoad = this._loadList.Count > 0;
            this.LoadOk();
        }

        private void AddRoles(List<MatchHeroData> heroes)
        {
            if (heroes == null)
            {
                return;
            }
            for (int i = 0; i < heroes.Count; i++)
            {
                if (heroes[i] == null)
                {
                    continue;
                }
                BaseRoleData roleData = heroes[i];
                // A hero's model prefab, its skill effects and its attack clips all go into one
                // shared list, which AddPath keeps free of repeats.
                AddPath("Assets/Prefabs/Characters/" + roleData.ModelObj.name + ".prefab");
                List<int> effectIdList = roleData.getSkillEffectIdList();
                for (int j = 0; j < effectIdList.Count; j++)
                {
                    AddPath("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(effectIdList[j]).name + ".prefab");
                }
                foreach (string clipName in roleData.ModelObj.attack_anim)
                {
                    AddPath("Assets/Prefabs/AnimationClip/" + roleData.ModelObj.action_folder_name + "/" + clipName + ".anim");
                }
            }
        }

        public override void Close()
        {
            base.Close();
            // Resets the counters so a later Open and load start from zero.
            this._curLoad = 0;
            this._loadNum = 0;
            this._startLoad = false;
            this._loadList = null;
            TextureFactory.Instance.Dispose(false);
        }

        /// <summary>
        /// At most three loads run at a time, one started per frame.
        /// </summary>
        private void LoadResource()
        {
            // With _curLoad at 3, the three loads already running must finish before the next one
            // starts.
            if (this._curLoad > 2)
            {
                return;
            }
            string url = this._loadList[0];
            this._loadList.RemoveAt(0);
            this._curLoad++;
            if (this._loadList.Count == 0)
            {
                this._startLoad = false;
            }
            // Animation clips use their own factory; every other path is preloaded as a
            // GameObject. Both report back through LoadOk.
            if (url.IndexOf(".anim", System.StringComparison.Ordinal) != -1)
            {
                AnimationClipFactory.Instance.GetAnimationClip(url, delegate (AnimationClip clip) { this.LoadOk(); });
            }
            else
            {
                Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.PreloadGameObject(url, this.LoadOk);
            }
        }

        private void LoadOk()
        {
            // The list is not empty-checked here, because the count, and not the list, decides the
            // end; loads finish in any order.
            this._loadNum--;
            this._curLoad--;
            if (this._loadNum == 0)
            {
                // The listener is added before Play so that the close animation's "stop" is not
                // missed.
                SuperFunction.Instance.AddEventListener(base.gameObject, "stop", EndAnimStop);
                this._ar.Play("A_UITournamentFighterAgainstPrefab_close");
            }
        }

        private void EndAnimStop(SuperEvent obj)
        {
            SuperFunction.Instance.RemoveEventListener(base.gameObject, "stop");
            // The battle's controllers (BattleManager.Init) follow the manager's type, as the campaign loading sets PVE.
            BattleManager.Instance.BattleType = EBattleType.PVT;
            BattlePanelModel model = new BattlePanelModel();
            model.BattleType = BattleType.Pvt;
            model.levelObj = this._model.levelObj;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Battle, model, false);
        }

        private void AddPath(string path)
        {
            // Duplicates are skipped; _loadNum is based on this list, so a repeated path would be
            // counted once and loaded once.
            if (!string.IsNullOrEmpty(path) && !this._loadList.Contains(path))
            {
                this._loadList.Add(path);
            }
        }
    }
}
