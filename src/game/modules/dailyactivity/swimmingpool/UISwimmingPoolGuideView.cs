/*
 * Declares a panel model that carries a guide id, and an overlay that shows one step of the
 * swimming-pool tutorial. Open takes the current step id from SwimmingManager, loads its
 * GuideActivityObj row, plays its voice, shows its text, moves the hand onto the named object in
 * the manager's view and places the NPC. A PlayerPressDown event carrying JumpType.Right advances
 * SwimmingManager.guideId to next_number, hides the overlay and dispatches guideSuccessToNext.
 * When next_number is 0 or below, it also clears isGuide and dispatches GuideOver; any other jump
 * type leaves the step unchanged.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.modules.DailyActivity;
using game.common.manager;
using game.modules.dailyactivity.swimmingpool;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace game.modules.dailyactivity.swimmingpool
{
    public class SwimmingPoolGuideModel : PanelModelBase
    {
        public int guideId = 0;
    }

    public class UISwimmingPoolGuideView : MonoBehaviour
    {
        [UIChild("trans_hand")]
        private GameObject _touchHandRange;
        [UIChild("hand")]
        private GameObject _touchHandAnim;

        // 对话文字
        [UIChild("Text_talk")]
        private Text _textContent;

        /// <summary>
        /// This is the object InitView moves onto the guided target.
        /// </summary>
        [UIChild("trans_hand")]
        private GameObject _handRoot;

        // NPC动画
        [UIChild("RoleAndDialog")]
        private Animation _roleAnim;
        [UIChild("hand")]
        private Animation _handAnim;

        private int guideId = 0;
        private GuideActivityObj guideActivityObj;

        void Awake()
        {
            this.InitAllChildren();
            // Subscribed once in Awake, so it stays subscribed while the overlay is hidden; a press
            // before the first Open or while hidden is ignored.
            EventBus.Instance.Add("PlayerPressDown", PlayerPressDown);
        }

        void OnDestroy()
        {
            // Removes the subscription made in Awake.
            EventBus.Instance.Remove("PlayerPressDown", PlayerPressDown);
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Open()
        {
            InitData(SwimmingManager.Instance.guideId);
            InitView();
        }

        private void InitData(int id)
        {
            guideId = id;
            guideActivityObj = StaticData.GetData<GuideActivityObj>(guideId);
        }


        private void InitView()
        {
            SoundPlay.Instance.PlayAvgVoice(guideActivityObj.sound, AvgVoiceType.RoleVoice);
            _textContent.text = TextCsv.Load(guideActivityObj.text);

            GameObject go = PublicTools.FindChild(SwimmingManager.Instance.View.gameObject, guideActivityObj.gameObjectNames);
            // The hand is moved to the world position of the child that gameObjectNames names in
            // SwimmingManager.View.
            _handRoot.transform.position = go.transform.position;

            (_roleAnim.transform as RectTransform).anchoredPosition = new Vector2(guideActivityObj.NPC_x, guideActivityObj.NPC_y);
            // The hand animation clip is chosen by the step's gesture_id.
            _handAnim.Play(guideActivityObj.gesture_id);
            _roleAnim.Play();
        }

        private void PlayerPressDown(SimpleEvent se)
        {
            if (guideActivityObj == null || !base.gameObject.activeSelf)
            {
                return;
            }
            // The first event argument is read as the JumpType that was pressed.
            JumpType type = (JumpType)se.data[0];
            if (type == JumpType.Right)
            {
                int nextNumber = guideActivityObj.next_number;
                SwimmingManager.Instance.guideId = nextNumber;
                base.gameObject.SetActive(false);

                EventBus.Instance.Dispatch("guideSuccessToNext");

                // A next_number of 0 or less marks the final step.
                if (nextNumber <= 0)
                {
                    SwimmingManager.Instance.isGuide = false;
                    EventBus.Instance.Dispatch("GuideOver");
                }
            }
        }
    }
}
