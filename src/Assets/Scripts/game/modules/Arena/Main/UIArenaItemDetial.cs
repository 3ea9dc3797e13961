/*
 * Shows the detail popup for an arena player: avatar, level, rank, power, guild, sign, VIP level,
 * title icon and up to six hero heads. Awake finds six slots named Image_ranking_hero_1 to
 * Image_ranking_hero_6 and places one pooled hero-head prefab with a UIArenaHeroHead component
 * under each, hidden. Open then fills everything from an ArenaDetial model. The chat and
 * add-friend buttons appear only when the model asks for them and carries a positive userID. The
 * close button and the background panel both close the popup through the panel manager.
 */
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.publicTools;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.modules;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.gamemain.settingsinfo.userinfo;
using game.modules.chat;
using game.modules.friend;
using Assets.Scripts.lib.gameObjectFactory;

/**
 * 界面详情功能
 * **/
namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaItemDetial : ViewBase
    {
        private GameObject _heroHead;
        private Text _playerName;
        private Text _lv;
        private Text _sianshou;
        private Text _rank;
        private Text _power;
        private Text _guild;
        private Text _sign;
        private Text _vip;
        private GameObject _title;

        private GameObject _closeObj;
        private GameObject _bgClickObj;
        /// <summary>
        /// Six slot roots; the array length sets how many hero heads Awake creates and how many
        /// InitView can show.
        /// </summary>
        private GameObject[] _heroRoot = new GameObject[6];
        /// <summary>
        /// Head objects are made once in Awake and reused on every Open, with head i living under
        /// slot i.
        /// </summary>
        private List<GameObject> _headObjList = new List<GameObject>();
        private GameObject _addFirendBtn;
        private GameObject _chatBtn;

        private ArenaDetial detialData;
        private void Awake()
        {
            _title = PublicTools.FindChild(gameObject, "Image_icon_reputation").gameObject;
            _vip = PublicTools.FindChild(gameObject, "Text_num").GetComponent<Text>();
            _heroHead = PublicTools.FindChild(gameObject, "Image_ranking_hero_head");
            _playerName = PublicTools.FindChild(gameObject, "Text_ranking_user_name").GetComponent<Text>();
            _lv = PublicTools.FindChild(gameObject, "Text_dj_num").GetComponent<Text>();
            _sianshou = PublicTools.FindChild(gameObject, "Text_xsz_num").GetComponent<Text>();
            _rank = PublicTools.FindChild(gameObject, "Text_pm_num").GetComponent<Text>();
            _power = PublicTools.FindChild(gameObject, "Text_zdl_num").GetComponent<Text>();
            _guild = PublicTools.FindChild(gameObject, "Text_st_name").GetComponent<Text>();
            _sign = PublicTools.FindChild(gameObject, "Text_xy").GetComponent<Text>();
            _closeObj = PublicTools.FindChild(gameObject, "btn_ranking_close");
            UIEventListener.Get(_closeObj).onClick = OnCloseClick;
            _chatBtn = PublicTools.FindChild(gameObject, "btn_fqlt");
            UIEventListener.Get(_chatBtn).onClick = OnChatBtnClick;
            _addFirendBtn = PublicTools.FindChild(gameObject, "btn_jwhy");
            UIEventListener.Get(_addFirendBtn).onClick = OnAddFirendBtnClick;
            _bgClickObj = PublicTools.FindChild(gameObject, "Panel_Click");
            UIEventListener.Get(_bgClickObj).onClick = OnCloseClick;
            for (int i = 0; i < _heroRoot.Length; i++)
            {
                // Slot names count from 1, so slot i uses the suffix i + 1.
                int index = i + 1;
                _heroRoot[i] = PublicTools.FindChild(gameObject, "Image_ranking_hero_" + index);
            }
            for (int i = 0; i < _heroRoot.Length; i++)
            {
                int index = i;
                // Each head comes from GameObjectFactory and is parented without keeping its world
                // position, so it takes the slot's local placement.
                GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
                obj.AddComponent<UIArenaHeroHead>();
                obj.transform.SetParent(_heroRoot[index].transform, false);
                obj.SetActive(false);
                _headObjList.Add(obj);
            }
        }


        void Start()
        {

        }

        void Update()
        {

        }

        public override void Open(PanelModelBase model)
        {
            // InitView reads every field of this model.
            detialData = model as ArenaDetial;
            InitView();
            base.Open(model);
        }


        public override void Close()
        {
            base.Close();
        }

        void InitView()
        {
            TextureUtil.SetImageWithPng(_heroHead, detialData.iconName, GameUIPath.GoodsIcon);
            for (int i = 0; i < _headObjList.Count; i++)
            {
                // Heads beyond the model's hero count are hidden. A list of 4 shows slots 1 to 4
                // and hides 5 and 6, and any entries past the sixth are never shown.
                if (i < detialData.heroDataList.Count)
                {
                    _headObjList[i].SetActive(true);
                    _headObjList[i].GetComponent<UIArenaHeroHead>().SetHeroDetialData(detialData.heroDataList[i]);
                }
                else
                {
                    _headObjList[i].SetActive(false);
                }
            }
            // A userID of 0 or less hides both buttons even when the flag is set.
            if (detialData.isShowChatBtnAndAddFriendBtn && detialData.userID > 0)
            {
                _chatBtn.SetActive(true);
                _addFirendBtn.SetActive(true);
            }
            else
            {
                _chatBtn.SetActive(false);
                _addFirendBtn.SetActive(false);
            }


            _sign.text = detialData.sign;
            _playerName.text = detialData.name;
            _lv.text = detialData.lv.ToString();
            _sianshou.text = detialData.xianshou.ToString();
            _rank.text = detialData.rank;
            _power.text = detialData.power.ToString();
            _guild.text = detialData.guild;
            _vip.text = detialData.vip.ToString();
            // A null or empty icon name hides the title image; otherwise the image is loaded
            // before it is shown.
            string titleIconName = TitleDataManager.Instance.GetTilteIconNameById(detialData.titleID);
            if (string.IsNullOrEmpty(titleIconName))
            {
                _title.SetActive(false);
            }
            else
            {
                TextureUtil.SetImageWithPng(_title, titleIconName, GameUIPath.GoodsIcon);
                _title.SetActive(true);
            }
        }

        private void OnAddFirendBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // A positive userID sends a friend request with an empty callback; any other id goes
            // through FriendTools.AddComputer with null.
            if (detialData.userID > 0)
            {
                FriendTools.AddRelationship(detialData.userID, FriendAddRelationType.AddFriend, (bool v) =>
                    {

                    });
            }
            else
            {
                FriendTools.AddComputer(null);
            }
        }

        private void OnCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaMainDetial);
        }
        private void OnChatBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The button is visible only when userID is positive, so the private chat always
            // targets a real player id.
            ChatInterface.OpenChatPrivateView(detialData.userID);
        }

    }
}
