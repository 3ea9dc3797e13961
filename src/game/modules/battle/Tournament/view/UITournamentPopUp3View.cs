/*
 * Shows the rank-change popup after a tournament result, comparing the player's earlier rank,
 * taken from the model, with the current rank held by TournamentManager. Open fills both rank
 * labels and icons and the three stars from the earlier rank, then picks an animator trigger from
 * the level comparison. Events registered in Awake on this object and on each star effect then
 * drive a chained star animation, one star at a time. Closing by tapping the shadow stays disabled
 * until AnimStop or the last star step turns it back on.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    public class UITournamentPopUp3View : ViewBase
    {
        #region UI组件配置

        [UIChild("Image_duan_icon")]
        private GameObject Image_duan_icon;

        [UIChild("Image_duan_icon2")]
        private GameObject Image_duan_icon2;

        [UIList("Image_star_touch", 1, 3, false)]
        private List<GameObject> Image_star_touch;

        [UIList("eff_star_touch", 1, 3, false)]
        private List<Animator> eff_star_touch;

        [UIChild("text_award")]
        private Text text_award;

        [UIChild("Text_award1")]
        private Text Text_award1;

        [UIChild("Text_award2")]
        private Text Text_award2;

        [UIChild("Text_duan")]
        private Text Text_duan;

        [UIChild("Text_duan")]
        private Assets.Scripts.lib.effect.Gradient Text_duan_g;

        [UIChild("Text_duan")]
        private Outline Text_duan_o;

        [UIChild("Text_duan2")]
        private Text Text_duan2;

        [UIChild("Text_duan2")]
        private Assets.Scripts.lib.effect.Gradient Text_duan2_g;

        [UIChild("Text_duan2")]
        private Outline Text_duan2_o;

        [UIChild("Image_shadow")]
        private GameObject Image_shadow;

        [UIChild("Text_continue")]
        private GameObject Text_continue;

        [UIChild("Text_title")]
        private Text Text_title;

        #endregion UI组件配置

        /// <summary>
        /// Rank icon instances parented under Image_duan_icon2 and Image_duan_icon; they follow the
        /// slot, not whether that slot shows the old or the new rank.
        /// </summary>
        private UnityEngine.GameObject _dwNew;
        private UnityEngine.GameObject _dwOld;
        private UIEventListener _listener;

        private UITournamentMainModel _mainModel;

        private Animator _anim;

        /// <summary>
        /// Star steps still to play in the chained star animation; StartStop counts it down.
        /// </summary>
        private int _num;
        /// <summary>
        /// Direction of the star animation: true when small level rose (stars light up in ascending
        /// order), false when it fell (stars go dark in descending order).
        /// </summary>
        private bool _isSx;

        private void Awake()
        {
            // Must run first, because the lines below read Image_shadow and eff_star_touch.
            this.InitAllChildren();
            _anim = gameObject.GetComponent<Animator>();
            // Image_shadow acts as the close button; Open disables this listener so the popup
            // can't be dismissed mid-animation.
            _listener = UIEventListener.Get(Image_shadow);
            this._listener.onClick = this.CloseHandler;
            SuperFunction.Instance.AddEventListener(gameObject, "showstart", ShowStar);
            SuperFunction.Instance.AddEventListener(gameObject, "animstop", AnimStop);
            SuperFunction.Instance.AddEventListener(gameObject, "startend", Startend);
            for (int i = 0; i < eff_star_touch.Count; i++)
            {
                // Copy of the loop index so each lambda keeps its own star index instead of the
                // final value of i.
                int temp = i;
                SuperFunction.Instance.AddEventListener(eff_star_touch[i].gameObject, "starstop", (obj) => { StartStop(temp); });
            }
        }

        /// <summary>
        /// Runs when one star effect finishes; it settles that star, then either starts the
        /// neighbouring star or, once _num reaches zero, allows closing. Rising from small level 1
        /// to 3: Startend sets _num=2 and plays star 1; here star 1 lights and _num=1, so star 2
        /// plays; then star 2 lights, _num=0 and closing is enabled.
        /// </summary>
        private void StartStop(int sign)
        {
            eff_star_touch[sign].gameObject.SetActive(false);
            if (_isSx)
            {
                // Only a rising step lights the star here; a falling step already hid its image in
                // PlayStarEffect.
                Image_star_touch[sign].SetActive(true);
            }

            _num--;
            if (_num > 0)
            {
                // Next star is the one above when rising and the one below when falling, matching
                // the start index chosen in Startend.
                int num = _isSx ? sign + 1 : sign - 1;
                PlayStarEffect(num);
            }
            else
            {
                // Same end state as AnimStop: the shadow listens for taps again and the continue
                // hint appears.
                _listener.enabled = true;
                Text_continue.SetActive(true);
            }
        }

        /// <summary>
        /// Starts the star sequence by comparing current and earlier small levels. Rising starts at
        /// index OldSmallLevel, the first unlit star; falling starts at OldSmallLevel - 1, the
        /// highest lit star. Falling from 3 to 1 gives _num=2, plays star 2, then star 1. When both
        /// are equal the falling branch runs with _num=0: one effect plays, StartStop takes _num to
        /// -1 and enables closing.
        /// </summary>
        private void Startend(SuperEvent obj)
        {
            if (TournamentManager.Instance.TournamentInfo.smallLevel > _mainModel.OldSmallLevel)
            {
                _isSx = true;
                _num = TournamentManager.Instance.TournamentInfo.smallLevel - _mainModel.OldSmallLevel;
                PlayStarEffect(_mainModel.OldSmallLevel);
            }
            else
            {
                _isSx = false;
                _num = _mainModel.OldSmallLevel - TournamentManager.Instance.TournamentInfo.smallLevel;
                PlayStarEffect(_mainModel.OldSmallLevel - 1);
            }
        }

        /// <summary>
        /// Shows the effect for one star and fires "sx" when rising or "jx" when falling; the
        /// effect's "starstop" event then calls StartStop with this index.
        /// </summary>
        private void PlayStarEffect(int index)
        {
            eff_star_touch[index].gameObject.SetActive(true);
            if (_isSx)
            {
                eff_star_touch[index].SetTrigger("sx");
            }
            else
            {
                // Hidden before the falling effect plays so the star appears to go out with it.
                Image_star_touch[index].SetActive(false);
                eff_star_touch[index].SetTrigger("jx");
            }
        }

        /// <summary>
        /// Animation-driven end of the popup: re-enables tapping the shadow and shows the continue
        /// hint.
        /// </summary>
        private void AnimStop(SuperEvent obj)
        {
            _listener.enabled = true;
            Text_continue.SetActive(true);
        }

        /// <summary>
        /// Lights the first N stars where N is the current small level, e.g. 2 lights stars 0 and 1
        /// and hides star 2.
        /// </summary>
        private void ShowStar(SuperEvent obj)
        {
            for (int i = 0; i < 3; i++)
            {
                Image_star_touch[i].SetActive(i < TournamentManager.Instance.TournamentInfo.smallLevel);
            }
        }

        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Closes this popup as the UITournamentLiftDW alert.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentLiftDW);
        }

        /// <summary>
        /// Casts the model to UITournamentMainModel, resets IsLift, locks closing, then lays out
        /// the earlier rank and starts the matching animator trigger.
        /// </summary>
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _mainModel = model as UITournamentMainModel;
            _mainModel.IsLift = false;
            this._listener.enabled = false;
            Text_continue.SetActive(false);
            RoomSettlementObj room = null;
            // Finds the first settlement row matching the earlier level and small level; the rest
            // of Open reads its name, colours and small_level.
            List<RoomSettlementObj> list = StaticData.GetList<RoomSettlementObj>();
            foreach (RoomSettlementObj rse in list)
            {
                if (rse.level == _mainModel.OldLevel && rse.small_level == _mainModel.OldSmallLevel)
                {
                    room = rse;
                    break;
                }
            }
            // On a level promotion the left slot (Text_duan, Image_duan_icon) shows the earlier
            // rank and the right slot the current one; otherwise the two are swapped, so the left
            // slot shows the current rank.
            if (TournamentManager.Instance.TournamentInfo.level > room.level)
            {
                Text_duan.text = TextCsv.Load(room.name);
                Text_duan_g.bottomColor = StringUtil.HexToColor(room.bottom_color);
                Text_duan_o.effectColor = StringUtil.HexToColor(room.outline_color);
                Text_duan2.text = TextCsv.Load(TournamentManager.Instance.GetRoomSettlement().name);
                Text_duan2_g.bottomColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().bottom_color);
                Text_duan2_o.effectColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().outline_color);
                // Prefab index is clamped to at least 1, so level 0 loads eff_Image_dw_1.
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (room.level >= 1 ? room.level : 1) + ".prefab", delegate (GameObject go)
                {
                    // Destroys the instance from a previous Open so reopening doesn't stack icons
                    // under the same parent.
                    if (_dwOld != null)
                    {
                        Destroy(_dwOld);
                    }
                    _dwOld = go;
                    DisplayUtil.addChild(Image_duan_icon, _dwOld);
                }, true);

                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (TournamentManager.Instance.TournamentInfo.level >= 1 ? TournamentManager.Instance.TournamentInfo.level : 1) + ".prefab", delegate (GameObject go)
                {
                    if (_dwNew != null)
                    {
                        Destroy(_dwNew);
                    }
                    _dwNew = go;
                    DisplayUtil.addChild(Image_duan_icon2, _dwNew);
                }, true);
            }
            else
            {
                // Swapped layout: the earlier rank goes to the right slot and the current rank to
                // the left.
                Text_duan2.text = TextCsv.Load(room.name);
                Text_duan2_g.bottomColor = StringUtil.HexToColor(room.bottom_color);
                Text_duan2_o.effectColor = StringUtil.HexToColor(room.outline_color);

                Text_duan.text = TextCsv.Load(TournamentManager.Instance.GetRoomSettlement().name);
                Text_duan_g.bottomColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().bottom_color);
                Text_duan_o.effectColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().outline_color);

                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (TournamentManager.Instance.TournamentInfo.level >= 1 ? TournamentManager.Instance.TournamentInfo.level : 1) + ".prefab", delegate (GameObject go)
                {
                    if (_dwOld != null)
                    {
                        Destroy(_dwOld);
                    }
                    _dwOld = go;
                    DisplayUtil.addChild(Image_duan_icon, _dwOld);
                }, true);

                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (room.level >= 1 ? room.level : 1) + ".prefab", delegate (GameObject go)
                {
                    if (_dwNew != null)
                    {
                        Destroy(_dwNew);
                    }
                    _dwNew = go;
                    DisplayUtil.addChild(Image_duan_icon2, _dwNew);
                }, true);
            }
            for (int i = 0; i < 3; i++)
            {
                // Stars start at the earlier small level; ShowStar or the star sequence later
                // moves them to the current one.
                Image_star_touch[i].SetActive(i < room.small_level);
            }
            foreach (Animator ani in eff_star_touch)
            {
                // All star effects start hidden; PlayStarEffect shows them one at a time.
                ani.gameObject.SetActive(false);
            }

            text_award.text = TextCsv.Load("UI_room_42");
            // Integer division, so a timer_unit of 3600 shows 60 and 90 shows 1.
            int unit = StaticData.GetData<RoomCommonObj>(1).timer_unit;
            string[] timerReward = TournamentManager.Instance.GetRoomSettlement().timer_reward;
            // Each reward entry is split on '%' and its second segment is shown, e.g. "x%y" shows
            // "y".
            Text_award1.text = TextCsv.Load("UI_room_9", timerReward[0].Split('%')[1], unit / 60);
            Text_award2.text = TextCsv.Load("UI_room_9", timerReward[1].Split('%')[1], unit / 60);

            // Within the same level, a small-level rise plays "sx"; a fall or no change plays
            // "jx". A level rise plays "dwts" and a level drop plays "dwjd".
            if (TournamentManager.Instance.TournamentInfo.level == _mainModel.OldLevel)
            {
                if (TournamentManager.Instance.TournamentInfo.smallLevel > _mainModel.OldSmallLevel)
                {
                    SoundPlay.Instance.PlayEffectByID(161);
                    Text_title.text = TextCsv.Load("UI_room_40");
                    _anim.SetTrigger("sx");
                }
                else
                {
                    SoundPlay.Instance.PlayEffectByID(163);
                    Text_title.text = TextCsv.Load("UI_room_41");
                    _anim.SetTrigger("jx");
                }
            }
            else if (TournamentManager.Instance.TournamentInfo.level > _mainModel.OldLevel)
            {
                SoundPlay.Instance.PlayEffectByID(162);
                Text_title.text = TextCsv.Load("UI_room_40");
                _anim.SetTrigger("dwts");
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(164);
                Text_title.text = TextCsv.Load("UI_room_41");
                _anim.SetTrigger("dwjd");
            }
        }
    }
}
