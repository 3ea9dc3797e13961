/*
 * Runs a 2048 mini-game screen in Unity. The 4x4 board lives in the Game2048Controller singleton,
 * and this view draws it, animates it and keeps it in step with a server. Swipes reach Move, which
 * asks the controller to move and starts a short per-frame tween. When the tween ends,
 * OnMoveingEnd redraws the tiles, checks the number and score achievements, and asks the server
 * for rewards through a sync. Server info replies fill the play, help, gold and cost counters in
 * Open, GameStart and Revert. InvokeRepeating timers count down the activity end and the refresh
 * of play times, while Update runs the speech bubble and the autosave. Open relies on the nodes
 * and widgets built in Awake, and Show fetches info before calling Open.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using Image = UnityEngine.UI.Image;
using Text = UnityEngine.UI.Text;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048 {
	/// <summary>
	/// Fields marked UIChild carry the name of a child object. Awake calls InitAllChildren before
	/// touching any of them.
	/// </summary>
	public class Game2048MainView : ViewBase {
		[UIChild("nodePrefab")]
		private GameObject nodePrefab;
		[UIChild("Panel_nodes")]
		private Transform nodesTrans;
		[UIChild("scrollArea")]
		private NoDrawGraphic scrollArea;
		[UIChild("Text_num_hdfs")]
		private Text scoreText;
		[UIChild("Text_num_lszg")]
		private Text maxScoreText;
		[UIChild("Text_num_hdjb")]
		private Text goldText;
		[UIChild("Image_gold")]
		private Animator animator_gold;
		[UIChild("Text_num_jbsx")]
		private Text maxGoldText;
		[UIChild("Button_Help")]
		private Button btnHelp;
		[UIChild("Button_start_1")]
		private Button btnRestart_mainPanel;
		[UIChild("Panel_victory")]
		private GameObject winPanel;
		[UIChild("Button_start_win")]
		private Button btnNewGame_winPanel;
		[UIChild("Button_continue_win")]
		private Button btnContinue_winPanel;
		[UIChild("Text_num_tzcs_win")]
		private Text playNumText_winPanel;
		[UIChild("Text_tzcs_timer_win")]
		private Text playNumTimerText_winPanel;
		[UIChild("Panel_gameover")]
		private GameObject losePanel;
		[UIChild("Text_score_lose")]
		private Text scoreText_losePanel;
		[UIChild("Text_num_tzcs_lose")]
		private Text playNumText_losePanel;
		[UIChild("Text_tzcs_timer_lose")]
		private Text playNumTimerText_losePanel;
		[UIChild("Button_start_again_lose")]
		private Button btnReplay_losePanel;

		[UIChild("Button_Cheate")]
		private Button btnCheate;
		[UIChild("Button_Save")]
		private Button btnSave;
		[UIChild("Button_Stop")]
		private Button btnStop;
		[UIChild("Image_btn_ranking")]
		private Button btnRank;
		[UIChild("Button_question")]
		private Button btnQuestion;
		[UIChild("Button_Over")]
		private Button btnOver;

		[UIChild("Panel_help")]
		private GameObject helpPanel;
		[UIChild("Text_qzcs_num")]
		private Text helpNumText;
		[UIChild("Text_qzxh_num")]
		private Text helpCostText;
		[UIChild("Text_tzcs")]
		private Text playTimesText;
		[UIChild("Text_talk")]
		private Text speakText;
		[UIChild("Image_talk")]
		private Canvas speakImageCanvas;

		[UIChild("Text_countdown")]
		private Text endTimerText;

		[UIChild("Panel_help_start")]
		private GameObject helpTipObj;

		[UIChild("Panel_game_start")]
		private GameObject startPanel;
		[UIChild("Text_num_tzcs_start")]
		private Text playNumText_startPanel;
		[UIChild("Text_tzcs_timer_start")]
		private Text playNumTimerText_startPanel;
		[UIChild("Button_start_start")]
		private Button btnNewGame_startPanel;

		[UIChild("Panel_helpConfirm")]
		private GameObject helpConfirmPanel;
		[UIChild("Text_num_helpcost_confirm")]
		private Text helpCostText_helpConfirmPanel;
		[UIChild("Button_cancel_confirm")]
		private Button btnCancelHelp;
		[UIChild("Button_sure_confirm")]
		private Button btnSureHelp;

		[UIChild("eff_UI2048GamePrefab_xiaohui")]
		private GameObject particle_clearObj;
		/// <summary>
		/// Filled in Awake from the children of particle_clearObj. PlayClearNodeEffect plays all of
		/// them together at the cell being cleared.
		/// </summary>
		private ParticleSystem[] particles_clear;

		private Game2048ZackAnimatorWidget zackAnimator;

		/// <summary>
		/// Sixteen cells make a 4x4 board. CreateNodes lays cells out with i % 4 as the column and
		/// i / 4 as the row, so arrays are indexed row by row.
		/// </summary>
		static readonly int nodeSumCount = 16;
		private Game2048NodeItem[] nodeItems = new Game2048NodeItem[nodeSumCount];
		/// <summary>
		/// Resting local position of each cell, captured at creation. The move tween lerps between
		/// these positions, and UpdateNodes snaps every cell back onto them.
		/// </summary>
		private Vector3[] nodePositions = new Vector3[nodeSumCount];

		private Game2048Model m_model;

		/// <summary>
		/// Last info reply from the server, even a failed one. It is handed to the rule and rank
		/// views.
		/// </summary>
		private MsgPb.Ret2048Info infoMsg;
		private MsgPb.Ret2048Sync syncMsg;

		/// <summary>
		/// These counters are only defaults. Open overwrites them from the server info message.
		/// </summary>
		private int playTimes = 1;
		private int helpTimes = 2;
		private int totalPlayTimes = 3;
		private int totalHelpTimes = 2;
		/// <summary>
		/// Seconds left in the activity, from CalculateRemainSeconds. StartGameEndTimer copies it
		/// into timer_game.
		/// </summary>
		private int endTime_game = 5;
		/// <summary>
		/// The server's count_down in seconds until play times refresh. StartPlayTimesTimer copies
		/// it into timer_playNum.
		/// </summary>
		private int endTime_playNum = 5;

		private bool isMoveing;

		/// <summary>
		/// Upper bound used to clamp the gold shown on screen.
		/// </summary>
		private int goldLimitNum = 800000;

		/// <summary>
		/// Number achievements keyed by tile value, which lets PerformAward look up a merged tile's
		/// value directly.
		/// </summary>
		private Dictionary<int, AchieveData> achieveNumbers = new Dictionary<int, AchieveData>(14);
		/// <summary>
		/// Score achievements sorted by ascending condition, so PerformAward can stop at the first
		/// one the score has not reached.
		/// </summary>
		private List<AchieveData> achieveScores = new List<AchieveData>(10);
		private int historyMaxScore;
		private bool isGameStarted = false;
		/// <summary>
		/// Largest tile value known so far. It starts from the server board and is raised by merges
		/// in PerformAward, and it is sent to the rank view.
		/// </summary>
		private int lastMaxCombineNum;

		
		/// <summary>
		/// Price of one help, compared against UserInfo.ticket before the confirm panel opens.
		/// </summary>
		private int helpCost;

		private int timer_game;
		private int timer_playNum;

		private bool isHelping;
		/// <summary>
		/// Setting this also disables swipe input while in help mode and shakes every tile. Tile
		/// clicks then pick a tile to clear, and clearing the flag stops all tile animations.
		/// </summary>
		private bool Helping {
			get { return isHelping; }
			set {
				isHelping = value;
				scrollArea.enabled = !value;
				if (isHelping) {
					PlayAllNodesAnim(NodeAnimationType.shake);
				} else {
					StopAllNodeAnim();
				}
			}
		}

		private int golds;

		/// <summary>
		/// 0 means no result panel, 1 the win panel and 2 the lose panel. The value is sent in
		/// every sync and restored from info in Open.
		/// </summary>
		private int showingPanel;

		/// <summary>
		/// Cleared when the rank view opens. While it is false, Close plays no close sounds and
		/// shows no save alert.
		/// </summary>
		bool isShowSaveTip = true;
		

		// 记录的各种动画播放的状态数据
		private int newAddNodeNumSum;
		/// <summary>
		/// Number of sync attempts in a row without success. SendSync uses it to choose between
		/// retrying, reverting and giving up.
		/// </summary>
		private int syncCount;
		/// <summary>
		/// The controller's MoveInfos array, indexed by source cell, holding needmove, to and
		/// needcombine. It is bound in OnEnable and filled by MoveToward.
		/// </summary>
		private MoveInfo[] moves;
		/// <summary>
		/// True while the move tween runs in Update. This flag is separate from isMoveing.
		/// </summary>
		private bool ismoveing;
		/// <summary>
		/// Tween progress, raised by 0.3 each frame in Tweening.
		/// </summary>
		private float step;

		readonly string tweenTAG = "TAG_2048";

		/// <summary>
		/// Autosave interval in seconds. Awake takes it from config with a floor of 10.
		/// </summary>
		float autoSaveTimeLength = 10f;
		float	autoSaveTimer = 10f;

		/// <summary>
		/// False while the delayed animation for a new award is still pending. The award popup
		/// appears only once both the server reply and this delay are done.
		/// </summary>
		private bool isAnimPlayEndBefroeAward = true;
		private bool hasNewAward;

		#region Initialize-->Open-->Close<-->HideRedDot

		private void Awake() {
			this.InitAllChildren();

			// Makes sure the swipe component exists and points back to this view, so that swipes
			// reach Move.
			var comp = scrollArea.transform.GetComponent<Game2048ScrollDirection>();
			if (comp == null) {
				comp = scrollArea.gameObject.AddComponent<Game2048ScrollDirection>();
			}
			comp.view = this;

			// Each button is bound once here; the listeners stay for the life of the object.
			btnRestart_mainPanel.onClick.AddListener(OnBtnResetClick);
			btnNewGame_winPanel.onClick.AddListener(OnBtnNewGameClick);
			btnContinue_winPanel.onClick.AddListener(OnBtnContinueClick);
			btnCheate.onClick.AddListener(Cheate);
			btnReplay_losePanel.onClick.AddListener(OnBtnReplayClick);
			btnOver.onClick.AddListener(OnGameOver);
			btnStop.onClick.AddListener(OnBtnOverClick);
			btnRank.onClick.AddListener(OnBtnRankClick);
			btnNewGame_startPanel.onClick.AddListener(OnBtnNewGame_StartPanel_Click);
			btnCancelHelp.onClick.AddListener(OnBtnCancelHelpClick);
			btnSureHelp.onClick.AddListener(OnBtnSureHelpClick);
			btnQuestion.onClick.AddListener(OnBtnQuestionClick);

			// These five buttons start hidden, so their handlers are reachable only if something
			// activates them.
			btnCheate.gameObject.SetActive(false);
			btnStop.gameObject.SetActive(false);
			btnHelp.gameObject.SetActive(false);
			btnSave.gameObject.SetActive(false);
			btnOver.gameObject.SetActive(false);

			CreateNodes();
			// Moving the effect to last sibling draws it above the freshly created tiles.
			particle_clearObj.transform.SetAsLastSibling();
			particles_clear = particle_clearObj.GetComponentsInChildren<ParticleSystem>();

			var commonObj = StaticData.GetData<Activity2048CommonObj>(1);
			speak_idle_texts = commonObj.zack_playing_text;
			speakTimeLength = (float)commonObj.zack_playing_time;
			// The interval takes the larger of config and 10: a config of 5 gives 10, and 30 gives
			// 30.
			autoSaveTimer = autoSaveTimeLength = Math.Max((float)commonObj.zack_save_time, 10);
			zackAnimator = gameObject.AddComponent<Game2048ZackAnimatorWidget>();
			// The widget receives OnBtnHelpClick; this is the only place in this class that hands
			// that handler out.
			zackAnimator.Initialize(this, OnBtnHelpClick);
		}

		private void OnEnable() {
			// These controller callbacks are set here and nulled in OnDisable, so controller
			// events reach this view only while it is enabled.
			Game2048Controller.Instance.OnGameWin = OnGameWin;
			Game2048Controller.Instance.OnGameOver = OnGameOver;
			Game2048Controller.Instance.OnAddNode = OnAddOneNewNode;

			moves = Game2048Controller.Instance.MoveInfos;

			EventBus.Instance.Add("LostFocus", OnPaused);
		}

		private void Start() {
		}

		private void Update() {
			Tweening();
			UpdateSpeakText();
			UpdateAutoSaveTimer();
		}

		private void OnDisable() {
			// Stops both InvokeRepeating timers and drops pending tagged tweens, such as the
			// delayed award display.
			CancelInvoke();
			SuperTween.Instance.RemoveWithTag(tweenTAG, false);
			Game2048Controller.Instance.OnGameWin = null;
			Game2048Controller.Instance.OnGameOver = null;
			Game2048Controller.Instance.OnAddNode = null;
			EventBus.Instance.Remove("LostFocus", OnPaused);
		}

		private void OnDestroy() {
			// Disposes the shared controller together with this view.
			Game2048Controller.Instance.Dispose();
			achieveNumbers.Clear();
			achieveScores.Clear();
		}

		void OnApplicationQuit() {
			// Saves the board one last time if the view is in state 1.
			if (ModuleVoAssemble.LittleGame2048MainView.State == 1) {
				SendSync(null);
			}
		}

		public override void Open(PanelModelBase model) {
			base.Open(model);
			m_model = model as Game2048Model;

			// Lets the server close the activity while the view is open; Close removes this
			// listener.
			EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChange);

			SoundPlay.Instance.PlayMusicByID(StaticData.GetData<Activity2048CommonObj>(1).bg_sound);
			winPanel.SetActive(false);
			losePanel.SetActive(false);
			helpConfirmPanel.SetActive(false);
			// Stops any local game and redraws before the server state is applied below.
			GameStop();
			Helping = false;
			isShowSaveTip = true;
			autoSaveTimer = autoSaveTimeLength;
			newAddNodeNumSum = 0;

			var msg = m_model.info;
			// Sets isGameStarted from is_in_game, which decides below whether a board is restored.
			OnRetInfo(msg);
			historyMaxScore = msg.max_score;
			golds = msg.get_gold;
			endTime_game = CalculateRemainSeconds(msg.time_end);
			endTime_playNum = msg.count_down;
			playTimes = msg.challenge_num;
			helpTimes = msg.help_num;
			totalPlayTimes = msg.total_challenge_num;
			totalHelpTimes = msg.total_help_num;
			goldLimitNum = msg.max_gold;
			helpCost = msg.help_price;
			// The chance of spawning a 2 is two_weight / (two_weight + four_weight); for example 9
			// and 1 give 0.9. When the sum is not positive it defaults to 0.9.
			if((msg.two_weight + msg.four_weight) > 0) {
				Game2048Controller.Instance.ProbabilityOfNumberTwo = (float)msg.two_weight / ((float)msg.two_weight + (float)msg.four_weight);
				SuperDebug.LogWarning("服务器2的概率为" + Game2048Controller.Instance.ProbabilityOfNumberTwo);
			} else {
				Game2048Controller.Instance.ProbabilityOfNumberTwo = 0.9f;
			}
			// With no game in progress, no panel is shown. Otherwise the server board, score and
			// panel are restored, and the controller is told whether the win panel is up.
			if (!isGameStarted) {
				showingPanel = 0;
				winPanel.SetActive(false);
				losePanel.SetActive(false);
			} else {
				showingPanel = msg.showing_panel;
				winPanel.SetActive(showingPanel == 1);
				losePanel.SetActive(showingPanel == 2);
				Game2048Controller.Instance.RecoverPreviousState(msg.score, msg.board, showingPanel == 1);
				UpdateNodes();
			}
			maxScoreText.text = historyMaxScore.ToString();
			maxGoldText.text = goldLimitNum.ToString();
			// Shown gold is clamped to 0..goldLimitNum; for example 900000 with a limit of 800000
			// shows 800000.
			goldText.text = Mathf.Clamp(golds, 0, goldLimitNum).ToString();

			SetPanelStartState(isGameStarted);
			UpdateHelpTimes();
			StartPlayTimesTimer();
			StartGameEndTimer();

			// Reopening on a lost game plays the lose animation; in every other case the default
			// animation plays.
			if (showingPanel == 2) {
				PlayZack(3, false);
			} else {
				ResetSpriteAnim_Zack();
			}
		}

		// 接口
		public override void Close() {
			// Closing with time left saves first and closes only in the sync callback. Once the
			// activity time has run out, it alerts and closes at once.
			EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChange);
			if (isShowSaveTip) {
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
			}
			if (timer_game > 0) {
				SendSync((ret) => {
					// The save alert needs the tip flag, a successful reply and a running game.
					if (isShowSaveTip && ret.ret_code == 0 && isGameStarted) { AlertPup.Instance().AddAlertQueue(Game2048TextConst.saveSuccess); }
					base.Close();
					this.gameObject.SetActive(false);
				});
			} else {
				AlertPup.Instance().AddAlertQueue(Game2048TextConst.activityOver);
				base.Close();
				this.gameObject.SetActive(false);
			}

			// Award state is reset straight away, before any sync reply arrives.
			isAnimPlayEndBefroeAward = true;
			hasNewAward = false;
		}

		// 接口
		public override void Show() {
			// Open runs only if the info request succeeds, because Get2048Info skips its callback
			// on errors.
			Get2048Info((msg) => {
				Open(new Game2048Model() {
					info = msg
				});
			});
		}

		// 接口
		public override void ShowRedDot(){
			base.ShowRedDot();
		}

		#endregion


		#region Operation

		/// <summary>
		/// Ignored when the controller is not playing. A swipe during a running tween finishes that
		/// tween at once instead of starting a new move.
		/// </summary>
		public void Move(MoveDirection direction) {
			if (!Game2048Controller.Instance.isPlaying) { return; }
			if (ismoveing) {
				EndTween();
				return;
			}

			SoundPlay.Instance.PlayEffectByID(149);

			// MoveToward fills the moves array, which BeginTween then reads.
			Game2048Controller.Instance.MoveToward(direction);
			BeginTween();
		}

		public string GetDefaultZackAnimClipName() {
			// The idle clip depends on whether a game is in progress.
			string idleAnimName = isGameStarted ? StaticData.GetData<Activity2048CommonObj>(1).zack_playing_ani : StaticData.GetData<Activity2048CommonObj>(1).zack_start_ani;
			return idleAnimName;
		}

		#endregion


		#region 事件监听

		/// <summary>
		/// 服务器主动踢人
		/// </summary>
		private void OnActivityStateChange(SimpleEvent e) {
			// The event data holds the activity type in slot 0 and the open flag in slot 1. Only a
			// close of this activity kicks the player.
			int type = (int)e.data[0];
			if (type != (int)ActivityType.Game2048) { return; }
			bool isOpen = (bool)e.data[1];
			if (!isOpen) { ForceQuit(); }
		}

		/// <summary>
		/// Acts only while the view is in state 1. Zeroing timer_game makes any later Close take
		/// the branch without a sync.
		/// </summary>
		private void ForceQuit() {
			if (ModuleVoAssemble.LittleGame2048MainView.State == 1) {
				DOAUIPanelManager.Instance.CloseAllAlert();
				timer_game =0;
				WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
			}
		}

		private void AlertDataError() {
			
		}

		private void OnPaused(SimpleEvent e) {
			if (ModuleVoAssemble.LittleGame2048MainView.State == 1) {
				SendSync(null);
			}
		}

		private void OnBtnQuestionClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(
				ModuleVoAssemble.LittleGame2048RuleView,
				new UI2048RuleModel() {
					infoMsg = infoMsg,
				});
		}

		private void OnBtnRankClick() {
			// Clearing the tip flag keeps the close sounds and the save alert from firing.
			isShowSaveTip = false;
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(
				ModuleVoAssemble.LittleGame2048RankView,
				new Game2048RankModel() {
					infoMsg = infoMsg,
					score = historyMaxScore,
					maxNum = lastMaxCombineNum,
				});
		}

		private void OnBtnHelpClick(GameObject go) {
			// Checks run in order: not already helping, a tile can be cleared, help times remain,
			// and the ticket balance covers helpCost. Only then does the confirm panel open; the
			// charge itself happens on the server in RequestHelp.
			if (Helping) { return; }
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if(!Game2048Controller.Instance.WhetherCanClearOne()) {
				AlertPup.Instance().Alert(Game2048TextConst.notNeedHelp);
				return;
			}

			if (helpTimes < 1) {
				AlertPup.Instance().Alert(Game2048TextConst.noHelpTimes);
				return;
			}

			if (UserManager.Instance.UserInfo.ticket < helpCost) {
				AlertPup.Instance().Alert(Game2048TextConst.insufficientDiamond);
				return;
			}

			helpCostText_helpConfirmPanel.text = helpCost.ToString();
			helpConfirmPanel.SetActive(true);
		}

		private void OnBtnSureHelpClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			helpConfirmPanel.SetActive(false);
			// Enters help mode, so the next tile click clears that tile.
			Helping = true;
			PlayZack(2, false);
		}

		private void OnBtnCancelHelpClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			helpConfirmPanel.SetActive(false);
		}

		private void OnBtnNodeClick(int index) {
			// Only non-empty tiles react. The effect plays and help mode ends before the server
			// replies, but the board is cleared only when ret_code is 0. After that, info is
			// fetched again to refresh the help count and cost.
			int nodeValue = Game2048Controller.Instance.GetNodeValue(index);
			if (nodeValue > 0) {
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

				particle_clearObj.transform.localPosition = nodePositions[index];
				PlayClearNodeEffect();
				Helping = false;
				ResetSpriteAnim_Zack();
				RequestHelp(index, (result)=> {
					if (result.ret_code != 0) { return; }
					Game2048Controller.Instance.ClearOne(index);
					UpdateNodes();

					// 更新助教信息
					Get2048Info((ret)=> {
						helpCost = ret.help_price;
						helpTimes = ret.help_num;
						UpdateHelpTimes();
					});
					
				});
			}
		}

		private void OnBtnResetClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			Helping = false;
			showingPanel = 0;
			// SendOver clears isGameStarted when a game was running, so the start panel shows.
			GameStop();
			SendOver();
			SetPanelStartState(isGameStarted);
			ResetSpriteAnim_Zack();
		}

		private void OnBtnNewGame_StartPanel_Click() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// The start panel switches only on success; the animation resets either way.
			GameStart((success) => {
				if (success) {
					SetPanelStartState(isGameStarted);
					Helping = false;
				}
				ResetSpriteAnim_Zack();
			});
		}

		private void OnBtnNewGameClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			winPanel.SetActive(false);
			showingPanel = 0;
			GameStart((success) => {
				ResetSpriteAnim_Zack();
			});
		}

		private void OnBtnContinueClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			winPanel.SetActive(false);
			showingPanel = 0;
			// Hides the win panel and lets the controller keep playing on the same board.
			Game2048Controller.Instance.WonAndContinue();
		}

		private void OnBtnReplayClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			losePanel.SetActive(false);
			showingPanel = 0;
			GameStart((success) => {
				ResetSpriteAnim_Zack();
			});
		}

		private void OnBtnOverClick() {
			// Ends the game locally and on the server after the lose panel closes.
			losePanel.SetActive(false);
			showingPanel = 0;
			GameStop();
			Helping = false;
			SendOver();
		}

		private void OnBtnSaveClick() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			SendSync(null);
			AlertPup.Instance().AddAlertQueue(Game2048TextConst.saveSuccess);
		}

		private void OnGameWin() {
			// Only shows the win panel and records it in showingPanel; play stops until the player
			// picks new game or continue.
			winPanel.SetActive(true);
			showingPanel = 1;
			SoundPlay.Instance.PlayEffectByID(56);
		}

		private void OnGameOver() {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			// The lose panel shows the final score and the state is synced, but the game only
			// stops once the player closes the panel.
			scoreText_losePanel.text = Game2048Controller.Instance.GetScore().ToString();
			losePanel.SetActive(true);
			showingPanel = 2;
			// 结束游戏开始并不会停止游戏，而需要玩家自己关闭结束面板
			SendSync(null);
			PlayZack(3, false);
		}

		private void OnCombineBiggerNum(int num, ulong timeStamp) {

		}

		private void OnAddOneNewNode(int index, int value) {
			UpdateNodes();
			// Redraws first so the spawned tile shows its value, then plays the appear animation
			// on that cell. The value is added to newAddNodeNumSum until the next successful sync.
			nodeItems[index].PlayAnimation(NodeAnimationType.appear);
			newAddNodeNumSum += value;
		}
		#endregion

		#region 通信方法（只通信，不处理数据）


		private void Get2048Info(Action<MsgPb.Ret2048Info> callback) {
			MsgPb.Req2048Info req = new MsgPb.Req2048Info();
			DOAService.Instance.CallRemote(Command.REQ_2048_INFO, req, Command.RET_2048_INFO, (bytes) => {
				// infoMsg is stored even when ret_code is an error. A coin_not_enough code kicks
				// the player, other errors are logged, and the callback runs only on success.
				MsgPb.Ret2048Info ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Info>(bytes);
				infoMsg = ret;
				if (ret.ret_code != 0) {
					if(ret.ret_code == (int)ret_code.coin_not_enough) {
						ForceQuit();
					} else {
						SuperDebug.LogWarningFormat("send game 2048 info ,return code = {0} ", ret.ret_code);

						AlertDataError();
					}
					return;
				}

				// Order matters here: isGameStarted and the achievement tables are set before the
				// callback, so callers see the updated state.
				isGameStarted = (ret.is_in_game == 1);

				InitAchieveNumbers(ret.item_units, ret.board);
				InitAchieveScores(ret.gold_units);

				if (callback != null) { callback(ret); }
			});
		}

		/// <summary>
		/// Applies an info message already in hand, with the same effect as the success path of
		/// Get2048Info.
		/// </summary>
		private void OnRetInfo(MsgPb.Ret2048Info ret) {
			infoMsg = ret;
			isGameStarted = (ret.is_in_game == 1);
			InitAchieveNumbers(ret.item_units, ret.board);
			InitAchieveScores(ret.gold_units);
		}

		private void SendSync(Action<MsgPb.Ret2048Sync> callback) {
			// Every send resets the autosave countdown, so autosave fires about autoSaveTimeLength
			// seconds after the last sync of any kind.
			syncCount++;
			autoSaveTimer = autoSaveTimeLength;
			MsgPb.Req2048Sync req = new MsgPb.Req2048Sync();
			req.score = Game2048Controller.Instance.GetScore();
			req.showing_panel = showingPanel;

			// The board is sent as 16 values in cell order, read from the controller.
			List<int> allNodeValue = new List<int>(nodeSumCount);
			Game2048Controller.Instance.GetAllNodesValue(ref allNodeValue);
			for (int i = 0; i < allNodeValue.Count; i++) {
				req.board.Add(allNodeValue[i]);
			}

			DOAService.Instance.CallRemote(Command.REQ_2048_SYNC, req, Command.RET_2048_SYNC, (bytes) => {
				MsgPb.Ret2048Sync ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Sync>(bytes);
				// Retry trace. The first failure (count 1) resends at once. The second failure
				// (count 2) alerts if a game is running, reloads state from the server through
				// Revert, then resends. The third failure reverts, resets the count and passes the
				// failed reply to the callback. A coin_not_enough reply kicks the player without
				// calling the callback or resetting the count.
				if (ret.ret_code != 0) {
					if (ret.ret_code == (int)ret_code.coin_not_enough) {
						ForceQuit();
						return;
					}

					SuperDebug.LogWarningFormat("send game 2048 sync, return code = {0}", ret.ret_code);
					if (syncCount > 1) {
						if (syncCount == 2 &&  isGameStarted) { AlertPup.Instance().Alert(Game2048TextConst.syncFailAndRevert); }
						Revert(()=> {
							newAddNodeNumSum = 0;
							if (syncCount < 3) {
								SendSync(callback);
							} else {
								syncCount = 0;
								if (callback != null) {
									callback(ret);
								}
							}
						});
					} else {
						SendSync(callback);
					}
				} else {
					// Success resets both the retry count and the sum of spawned tiles.
					syncCount = 0;
					newAddNodeNumSum = 0;
					if (callback != null) {
						callback(ret);
					}
				}
			});
		}

		private void SendStart(Action<MsgPb.Ret2048Start> callback) {
			MsgPb.Req2048Start req = new MsgPb.Req2048Start();
			DOAService.Instance.CallRemote(Command.REQ_2048_START, req, Command.RET_2048_START, (bytes) => {
				MsgPb.Ret2048Start ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Start>(bytes);
				if (ret.ret_code != 0) {
					if(ret.ret_code == (int)ret_code.coin_not_enough) {
						ForceQuit();
						return;
					}

					SuperDebug.LogWarningFormat("send game 2048 start,return code = {0}", ret.ret_code);
					AlertDataError();
				}
				// The callback also runs on error codes other than coin_not_enough, so callers
				// must check ret_code themselves.
				if (callback != null) { callback(ret); }
			});
		}

		private void SendOver() {
			// Does nothing when no game runs. The flag is cleared before the reply arrives, so a
			// second call sends nothing.
			if (isGameStarted == false) return;
			isGameStarted = false;
			MsgPb.Req2048Over req = new MsgPb.Req2048Over();
			DOAService.Instance.CallRemote(Command.REQ_2048_OVER, req, Command.RET_2048_OVER, (bytes) => {
				MsgPb.Ret2048Over ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Over>(bytes);
				if (ret.ret_code != 0) {
					if(ret.ret_code == (int)ret_code.coin_not_enough) {
						ForceQuit();
					} else {
						SuperDebug.LogWarningFormat("send game 2048 over,return code = {0}", ret.ret_code);
						AlertDataError();
					}
				}
			});
		}

		private void RequestHelp(int index, Action<MsgPb.Ret2048Help> callback) {
			MsgPb.Req2048Help req = new MsgPb.Req2048Help();
			req.index = index;
			DOAService.Instance.CallRemote(Command.REQ_2048_HELP, req, Command.RET_2048_HELP, (bytes) => {
				MsgPb.Ret2048Help ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Help>(bytes);
				if (ret.ret_code != 0) {
					if(ret.ret_code == (int)ret_code.coin_not_enough) {
						ForceQuit();
					} else {
						SuperDebug.LogWarningFormat("send game 2048 help ,return code = {0}", ret.ret_code);
						AlertDataError();
					}

					return;
				}

				// The callback runs only when ret_code is 0.
				if (callback != null) { callback(ret); }
			});
		}

		#endregion

		#region 游戏流程控制
		private int CalculateRemainSeconds(int serverTimeStamp) {
			// Subtracts one extra second: an end of 1000 with server time 900 gives 99.
			return serverTimeStamp - ServerTime.Instance.GetTime() - 1;
		}

		private void Revert(Action callback) {
			// Reloads info and overwrites the local board, score, gold and counters. The callback
			// runs on any outcome except coin_not_enough, and the win-panel state is not restored
			// here.
			DOAService.Instance.CallRemote(Command.REQ_2048_INFO, new MsgPb.Req2048Info(), Command.RET_2048_INFO, (bytes) => {
				MsgPb.Ret2048Info ret = ProtobufHelper.DeSerialize<MsgPb.Ret2048Info>(bytes);
				if (ret.ret_code == (int)ret_code.coin_not_enough) {
					ForceQuit();
					return;
				}
				if (ret.ret_code != 0) {
					SuperDebug.LogWarningFormat("send game 2048 info ,return code = {0} ", ret.ret_code);
					if (callback != null) { callback(); }
					return;
				}
				OnRetInfo(ret);
				historyMaxScore = ret.max_score;
				golds = ret.get_gold;
				playTimes = ret.challenge_num;
				endTime_playNum = ret.count_down;
				helpTimes = ret.help_num;
				helpCost = ret.help_price;
				Game2048Controller.Instance.RecoverPreviousState(ret.score, ret.board, false);
				UpdateNodes();
				maxScoreText.text = historyMaxScore.ToString();
				goldText.text = Mathf.Clamp(golds, 0, goldLimitNum).ToString();
				UpdateHelpTimes();
				StartPlayTimesTimer();
				if (callback != null) { callback(); }
			});
		}

		/// <summary>
		/// 分数计数
		/// </summary>
		private void InitAchieveScores(List<MsgPb.AwardUnit> awards) {
			// Reuses existing AchieveData objects in place. Extra ones are trimmed first, so 3
			// stored entries and 2 awards drop the last entry, and missing ones are appended. The
			// list is then sorted by ascending condition.
			if (awards.Count < achieveScores.Count) {
				achieveScores.RemoveRange(awards.Count, achieveScores.Count - awards.Count);
			}
			for (int i = 0; i < awards.Count; i++) {
				MsgPb.AwardUnit unit = awards[i];
				AchieveData data;
				if (i < achieveScores.Count) {
					data = achieveScores[i];
					data.SetData(unit.index, unit.award_state > 0, unit.right, true);
				} else {
					data = new AchieveData(unit.index, unit.award_state > 0, unit.right, true);
					achieveScores.Add(data);
				}
			}
			achieveScores.Sort((x, y) => {
				return x.achiveCondition - y.achiveCondition;
			});
		}

		private void InitAchieveNumbers(List<MsgPb.AwardUnit> nums, List<int> board) {
			// The largest tile currently on the server board becomes the baseline for new-tile
			// checks.
			lastMaxCombineNum = 0;
			if (board != null) {
				for (int i = 0; i < board.Count; i++) {
					if (board[i] > lastMaxCombineNum) {
						lastMaxCombineNum = board[i];
					}
				}
			}

			List<Activity2048ZackObj> datas = StaticData.GetList<Activity2048ZackObj>();
			// Registers config rows from list position 3 onward whose my_look parses as an int and
			// whose num_ani is set, all marked not achieved. The last argument is true only for
			// values above the current largest tile.
			for (int dataIndex = 3; dataIndex < datas.Count; dataIndex++) {
				var data = datas[dataIndex];
				int conditionNum = 0;
				if(!int.TryParse(data.my_look, out conditionNum)) {
					continue;
				}
				if (string.IsNullOrEmpty(data.num_ani)) {
					continue;
				}
				AchieveData achieve = null;
				if (achieveNumbers.TryGetValue(conditionNum, out achieve)) {
					achieve.SetData(data.ID, false, conditionNum, conditionNum > lastMaxCombineNum);
				} else {
					achieveNumbers.Add(conditionNum, new AchieveData(data.ID, false, conditionNum, conditionNum > lastMaxCombineNum));
				}
			}

			// Server units then override by tile value, with the animation row from GetZackIndex
			// and the achieved flag from award_state.
			for (int i = 0; i < nums.Count; i++) {
				MsgPb.AwardUnit unit = nums[i];
				AchieveData achieve = null;
				if (achieveNumbers.TryGetValue(unit.right, out achieve)) {
					achieve.SetData(GetZackIndex(unit.right), unit.award_state > 0, unit.right, unit.right > lastMaxCombineNum);
				} else {
					achieve = new AchieveData(GetZackIndex(unit.right), unit.award_state > 0, unit.right, unit.right > lastMaxCombineNum);
					achieveNumbers.Add(achieve.achiveCondition, achieve);
				}
			}
		}

		private void GameStart(Action<bool> callback) {
			// Any running game is ended on the server and locally before a new one is requested.
			SendOver();
			GameStop();

			// With no play times left, the start panel returns and no request is sent.
			if (playTimes < 1) {
				AlertPup.Instance().Alert(Game2048TextConst.noPlayTimes);
				showingPanel = 0;
				SetPanelStartState(isGameStarted);
				return;
			}

			Action<bool> cb = (success) => { if (callback != null) callback(success); };
			SendStart((ret_start) => {
				if (ret_start.ret_code != 0) {
					SuperDebug.LogWarningFormat("请求开始错误码={0}", ret_start.ret_code);
					cb(false);
					return;
				}
				// 重新请求Info，更新游戏次数，以及开始Timer
				Get2048Info((ret) => {
					if (ret.ret_code != 0) {
						SuperDebug.LogWarningFormat("请求开始时，Info错误码={0}", ret.ret_code);
						cb(false);
						return;
					}
					// cb(true) runs before the counters and NewGame. Callers still see
					// isGameStarted already updated by Get2048Info.
					cb(true);
					playTimes = ret.challenge_num;
					endTime_playNum = ret.count_down;
					historyMaxScore = ret.max_score;
					golds = ret.get_gold;
					helpTimes = ret.help_num;
					helpCost = ret.help_price;
					maxScoreText.text = historyMaxScore.ToString();
					goldText.text = Mathf.Clamp(golds, 0, goldLimitNum).ToString();
					UpdateHelpTimes();
					StartPlayTimesTimer();
					Game2048Controller.Instance.NewGame();
				});

			});
		}

		private void GameStop() {
			Game2048Controller.Instance.StopGame();
			UpdateNodes();
		}

		#region 活动剩余时间计时器
		private void StartGameEndTimer() {
			// The first tick runs with no delay, so the countdown shows at once. Each tick
			// displays the value and then decrements it, so a timer of 2 shows 2, 1 and 0 and
			// calls ForceQuit on the third tick.
			timer_game = endTime_game;
			InvokeRepeating("OnTimerTick_GameEnd", 0, 1);
		}

		private void OnTimerTick_GameEnd() {
			string remainTime = TextCsv.Load("Localize_Text_Manual_Replace_19", TimeUtils.SecondsToDHHMMSS(Mathf.Clamp(timer_game, 0, int.MaxValue)));
			endTimerText.text = remainTime;
			timer_game--;
			if (timer_game < 0) {
				this.CancelInvoke("OnTimerTick_GameEnd");

				ForceQuit();
			}
		}

		private void StartPlayTimesTimer() {
			// Cancels any running countdown first, so restarts never stack.
			if (IsInvoking("OnTimerTick_PlayNum")) {
				CancelInvoke("OnTimerTick_PlayNum");
			}
			timer_playNum = endTime_playNum;
			UpdatePlayTimes();
			// The countdown ticks only when no play times remain. Its first tick comes after one
			// second.
			if (playTimes >= 1) return;
			InvokeRepeating("OnTimerTick_PlayNum", 1, 1);
		}

		private void OnTimerTick_PlayNum() {
			timer_playNum--;
			// When the countdown passes zero, play times are fetched again. The timer restarts and
			// keeps ticking if the count is still zero.
			if (timer_playNum < 0) {
				this.CancelInvoke("OnTimerTick_PlayNum");
				Get2048Info((ret) => {
					playTimes = ret.challenge_num;
					endTime_playNum = ret.count_down;
					StartPlayTimesTimer();
				});
			} else {
				UpdatePlayTimes();
			}
		}
		#endregion

		#endregion
		#region 界面、资源显示刷新
		private void SetPanelStartState(bool gameStarted) {
			// The start panel and help tip show before a game, while restart, help and the play
			// count show during one.
			startPanel.SetActive(!gameStarted);
			helpTipObj.SetActive(!gameStarted);
			btnRestart_mainPanel.gameObject.SetActive(gameStarted);
			helpPanel.SetActive(gameStarted);
			playTimesText.enabled = gameStarted;
			if(gameStarted == false) {
				PlayGameStartZackSound();
			}
		}

		private void UpdateHelpTimes() {
			// The clamp is written back into helpTimes: 5 with a total of 2 becomes 2.
			helpTimes = Mathf.Clamp(helpTimes, 0, totalHelpTimes);
			helpNumText.text = $"  <color=#ffd83c>{helpTimes}</color>/{totalHelpTimes}";
			helpCostText.text = helpCost.ToString();
		}

		private void UpdatePlayTimes() {
			// Every panel shows "remaining/total". When none remain, the main label and the panel
			// timer labels switch to the refresh countdown.
			int playTimesTemp = Mathf.Clamp(playTimes, 0, totalPlayTimes);
			string playTimesStr = TextCsv.Load("Localize_Text_Manual_Replace_20", playTimesTemp, totalPlayTimes);
			string remainTimesTimerStr = TextCsv.Load("Localize_Text_Manual_Replace_21", TimeUtils.SecondsToDHHMMSS(timer_playNum));
			playNumText_losePanel.text = playTimesStr;
			playNumText_winPanel.text = playTimesStr;
			playNumText_startPanel.text = playTimesStr;
			if (playTimesTemp > 0) {
				playTimesText.text = playTimesStr;
				playNumTimerText_startPanel.text = string.Empty;
				playNumTimerText_winPanel.text = string.Empty;
				playNumTimerText_losePanel.text = string.Empty;
			} else {
				playTimesText.text = remainTimesTimerStr;
				playNumTimerText_losePanel.text = remainTimesTimerStr;
				playNumTimerText_startPanel.text = remainTimesTimerStr;
				playNumTimerText_winPanel.text = remainTimesTimerStr;
			}
		}

		private void CreateNodes() {
			// Cells are 136 units apart, centred at (col+1)*136-68 and -((row+1)*136-68). For
			// example i=5 sits at column 1, row 1, giving (204, -204).
			int itemSize = 136;
			for (int i = 0; i < nodeSumCount; i++) {
				GameObject go = GameObject.Instantiate<GameObject>(nodePrefab);
				go.name = (i + 1).ToString();
				go.transform.SetParent(nodesTrans);
				go.transform.localPosition = new Vector3((i % 4 + 1) * itemSize - itemSize / 2, ((i / 4 + 1) * itemSize - itemSize / 2) * -1);
				go.transform.localScale = Vector3.one;
				Game2048NodeItem comp = go.GetComponent<Game2048NodeItem>();
				if (comp == null) {
					comp = go.AddComponent<Game2048NodeItem>();
				}
				// Each cell gets its index and routes clicks to OnBtnNodeClick.
				comp.Init(this, i, OnBtnNodeClick);
				nodeItems[i] = comp;
				nodePositions[i] = go.transform.localPosition;
			}

			// The prefab is hidden only after all clones exist, so the clones start active.
			nodePrefab.SetActive(false);
		}

		private void UpdateNodes() {
			for (int i = 0; i < nodeItems.Length; i++) {
				int nodeValue = Game2048Controller.Instance.GetNodeValue(i);

				// Snaps each cell back to its resting position, undoing tween offsets, then shows
				// the controller's value.
				nodeItems[i].transform.localPosition = nodePositions[i];
				nodeItems[i].UpdateUI(nodeValue);
			}

			int scoreCount = Game2048Controller.Instance.GetScore();
			scoreText.text = scoreCount.ToString();
			// The best score shown rises locally as soon as the current score passes it.
			if (scoreCount > historyMaxScore) {
				historyMaxScore = scoreCount;
				maxScoreText.text = historyMaxScore.ToString();
			}
		}
		#endregion

		#region 移动格子
		private void BeginTween() {
			// With nothing to move, the tween ends at once so the post-move work still runs.
			if (IsNeedMove()) {
				ismoveing = true;
				step = 0;
			} else {
				EndTween();
			}
		}

		private bool IsNeedMove() {
			for (int i = 0; i < moves.Length; i++) {
				if (moves[i].needmove) {
					return true;
				}
			}
			return false;
		}

		private void Tweening() {
			if(ismoveing) {
				// Frames at steps 0.3 and 0.6 are drawn. The third step is not below 0.9, so the
				// tween ends and UpdateNodes snaps tiles to their cells.
				step += 0.3f;
				if(step <0.9) {
					UpdateNodeMovePos(step);
				} else {
					EndTween();
				}
			}
		}

		private void EndTween() {
			ismoveing = false;
			OnMoveingEnd();
		}

		private void UpdateNodeMovePos(float step) {
			for (int i = 0; i < moves.Length; i++) {
				if (moves[i].needmove) {
					// Moves are indexed by source cell, and each moving cell slides from its own
					// position toward that of its target.
					nodeItems[i].transform.localPosition = Vector3.Lerp(nodePositions[i], nodePositions[moves[i].to], step);
				}
			}
		}

		private void OnMoveingEnd() {
			// Post-move order: redraw, play the merge animation on flagged cells, handle awards,
			// then notify the controller.
			UpdateNodes();
			for (int i = 0; i < moves.Length; i++) {
				if (moves[i].needcombine) {
					nodeItems[i].PlayAnimation(NodeAnimationType.combine);
				}
			}
			PerformAward();
			Game2048Controller.Instance.AfterUpdateMatrixUI();
		}

		private void PerformAward() {
			bool needRequestAward = false;
			int maxZackIndex = 0;
			bool needUpdateMaxNum = false;
			// For each merge, a first-time number achievement is marked, its effect plays, and a
			// reward is requested. Either that or a pending one-time activation raises
			// maxZackIndex, so only the highest animation plays.
			for (int i = 0; i < moves.Length; i++) {
				if (moves[i].needcombine) {
					int nodeValue = Game2048Controller.Instance.GetNodeValue(i);
					AchieveData achievePiece;
					if (achieveNumbers.TryGetValue(nodeValue, out achievePiece)) {
						if (achievePiece.achieved == false) {
							SuperDebug.Log("首次合成，碎片奖励：  " + nodeValue);
							achievePiece.achieved = true;
							if (achievePiece.index > maxZackIndex) {
								maxZackIndex = achievePiece.index;
							}
							needRequestAward = true;
							nodeItems[i].PlayCombineEffect();
						}

						// 一次数字激活特效
						if(achievePiece.needPlayAnim) {
							achievePiece.needPlayAnim = false;
							if (achievePiece.index > maxZackIndex) {
								maxZackIndex = achievePiece.index;
							}
						}

					}
					if (nodeValue > lastMaxCombineNum) {
						lastMaxCombineNum = nodeValue;
						needUpdateMaxNum = true;
					}
				}
			}
			int score = Game2048Controller.Instance.GetScore();
			// Walks the sorted score list and stops at the first condition the score has not
			// reached.
			for (int i = 0; i < achieveScores.Count; i++) {
				var achieve = achieveScores[i];
				if (score >= achieve.achiveCondition) {
					if (achieve.achieved == false) {
						SuperDebug.Log("获得金币奖励" + achieve.index + " 需积分 " + achieve.achiveCondition);
						achieve.achieved = true;
						needRequestAward = true;
					}
				} else {
					break;
				}
			}

			float zackAnimLength = 0.5f;
			if (maxZackIndex > 0) {
				float len = PlayZack(maxZackIndex, true);
				zackAnimLength = Math.Max(zackAnimLength, len);
			}

			// Clicks are blocked for the animation length, at least 0.5 s, and the award popup
			// waits for it. Without a new reward, a new largest tile alone still triggers a sync.
			if (needRequestAward) {
				isAnimPlayEndBefroeAward = false;
				SuperGraphicRaycast.SetIsOpen(false, "Game2048MainView-playZack");
				int st = SuperTween.Instance.DelayCall(zackAnimLength, ()=> {
					SuperGraphicRaycast.SetIsOpen(true, "Game2048MainView-playZack");
					isAnimPlayEndBefroeAward = true;
					ShowTheAward();
				});
				SuperTween.Instance.SetTag(st, tweenTAG);
				RequestAward();
			} else if (needUpdateMaxNum) {
				SendSync(null);
			}
		}

		private void RequestAward() {
			SendSync((result) => {
				if (result.ret_code != 0) {
					SuperDebug.LogWarning("2048 Sync error " + result.ret_code);
					return;
				}
				// The reply is kept for ShowTheAward. The popup shows now only if the animation
				// has already ended; otherwise the delayed call shows it.
				syncMsg = result;
				hasNewAward = true;
				golds = result.get_gold;
				goldText.text = Mathf.Clamp(golds, 0, goldLimitNum).ToString();

				if (result.award_status == 0 && result.index_gold > 0) {
					PlayGoldAwardEffect();
				}

				if (isAnimPlayEndBefroeAward) {
					ShowTheAward();
				}
				Get2048Info(null);
			});
		}

		private void ShowTheAward() {
			// The flag makes the popup show at most once per reply, whichever of the two paths
			// arrives last.
			if (hasNewAward == false) return;
			hasNewAward = false;
			MsgPb.Ret2048Sync tempSyncMsg = syncMsg;
			SuperDebug.LogFormat("领奖状态={0},钻石索引={1}，金币索引={2}", tempSyncMsg.award_status, tempSyncMsg.index_item, tempSyncMsg.index_gold);
			// Items show only while the view is active, the claim status is 0, and the reply
			// carries item awards.
			if (gameObject.activeSelf && tempSyncMsg.award_status == 0 && tempSyncMsg.index_item > 0 && tempSyncMsg.award != null && tempSyncMsg.award.item_awards != null && tempSyncMsg.award.item_awards.Count > 0) {
				List<ItemData> items = new List<ItemData>();
				for (int i = 0; i < tempSyncMsg.award.item_awards.Count; i++) {
					MsgPb.ItemAward itemAward = tempSyncMsg.award.item_awards[i];
					items.Add(new ItemData(itemAward.item_id, itemAward.num));
				}
				ShowAwardDataManager.Instance.ShowAward(items, true, null);
			}
		}
		#endregion


		#region 游戏奖励
		/// <summary>
		/// Replaces the board with a fixed list of 16 values and a score of 100, then redraws. Its
		/// button is hidden in Awake.
		/// </summary>
		private void Cheate() {
			List<int> lists = new List<int>();
			lists.Add(2);
			lists.Add(4);
			lists.Add(8);
			lists.Add(16);
			lists.Add(32);
			lists.Add(64);
			lists.Add(128);
			lists.Add(256);
			lists.Add(512);
			lists.Add(1024);
			lists.Add(2048);
			lists.Add(4096);
			lists.Add(8192);
			lists.Add(16384);
			lists.Add(32768);
			lists.Add(1);
			Game2048Controller.Instance.RecoverPreviousState(100, lists, false);
			UpdateNodes();
		}

		#endregion

		#region 动画
		private void PlayAllNodesAnim(NodeAnimationType anim) {
			for (int i = 0; i < nodeItems.Length; i++) {
				nodeItems[i].PlayAnimation(anim);
			}
		}

		private void PlayOneNodeAnim(int index, NodeAnimationType anim) {
			// Indexes outside 0..15 are ignored.
			if (index < 0 || index >= nodeItems.Length) return;
			nodeItems[index].PlayAnimation(anim);
		}

		private void StopAllNodeAnim() {
			for (int i = 0; i < nodeItems.Length; i++) {
				nodeItems[i].StopAnimation();
			}
		}

		private void ResetSpriteAnim_Zack() {
			// An empty string makes ShowSpeakText pick a line from the current state.
			zackAnimator.PlayDefaultAnim();
			ShowSpeakText(string.Empty);
		}

		/// <summary>
		/// Returns the clip length from the widget, or 0 when the row or clip is missing. A 0 makes
		/// PerformAward fall back to 0.5 s.
		/// </summary>
		private float PlayZack(int id, bool hasExitTime = true) {
			var data = StaticData.GetData<Activity2048ZackObj>(id);
			if (data == null) {
				SuperDebug.LogWarningFormat("Activity2048ZackObj 表中未找到 Id={0}", id);
				return 0;
			}

			if (string.IsNullOrEmpty(data.num_ani)) { return 0; }
			SoundPlay.Instance.PlayEffectByID(data.num_cv);
			ShowSpeakText(TextCsv.Load(data.num_text));

			return zackAnimator.PlayAnim(data.num_ani, hasExitTime);
		}

		private int GetZackIndex(int combineNum) {
			// Doubles from 4 until reaching the value: 4 gives 4, 8 gives 5, 2048 gives 13.
			// Non-powers round up, so 10 gives 6, and values up to 4 give 4.
			int index = 4;
			int num = 4;
			while (num < combineNum) {
				num <<= 1;
				index++;
			}
			return index;
		}

		private void PlayGameStartZackSound() {
			SoundPlay.Instance.PlayEffectByID(StaticData.GetData<Activity2048ZackObj>(1).num_cv);
		}

		private void ShowSpeakText(string speakContent) {
			// Restarts the bubble timer. With empty content the line comes from config row 1
			// before a game, row 3 on the lose panel and row 2 while helping; otherwise it cycles
			// the idle texts, beginning at index 0.
			speakTimer = speakTimeLength;
			speakImageCanvas.enabled = true;
			if (string.IsNullOrEmpty(speakContent)) {
				if (isGameStarted) {
					if(showingPanel == 2) {
						speakText.text = TextCsv.Load(StaticData.GetData<Activity2048ZackObj>(3).num_text);
					} else if(Helping) {
						speakText.text = TextCsv.Load(StaticData.GetData<Activity2048ZackObj>(2).num_text);
					} else {
						speak_idle_text_index++;
						speak_idle_text_index %= speak_idle_texts.Length;
						speakText.text = TextCsv.Load(speak_idle_texts[speak_idle_text_index]);
					}
				} else {
					speakText.text = TextCsv.Load(StaticData.GetData<Activity2048ZackObj>(1).num_text);
				}
			} else {
				speakText.text = speakContent;
			}
		}

		private void HideSpeakText() {
			speakTimer = speakTimeLength;
			speakImageCanvas.enabled = false;
		}

		float speakTimeLength = 2f;
		float speakTimer = 2f;
		int speak_idle_text_index = -1;
		string[] speak_idle_texts;

		private void UpdateSpeakText() {
			// Alternates the bubble between shown and hidden every speakTimeLength seconds.
			speakTimer -= Time.deltaTime;
			if (speakTimer <= 0) {
				if (speakImageCanvas.enabled) {
					HideSpeakText();
				} else {
					ShowSpeakText(string.Empty);
				}
			}
		}

		private void UpdateAutoSaveTimer() {
			// Counts down only during a game with no result panel open. The sync it sends resets
			// the timer.
			if (isGameStarted == false) { return; }
			if (showingPanel != 0) { return; }
			autoSaveTimer -= Time.deltaTime;
			if (autoSaveTimer < 0) {
				SendSync(null);
			}
		}

		private void PlayGoldAwardEffect() {
			// Gold flashes green and scales to 1.5 over 0.3 s, then back over 0.3 s, and finally
			// the scale and white colour are restored.
			animator_gold.Play("A_UI2048GamePrefab_jb", 0);
			goldText.color = AssemblyCSharp.ColorConst.EnoughGreen;
			int tweenId = SuperTween.Instance.To(Vector3.one, Vector3.one * 1.5f, 0.3f,
				(Vector3 size) => {
					goldText.transform.localScale = size;
				},
				() => {
					SuperTween.Instance.To(Vector3.one * 1.5f, Vector3.one, 0.3f,
						(Vector3 size2) => {
							goldText.transform.localScale = size2;
						},
						() => {
							goldText.transform.localScale = Vector3.one;
							goldText.color = Color.white;
						});
				});
		}


		private void PlayClearNodeEffect() {
			for (int i = 0; i < particles_clear.Length; i++) {
				particles_clear[i].Play();
			}
		}
		#endregion
	}
}
