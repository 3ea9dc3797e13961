/*
 * Displays one arena ranking-reward tier inside a SuperList. Awake finds the child widgets and
 * asynchronously loads four goods prefabs into the award slots. SetData, called by the list for
 * each tier, stores the ArenaAwardData and redraws the cell through InitView. The background tint,
 * rank caption, claimed shade, claim button and up to four reward icons are all derived from that
 * data. InitView reads the _itemArr slots, so it expects the prefab callbacks to have filled them
 * before data arrives.
 */
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.info.data;
using game.modules.arena;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;
using utils;
using Assets.Scripts.lib.publicTools;
using MsgPb;
using AssemblyCSharp;

namespace Assets.Scripts.game.modules.Arena.Award
{
    public class UIArenaAwardItemCell : SuperListCell {
        #region Filed
        /// <summary>
        /// Fixed at four slots. Both the Awake loop and InitView size their loops from this array,
        /// so a tier with more rewards shows only the first four.
        /// </summary>
        private UIItemHead[]   _itemArr=new UIItemHead[4];        //道具数组
        private Text           _RankText;                         //名次说明
        private GameObject     _shade;                            //蒙版
        private GameObject     _click;                            //领取按钮  
        private Image          _bg2;                              //颜色背景图
        private Image          _bg3;                              //颜色背景图
        private bool           _canGet;        
        #endregion Filed

        private ArenaAwardData awardData;

        private void Awake()
        {
            for (int i = 0; i < _itemArr.Length; i++) {
                // Copies the loop counter so each load callback writes its own slot. If the lambda
                // captured i directly, every callback would see the final value of the shared loop
                // variable.
                var index = i;
                var root = PublicTools.FindChild(gameObject, "Image_award_goods" + index);
                GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab",
                    (GameObject go) => {
                        // Parenting with worldPositionStays false keeps the prefab's local layout
                        // under its slot. The icon stays hidden until InitView has data for that
                        // slot.
                        go.transform.SetParent(root.transform, false);
                        _itemArr[index] = go.AddComponent<UIItemHead>();
                        go.SetActive(false);
                    },
                    true
                    );
            }

            _RankText = PublicTools.FindChild(gameObject, "Text_award_pm").GetComponent<Text>();
            _shade = PublicTools.FindChild(gameObject, "Image_award_shade");
            _click = PublicTools.FindChild(gameObject, "Click");
            _bg2 = PublicTools.FindChild(gameObject,"Image_award2").GetComponent<Image>();
            _bg3 = PublicTools.FindChild(gameObject, "Image_award3").GetComponent<Image>();
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }
        public override bool SetData(object _data)
        {
            awardData = _data as ArenaAwardData;
            InitView();
            return base.SetData(_data);
        }

        /*********************************   初始化    *******************/
        private void InitView() {
            //刷新背景
            _bg2.color = BgNameToColor(awardData.bgName);
            _bg3.color = BgNameToColor(awardData.bgName);

            _RankText.text = TextCsv.Load("UI_pvp_jiangli3",awardData.awardRank);

            if (awardData.isGet) {
                _shade.SetActive(true);
                _click.SetActive(false);
            }
            else {
                _shade.SetActive(false);
                // The claim button appears only for an unclaimed tier whose range includes the
                // player's rank. With playerRank 15 and awardRank 20 it shows; a rank of 0 or any
                // rank above 20 hides it.
                if (awardData.playerRank > 0 && awardData.playerRank <= awardData.awardRank) {
                    _click.SetActive(true);
                }
                else {
                    _click.SetActive(false);
                }
            }
            for (int i = 0; i < _itemArr.Length; i++) {
                // Slot i is shown only when the list holds at least i + 1 rewards. With two
                // rewards, slots 0 and 1 are filled and slots 2 and 3 are hidden.
                if (awardData.awardDataList.Count >= i + 1) {
                    _itemArr[i].gameObject.SetActive(true);
                    _itemArr[i].SetItemInfo(awardData.awardDataList[i], true, true);
                }
                else {
                    _itemArr[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Maps a tier's background name to a tint. Any name not listed, including null, falls
        /// through to white.
        /// </summary>
        private Color BgNameToColor(string name) {
            switch (name) {
                case "ArenaAward_red": {
                        return ColorConst.RedColor;
                    }
                case "ArenaAward_yellow": {
                        return ColorConst.OrangeColor;
                    }
                case "ArenaAward_porple": {
                        return ColorConst.PurpleColor;
                    }
                case "ArenaAward_blue": {
                        return ColorConst.BlueColor;
                    }
                case "ArenaAward_green": {
                        return ColorConst.GreenColor;
                    }
                case "ArenaAward_gray": {
                        return ColorConst.GrayColor;
                    }
                default: {
                        return ColorConst.WhiteColor;
                    }
            }
        }
    }
}
