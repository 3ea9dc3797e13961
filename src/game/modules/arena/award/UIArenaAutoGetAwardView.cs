/*
 * Shows the rank rewards the server granted automatically, one reward tier per page, taken from
 * the ids in the model. Awake builds one item icon and one effect per slot once. Each page hides
 * them all, plays the show animation and then reveals the tier's items one at a time in a
 * coroutine. Close clicks are ignored until the page's last item has appeared. After that, a click
 * advances to the next id, or on the last page clears the manager's auto-award data and closes the
 * alert.
 */
using System.Collections;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using utils;

namespace game.modules.arena.award
{
    public class UIArenaAutoGetAwardView : ViewBase
    {
        #region view field

        [UIChildAttribute("Text_title_rank")]
        private Text _rankText;

        [UIListAttribute("Image_icon", 1, 4, false)]
        private List<GameObject> _rootList;

        [UIChildAttribute("close")]
        private GameObject _close;

        [UIChildAttribute("Text_continue")]
        private GameObject _continueGameObject;
        #endregion

        private ArenaAutoAwardModel _model;
        private int _index;
        private bool _canClose;
        private Animator _anim;
        private List<UIItemHead> _goodlList = new List<UIItemHead>();
        private List<GameObject> _effectList = new List<GameObject>();
        /// <summary>
        /// Delay in seconds before each item appears.
        /// </summary>
        private float _deltaTime = 0.15f;


        public UIArenaAutoGetAwardView() : base()
        {
        }

        private void Awake()
        {
            #region init view field
            this.InitAllChildren();
            #endregion

            #region add view event
            UIEventListener.Get(_close).onClick = OnCloseClick;
            #endregion
            // One item icon and one effect per slot, created once and reused on every page.
            // _rootList, _goodlList and _effectList share the same indices.
            for (int i = 0; i < _rootList.Count; i++)
            {
                GameObject itemImg = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                itemImg.transform.SetParent(_rootList[i].transform, false);
                UIItemHead item = itemImg.AddComponent<UIItemHead>();
                _goodlList.Add(item);

                GameObject temp = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab", null, true);
                temp.transform.SetParent(_rootList[i].transform, false);
                _effectList.Add(temp);
            }
            _anim = GetComponent<Animator>();
        }

        void OnCloseClick(GameObject go)
        {
            // Blocks closing while the page's items are still being revealed.
            if (!_canClose)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // On the last id the stored auto-award data is cleared, so CanGetRankAward shows
            // nothing until a new push arrives.
            if (_index == _model.topAward.ids.Count - 1)
            {
                ArenaDataManager.Instance.ClearAutoAward();
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.autoAward);
            }
            else
            {
                _index++;
                InitView();
            }
        }

        #region 界面打开和销毁

        public override void Open(PanelModelBase model)
        {
            // Paging restarts at the first id each time the view opens.
            _index = 0;
            _model = model as ArenaAutoAwardModel;
            InitView();
            base.Open(model);
        }

        #endregion

        #region private function

        void InitView()
        {
            SoundPlay.Instance.PlayEffectByID(71);

            _canClose = false;

            // Everything is hidden before the new page is revealed, so slots left over from a
            // longer previous tier do not stay visible.
            Dispose();
            _anim.SetTrigger("show");
            // Runs through StartCoroutineManager rather than this component's own StartCoroutine.
            StartCoroutineManager.Start(ShowItem());
        }

        /// <summary>
        /// 显示物品
        /// </summary>
        IEnumerator ShowItem()
        {
            int id = _model.topAward.ids[_index];
            PvpRewardListObj pvpRewardRankObj = StaticData.GetData<PvpRewardListObj>(id);
            _rankText.text = pvpRewardRankObj.highest_list.ToString();

            // Each reward index also indexes the slot, icon and effect lists, so a tier cannot
            // list more rewards than there are slots.
            int itemLen = pvpRewardRankObj.highest_list_reward.Length;
            for (int i = 0; i < itemLen; i++)
            {
                if (i < itemLen)
                {
                    _rootList[i].gameObject.SetActive(true);
                }
            }

            for (int i = 0; i < pvpRewardRankObj.highest_list_reward.Length; i++)
            {
                // Waits _deltaTime before each item, so three items appear over about 0.45
                // seconds.
                yield return Yielders.WaitForSeconds(_deltaTime);
                string[] str = pvpRewardRankObj.highest_list_reward[i].Split('%');
                ItemData itemdata = new ItemData(System.Convert.ToInt32(str[0]), System.Convert.ToInt32(str[1]));
                UIItemHead item = _goodlList[i];
                item.gameObject.SetActive(true);
                item.SetItemInfo(itemdata, true, true);
                _effectList[i].SetActive(true);
 
                // Closing becomes possible only once the last item is shown.
                if(i == pvpRewardRankObj.highest_list_reward.Length - 1)
                {
                    _continueGameObject.SetActive(true);
                    _canClose = true;
                }
            }
        }

        void Dispose()
        {
            for (int i = 0; i < _goodlList.Count; i++)
            {
                _goodlList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _effectList.Count; i++)
            {
                _effectList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _rootList.Count; i++)
            {
                _rootList[i].gameObject.SetActive(false);
            }
            _continueGameObject.SetActive(false);
        }
        #endregion
    }
}
