/*
 * Hosts the wager list, fills it from the ladder manager's bet list and keeps it current through
 * event bus messages. Start makes one copy of each rank effect and of the XiaZhu effect and parks
 * them under PrefabRoot. UIDWAWagerCell rows fetch them through GetEffNum and GetXiaZhu, so only
 * one row at a time can show each. The arrows move the list by three, and the view closes itself
 * once the ladder leaves the sign-up state.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using AssemblyCSharp;
using MsgPb;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using game.common.ui;
using game.common.ui.events;
using UnityEngine.EventSystems;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.ladder.ui
{
    public class UIDWAWagerPrefab : LadderViewBase
    {
        #region 成员变量
        [UIChildAttribute("ListView")]
        public GameObject mListViewObj;
        public SuperList mListView;
        [UIChildAttribute("PrefabRoot")]
        public GameObject PrefabRoot;
        [UIChildAttribute("Image_arrows_left")]
        public GameObject ArrowsLeft;
        [UIChildAttribute("Image_arrows_right")]
        public GameObject ArrowsRight;
        
        /// <summary>
        /// These are templates set in the inspector. Start copies each one once into the Inst
        /// fields below.
        /// </summary>
        public GameObject EffFisrt;

        public GameObject EffSecond;
        
        public GameObject EffThird;

        public GameObject EffXiaZhu;

        /// <summary>
        /// These stay null until Start runs, so rows that ask earlier get null and skip the effect.
        /// </summary>
        private GameObject EffFirstInst;

        private GameObject EffSecondInst;
        
        private GameObject EffThirdInst;

        private GameObject EffXiaZhuInst;
        
        public float Speed = 10.0f;
        #endregion
        
        #region unity interface

        private void Awake()
        {
            this.InitAllChildren();
            mListView = mListViewObj.GetComponent<SuperList>();
            // Plain assignment replaces any earlier click handler on the arrows.
            UIEventListener.Get(ArrowsLeft).onClick = OnLeftArrowClicked;
            UIEventListener.Get(ArrowsRight).onClick = OnRightArrowClicked;
        }
        
        void OnEnable()
        {
            
        }
        
        #endregion
        
        #region private methods

        void Start()
        {
            EffFirstInst = Instantiate(EffFisrt);
            EffSecondInst = Instantiate(EffSecond);
            EffThirdInst = Instantiate(EffThird);
            EffXiaZhuInst = Instantiate(EffXiaZhu);
            EffFirstInst.transform.SetParent(PrefabRoot.transform, false);
            EffSecondInst.transform.SetParent(PrefabRoot.transform, false);
            EffThirdInst.transform.SetParent(PrefabRoot.transform, false);
            EffXiaZhuInst.transform.SetParent(PrefabRoot.transform, false);
            // The list is initialised before the first Refresh at the end of Start fills it.
            mListView.Init<UIDWAWagerCell>();
            AddEventBusListener("Ladder:BetListChanged", e => Refresh());
            //下注状态改变
            AddEventBusListener("Ladder:BetStateChanged", e =>
            {
                Refresh();
                // A stake state change redraws from the current list, then requests bet info again
                // with no callback.
                LadderManager.Instance.ReqBetInfo(null);
            });
            AddEventBusListener("LadderManager:StateChanged", e =>
            {
                OnLadderStateChanged();
            });
            Refresh();
        }

        private void OnLeftArrowClicked(GameObject go)
        {
            // Moves the shown index by three. For example, showIndex 4 gives 1 on the left arrow
            // and 7 on the right; DisplayIndex receives the value unclamped.
            mListView.DisplayIndex(mListView.showIndex - 3);
        }

        private void OnRightArrowClicked(GameObject go)
        {
            mListView.DisplayIndex(mListView.showIndex + 3);
        }

        /// <summary>
        /// Ranks 0, 1 and 2 map to the three effect copies. Every other value gets null.
        /// </summary>
        public GameObject GetEffNum(int n)
        {
            switch (n)
            {
                case 0:
                    return EffFirstInst;
                case 1:
                    return EffSecondInst;
                case 2:
                    return EffThirdInst;
            }
            return null;
        }

        /// <summary>
        /// Parks an effect back under PrefabRoot and keeps its local transform values.
        /// </summary>
        public void ReturnEffNum(GameObject go)
        {
            if (go != null)
            {
                go.transform.SetParent(PrefabRoot.transform, false);
            }
        }

        public GameObject GetXiaZhu()
        {
            return EffXiaZhuInst;
        }

        /// <summary>
        /// Any main state other than SignUp closes the view through Back, but only while the view
        /// is active.
        /// </summary>
        private void OnLadderStateChanged()
        {
            var state = LadderManager.Instance.MainState;
            if (state != LadderState.LadderState_SignUp)
            {
                if (gameObject.activeSelf)
                {
                    Back();
                }
            }
        }

        /// <summary>
        /// A null or empty list clears the rows instead of passing data to the list.
        /// </summary>
        void Refresh()
        {
            var list = LadderManager.Instance.Bet.List;
            if (list != null && list.Count > 0)
            {
                mListView.SetData(list);
            }
            else
            {
                mListView.Clear();
            }
        }
        #endregion
    }
}
