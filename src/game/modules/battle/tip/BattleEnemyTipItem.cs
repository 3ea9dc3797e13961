/*
 * Drives one speech-bubble tip that floats above a battle role. SetData picks boss or regular
 * mode, fills in a random line and sizes the frame, then arms a two-phase timer. The wait phase
 * counts down and runs _waitAction; the continue phase counts 2.5 s and runs _continueAction.
 * Update follows the role's screen position while the tip is shown and advances the active phase.
 * Hiding plays a clip whose 'hide' event returns the item to BattleEnemyTipController. Regular
 * tips then ask the controller for the next enemy, so tips keep cycling until the controller stops
 * them.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.guide;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tip
{
    public class BattleEnemyTipItem : MonoBehaviour
    {
        /// <summary>
        /// ShowTipItem plays outAnimName and HideTipItem plays inAnimName on the root Animation.
        /// </summary>
        private const string inAnimName = "soldiers_bubble_in";
        private const string outAnimName = "soldiers_bubble_out";
        
        // 转场动画
        [UIChild("Root")] private Animation _anim;

        [UIChild("Root")] private GameObject _root;

        [UIChild("TipText")] private Text _contenText;

        [UIChild("TipText")] private RectTransform _contentRect;

        [UIChild("bg")] private RectTransform _bgRect;

        private BattleRole _battleRole;
        private MonsterObj _monsterObj;

        private RectTransform _tipRect;

        private RectTransform _canvasRect;

        private Vector3 _rootPos;

        // 提示至少要 2.5s 后消失
        private float continueStaticTime = 2.5f;
        /// <summary>
        /// Seconds left before _waitAction runs, reduced by frame time.
        /// </summary>
        private float _waitTime;
        /// <summary>
        /// At most one phase flag is set at a time: SetData arms the wait phase, the wait phase
        /// hands over to the continue phase, and hiding clears both.
        /// </summary>
        private bool _continueStatus;
        private bool _waitStatus;

        private System.Action _waitAction;
        private System.Action _continueAction;
        private float _continueTime;
        private bool _isShow = false;
        private bool _isBoss = false;

        // 一行文字所占用的宽
        private Vector2 _defaultTextVector2 = new Vector2(240, 33);

        /// <summary>
        /// Frame size for a one-line tip, 40 wider than the text area.
        /// </summary>
        private Vector2 _defaultFrameVector2 = new Vector2(280, 83);

        // 多行占用的高
        private float _lineHeight = 33f;
        
        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            _tipRect = this.transform as RectTransform;
            _canvasRect = DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
            // The hide clip signals its end through a 'hide' event on the animation object, which
            // recycles this item.
            SuperFunction.Instance.AddEventListener(_anim.gameObject, "hide", OnInAnimOver);
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {

        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // Each frame, the tip follows the role first, then the active timer phase advances.
            SetPos();
            GetWaitTime();
            GetContinueTime();
        }

        /// <summary>
        /// 当轮入动画播放完的时候
        /// </summary>
        /// <param name="se"></param>
        private void OnInAnimOver(SuperEvent se)
        {
            // The root is hidden before the item goes back to the pool.
            _root.SetActive(false);
            BattleEnemyTipController.Instance.RecycleItem(this);
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="battleRole">Battle role.</param>
        /// <param name="monsterObj">Monster object.</param>
        public void SetData(BattleRole battleRole, MonsterObj monsterObj, bool isBoss)
        {
            _isBoss = isBoss;
            _battleRole = battleRole;
            _monsterObj = monsterObj;
            // Reset for reuse, because a pooled item still carries the state of its previous tip.
            _isShow = false;
            _root.SetActive(false);
            SetView();

            // Boss mode: a wait of 0 shows the tip on the next frame, and it hides after 2.5 s
            // without chaining.
            if (isBoss)
            {
                _waitAction = ShowTipItem;
                _continueAction = HideTipItem;
                _waitTime = 0;
                _continueTime = continueStaticTime;
                _waitStatus = true;
                _continueStatus = false;
            }
            else
            {
                // Enemies with lines wait provocation_time, show for 2.5 s, then hide and ask for
                // the next enemy. Without lines, the wait ends by hiding, which recycles the
                // unshown item, and chaining at once.
                if (monsterObj.monster_provocation.Length > 0)
                {
                    _waitAction = ShowTipItem;
                    _continueAction = () => { HideTipItem(); BattleEnemyTipController.Instance.SetEnemyTip(); };
                }
                else
                {
                    _waitAction = () => { HideTipItem(); BattleEnemyTipController.Instance.SetEnemyTip(); };

                }
                _waitTime = monsterObj.provocation_time;
                _continueTime = continueStaticTime;
                _waitStatus = true;
                _continueStatus = false;
            }
        }

        /// <summary>
        /// 设置Tip在canvas中的中的位置
        /// </summary>
        private void SetPos()
        {
            if (_battleRole != null && _isShow)
            {
                // Anchors 1.5 times the role's y scale above its position. For example, a role at
                // y = 0 with scale 2 puts the tip at y = 3.
                _rootPos = new Vector3(_battleRole.transform.position.x,
                    _battleRole.transform.position.y + 1.5f * _battleRole.transform.localScale.y,
                    _battleRole.transform.position.z);
                // The world point is projected through the main camera into canvas coordinates.
                _tipRect.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main,
                    _canvasRect, _rootPos);
            }
        }

        /// <summary>
        /// Shows the tip item.
        /// </summary>
        public void ShowTipItem()
        {
            // Nothing is shown when the current mode has no lines, so the root stays hidden and
            // _isShow stays false.
            if (_isBoss)
            {
                if (_monsterObj.monster_provocation_boss.Length <= 0)
                    return;
            }
            else
            {
                if (_monsterObj.monster_provocation.Length <= 0)
                    return;
            }
            _root.SetActive(true);
            _isShow = true;
            _anim.Play(outAnimName);
        }

        /// <summary>
        /// Hides the tip item.
        /// </summary>
        public void HideTipItem()
        {
            if (_isShow)
            {
                _isShow = false;
                // With no lines there is no clip to wait for, so the root is simply hidden.
                // Otherwise the clip's hide event recycles the item.
                if ((_isBoss ? _monsterObj.monster_provocation_boss : _monsterObj.monster_provocation).Length <= 0)
                    _root.SetActive(false);
                else
                  _anim.Play(inAnimName);
            }
            else
            {
                // Never shown means no clip will end, so the item returns to the pool at once.
                BattleEnemyTipController.Instance.RecycleItem(this);
            }

            // Both phases stop here, including a continue phase that was just switched on.
            _waitStatus = false;
            _continueStatus = false;
        }

        /// <summary>
        /// Sets the view.
        /// </summary>
        private void SetView()
        {
            if (_isBoss)
            {
                if (_monsterObj.monster_provocation_boss.Length <= 0)
                    return;
            }
            else
            {
                if (_monsterObj.monster_provocation.Length <= 0)
                    return;
            }

            if (_isBoss)
            {
                // Random.Range excludes the upper end, so every line in the array can be picked.
                int index = Random.Range(0, _monsterObj.monster_provocation_boss.Length);
                _contenText.text = TextCsv.Load(_monsterObj.monster_provocation_boss[index]);
            }
            else
            {
                int index = Random.Range(0, _monsterObj.monster_provocation.Length);
                _contenText.text = TextCsv.Load(_monsterObj.monster_provocation[index]);
            }

            // For narrow text the frame shrinks by the unused width. For example, a preferred
            // width of 200 gives text 200 wide and a frame 280 - 40 = 240 wide and 83 tall.
            if (_contenText.preferredWidth <= _defaultTextVector2.x)
            {
                _contentRect.sizeDelta = new Vector2(_contenText.preferredWidth, _contenText.preferredHeight);
                _bgRect.sizeDelta = new Vector2(
                    _defaultFrameVector2.x - (_defaultTextVector2.x - _contenText.preferredWidth), _defaultFrameVector2.y);
            }
            else
            {
                // Wide text wraps at 240, and the frame grows by 33 for each whole line of
                // preferred height. For example, a height of 99 gives 3 lines and a frame height
                // of 83 + 99 = 182.
                _contentRect.sizeDelta = _defaultTextVector2;
                int line = (int)(_contenText.preferredHeight / _defaultTextVector2.y);
                _bgRect.sizeDelta = new Vector2(_defaultFrameVector2.x, _defaultFrameVector2.y + line * _lineHeight);
            }
        }

        /// <summary>
        /// 获取等待时间
        /// </summary>
        private void GetWaitTime()
        {
            if (_waitStatus)
            {
                if (_waitTime > 0)
                {
                    // Counts in seconds of frame time. The action fires on the first frame that
                    // finds the time at or below 0.
                    _waitTime -= Time.deltaTime;
                }
                else
                {
                    // The phase switches before the action runs, so an action that calls
                    // HideTipItem can still clear the continue phase.
                    _waitStatus = false;
                    _continueStatus = true;

                    if (_waitAction != null)
                    {
                        _waitAction();
                    }
                }
            }
        }

        /// <summary>
        /// 获取持续时间
        /// </summary>
        private void GetContinueTime()
        {
            if (_continueStatus)
            {
                if (_continueTime > 0)
                {
                    _continueTime -= Time.deltaTime;
                }
                else
                {
                    // Cleared before the action, which may recycle this item and start another
                    // tip.
                    _continueStatus = false;
                    if (_continueAction != null)
                    {
                        _continueAction();
                    }
                }
            }
        }
    }
}
