/*
 * Shows one arena opponent as a 3D hero model under a UI anchor, and opens that opponent's details
 * when the anchor is clicked. SetShowItemData stores the entry, picks a hero id and works out
 * whether the entry is the local player and whether it is an NPC. InitHeroObj uses those two flags
 * to choose a model and hands a callback to RoleFactory to place it. The callback replaces any
 * model shown before and drops the new one at once if the arena view has closed. ChangeHeroObj
 * reloads the model only on the local player's own entry, and Dispose destroys the current model.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.roleFactory;
using game.common.ui.events;
using game.data;
using game.modules;
using game.modules.arena;
using game.modules.fashion;
using game.modules.gamemain;
using game.modules.hero;
using game.modules.ranking;
using MsgPb;
using SRF;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaShowItem : MonoBehaviour
	{
		private GameObject _effect_light;          // 时效光圈
        private GameObject _heroObjRoot;           // 英雄模型挂点
        private AreaItem areaItem;                 // 对手信息obj
        private GameObject _heroObj;               // 英雄模型obj
        private string _modelName;                 // 英雄模型名字
        private int heroId;                        // 英雄id

		public UIArenaShowItem() { }


		#region 初始化方法

        private void Awake()
        {
            // Both children are looked up once here, and InitHeroObj and the click handler rely on
            // them, so SetShowItemData has to run after Awake.
            _effect_light = PublicTools.FindChild(gameObject, "eff_m 1");
            _heroObjRoot = PublicTools.FindChild(gameObject, "Image_arena_user");

            UIEventListener.Get(_heroObjRoot).onClick = OnHeroClick;
        }

        private void Start() { }

        private void Update() { }

        #endregion 初始化方法


        #region 逻辑方法

        // 设置展示对手数据_0
        public void SetShowItemData(AreaItem data, ArenaSelfData itemdata)
        {
            areaItem = data;
            if (areaItem.icon > 0)
            {
                // 如果arenaModel.icon > 0 == logo的情况，取头像框中第一个英雄的id
                heroId = StaticData.GetData<UserHeadObj>(areaItem.icon).head_hero_id;
            }
            else
            {
                heroId = areaItem.heroid;
            }

            InitView();
            // isSelf compares the local character id with the entry's targetId. isNpc is true only
            // when icon is exactly 0, so a negative icon takes heroid above but still loads as a
            // player model.
            InitHeroObj(heroId, data, UserManager.Instance.UserInfo.charid == data.targetId, areaItem.icon == 0);
        }

        // 初始化信息
        private void InitView() { }

        // 初始化英雄
        private void InitHeroObj(int id, AreaItem itemData, bool isSelf, bool isNpc)
        {
            // The ring is turned off explicitly for other entries, so a ring left on by an earlier
            // call does not stay visible.
            _effect_light.SetActive(isSelf);

            ModelObj modelObj = null;

            // The model comes from one of three sources. The player's own entry uses the live hero
            // data's current fashion. Another player uses the fashion id sent with the entry. An
            // NPC uses the hero's default fashion from config.
            if (!isNpc)
            {
                if (isSelf)
                {
                    modelObj = HeroDataManager.Instance.getHeroDataByConfigId(id).fashionData.Model; ;
                }
                else
                {
                    int modelId = StaticData.GetData<HeroFashionObj>(itemData.fashion).model;
                    modelObj = StaticData.GetData<ModelObj>(modelId);
                }
            }
            else
            {
                modelObj = FashionTools.GetHeroDefaultFashionFromConfig(id).Model;
            }

            // The previously shown role is disposed before the new one is stored, so repeated
            // calls such as ChangeHeroObj leave at most one model under the anchor.
            RoleFactory.Instance.GetRole<MainRole>(modelObj, AnimationClipType.ui, go =>
            {
                if (_heroObj)
                {
                    _heroObj.GetComponent<MainRole>().Dispose();
                }

                _heroObj = go;

                // If the arena view has already closed when the model arrives, the model is
                // disposed instead of being parented, so it is not left in the scene.
                if (ModuleVoAssemble.arenaView.State == ModuleViewState.CLOSE)
                {
                    _heroObj.GetComponent<MainRole>().Dispose();
                    return;
                }

                // These local values are set before parenting. SetParent with false keeps them as
                // they are, so they apply relative to the anchor.
                _heroObj.transform.localPosition = new Vector3(0, -180, 0);
                _heroObj.transform.localScale = new Vector3(210, 210, 210);
                _heroObj.transform.localEulerAngles = new Vector3(0, 180, 0);

                // The layer is set on every child, so the whole model is drawn by cameras that
                // render the UI layer.
                _heroObj.SetLayerRecursive(LayerMask.NameToLayer("UI"));
                _heroObj.transform.SetParent(_heroObjRoot.transform, false);
                _heroObj.GetComponent<Animation>().Play("idle");
            }, false);
        }

        // 切换英雄形象
        public void ChangeHeroObj(int heroId)
        {
            // 如果是自己，则切换形象
            if (UserManager.Instance.UserInfo.charid == areaItem.targetId)
            {
                // isNpc is false, so the model comes from the local hero's fashion data. The field
                // is updated only after the reload call.
                InitHeroObj(heroId, areaItem, true, false);
                this.heroId = heroId;   // 本地数据更新，无请求
            }
        }

        // 点击查看对手信息
        private void OnHeroClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // 头像为玩家
            if (areaItem.icon > 0)
            {
                // Real players are fetched by requesting their info by targetId. NPC details are
                // built locally below from arena config keyed by rank.
                UITotalRankingListManager.Instance.RequestPlayerInfo(areaItem.targetId, true);
            }
            else
            {
                AreaObj data = ArenaData.GetAreaDataByRank(areaItem.rank);
                ArenaDetial playerInfoModel = new ArenaDetial();
                playerInfoModel.iconName = FashionTools.GetHeroDefaultFashionFromConfig(heroId).HeadIcon;
                playerInfoModel.userID = 0;
                // A rank of 0 or below shows the localized unranked text instead of a number.
                playerInfoModel.rank = areaItem.rank > 0 ? areaItem.rank.ToString() : TextCsv.Load("UI_pvp_weishangbang");
				playerInfoModel.name = areaItem.name;
                playerInfoModel.lv = data.robot_level;
                playerInfoModel.xianshou = data.robot_first_attack;
                playerInfoModel.power = ArenaData.GetNpcPowerByRank(areaItem.rank);
                playerInfoModel.guild = TextCsv.Load("Localize_Text_Manual_Replace_116");
                playerInfoModel.sign = TextCsv.Load("UI_pvp_autograph");
                playerInfoModel.vip = 0;

                // 不显示聊天按钮以及好友添加按钮
                playerInfoModel.isShowChatBtnAndAddFriendBtn = false;
                // formt_observe holds the lineup as '$'-separated entries, each with '%'-separated
                // fields read as monster id, level, quality and star. For example, "5001%40%3%5"
                // gives monster 5001 at level 40, quality 3 and 5 stars. Entries with fewer than
                // four fields are skipped.
                string[] heroList = data.formt_observe.Split(new char[] { '$' });
                for (int i = 0; i < heroList.Length; ++i)
                {
                    ArenaHeroData Herodata = new ArenaHeroData();
                    string[] heroattribute = heroList[i].Split(new char[] { '%' });
                    if (heroattribute.Length >= 4)
                    {
                        int monsterId = Convert.ToInt32(heroattribute[0]);
                        // The hero id and head icon both come from the monster's fashion, not from
                        // a hero row.
                        Herodata.heroID = FashionTools.GetMonsterDefaultFashionFromConfig(monsterId).HeroId;
                        Herodata.lv = Convert.ToInt32(heroattribute[1]);
                        Herodata.quality = Convert.ToInt32(heroattribute[2]);
                        Herodata.star = Convert.ToInt32(heroattribute[3]);
                        MonsterObj monsterObj = StaticData.GetData<MonsterObj>(monsterId);
                        FashionData fashionData = new FashionData(monsterObj.fashion_id);
                        Herodata.iconName = fashionData.HeadIcon;
                        playerInfoModel.heroDataList.Add(Herodata);
                    }
                }

                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaMainDetial, playerInfoModel);
            }
        }

        /// <summary>
        /// This uses Destroy on the GameObject, while the load callback calls MainRole.Dispose.
        /// Clearing the field means the next load callback finds nothing to dispose.
        /// </summary>
        public void Dispose()
        {
            if (_heroObj)
            {
                Destroy(_heroObj);
                _heroObj = null;
            }
        }
        #endregion 逻辑方法
	}
}
