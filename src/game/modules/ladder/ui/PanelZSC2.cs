/*
 * Shows the ladder's current round and a battle report that reveals its lines one at a time.
 * LadderManager's battle-log events feed OnBattleLogChanged. It compares the cached Logs with the
 * manager's record and turns each new round into a title object plus text lines queued in
 * RoundLogContents. The DisplayLog coroutine then adds one queued line every LogSpeed seconds,
 * while DisplayLogImmediate flushes lines at once; both insert at the top of the scroll content
 * and keep the latest round title above them. Substate events flush or reset the report, and
 * OnDisable and OnEnable work together to catch up on lines missed while the panel was hidden.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui;
using MsgPb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
	public class PanelZSC2 : LadderControlBase
	{
		[UIChildAttribute("Text_dq")]
		public Text mTxtText_dq;

		[UIChildAttribute("Text_dq_content")]
		public Text mTxtText_dq_content;

		[UIChildAttribute("Text_time")]
		public Text mTxtText_time;

		[UIChildAttribute("RoundNumPrefab")]
		public GameObject RoundTitle;

		[UIChildAttribute("ReportPrefab")]
		public GameObject RoundLog;

		[UIChildAttribute("Panel_report")]
		public ScrollRect mLogView;

		private TimeSpan CD;

		/// <summary>
		/// Seconds between two lines revealed by DisplayLog; also used to work out how many lines
		/// to catch up on after the panel was hidden.
		/// </summary>
		public float LogSpeed = 0.5f;

		/// <summary>
		/// Time.time at the last disable; 0 means there is nothing to catch up on, and Clear sets
		/// it back to 0.
		/// </summary>
		private float DisableTime;

		/// <summary>
		/// Indexed by log.round modulo its length in PrepareLogs.
		/// </summary>
		private static readonly string[] RoundNumMap = new string[]
		{
			"dwa_currency_7",
			"dwa_currency_8",
			"dwa_currency_9",
			"dwa_currency_10",
			"dwa_currency_11",
			"dwa_currency_12",
			"dwa_currency_13",
			"dwa_currency_14",
			"dwa_currency_15",
			"dwa_currency_16"
		};

		private static readonly string[] LogFormat = new string[]
		{
			"dwa_currency_17",
			"dwa_currency_18",
			"dwa_currency_19",
			"dwa_currency_20",
			"dwa_currency_21"
		};

		/// <summary>
		/// Title of the most recently prepared round; every insertion moves it back to first
		/// sibling so it sits above the lines added after it.
		/// </summary>
		private GameObject RoundTitleGameObject;

		private List<LadderBattleLog> Logs = new List<LadderBattleLog>();

		/// <summary>
		/// Lines prepared but not yet placed in the scroll view; both display methods consume them
		/// in queue order.
		/// </summary>
		private Queue<string> RoundLogContents = new Queue<string>();

		/// <summary>
		/// Set when a substate change arrives while the panel is inactive, so that the next
		/// OnEnable requests the battle log once.
		/// </summary>
		private bool NeedRequestLog = true;

		/// <summary>
		/// Substates at which any lines still queued are flushed at once.
		/// </summary>
		private static readonly LadderSubState[] EndLogStates = new LadderSubState[]
		{
			LadderSubState.LadderSubState_eRound1_beg,
			LadderSubState.LadderSubState_eRound2_beg,
			LadderSubState.LadderSubState_eRound3_beg,
			LadderSubState.LadderSubState_eRound4_beg,
			LadderSubState.LadderSubState_eRound5_beg,
			LadderSubState.LadderSubState_eRound6_beg,
			LadderSubState.LadderSubState_eRound7_beg,
			LadderSubState.LadderSubState_eRound8_beg,
			LadderSubState.LadderSubState_eRound9_beg,
			LadderSubState.LadderSubState_eRound10_beg,
			LadderSubState.LadderSubState_cRound1_beg
		};

		/// <summary>
		/// Substates during which the newest round's lines stay queued so DisplayLog reveals them
		/// gradually.
		/// </summary>
		private static readonly LadderSubState[] ReqLogStates = new LadderSubState[]
		{
			LadderSubState.LadderSubState_eRound1_end,
			LadderSubState.LadderSubState_eRound2_end,
			LadderSubState.LadderSubState_eRound3_end,
			LadderSubState.LadderSubState_eRound4_end,
			LadderSubState.LadderSubState_eRound5_end,
			LadderSubState.LadderSubState_eRound6_end,
			LadderSubState.LadderSubState_eRound7_end,
			LadderSubState.LadderSubState_eRound8_end,
			LadderSubState.LadderSubState_eRound9_end,
			LadderSubState.LadderSubState_eRound10_end
		};

		private void Awake()
		{
			this.InitAllChildren();
			this.mTxtText_dq.text = LadderManager.GetText("dwa_currency_85", new object[0]);
		}

		private void OnEnable()
		{
			if (this.NeedRequestLog)
			{
				this.NeedRequestLog = false;
				LadderManager.Instance.ReqBattleLog(null);
			}
			if (this.DisableTime > 0f)
			{
				// Unity stops coroutines when the object is disabled, so this catches up. Hidden
				// for 2.3 seconds at LogSpeed 0.5 gives nMax 4: four lines appear at once and the
				// coroutine shows the rest.
				float elapsed = Time.time - this.DisableTime;
				// If fewer than one interval has passed, nMax is 0, so no line is shown at once.
				int nMax = Mathf.FloorToInt(elapsed / this.LogSpeed);
				if (nMax > 0)
				{
					this.DisplayLogImmediate(nMax);
				}
				base.StartCoroutine("DisplayLog");
			}
		}

		private void Start()
		{
			this.AddEventBusListener("LadderManager:SubstateChanged", delegate(SimpleEvent e)
			{
				this.OnSubstateChanged();
			});
			this.AddEventBusListener("LadderManager:BattleLogChanged", delegate(SimpleEvent e)
			{
				this.OnBattleLogChanged();
			});
			LadderManager.Instance.ReqBattleLog(null);
		}

		private void OnDisable()
		{
			this.DisableTime = Time.time;
		}

		private void OnSubstateChanged()
		{
			LadderSubState subState = LadderManager.Instance.SubState;
			// A null substate resets the whole report.
			if (subState == LadderSubState.LadderSubState_null)
			{
				this.Clear();
				return;
			}
			for (int i = 0; i < PanelZSC2.EndLogStates.Length; i++)
			{
				if (subState == PanelZSC2.EndLogStates[i])
				{
					// Stopping the coroutine first keeps it from adding lines while the queue is
					// being drained.
					base.StopCoroutine("DisplayLog");
					this.DisplayLogImmediate(0);
					break;
				}
			}
			// An inactive panel defers the request to OnEnable through NeedRequestLog.
			if (base.gameObject.activeInHierarchy)
			{
				LadderManager.Instance.ReqBattleLog(null);
			}
			else
			{
				this.NeedRequestLog = true;
			}
		}

		private void OnBattleLogChanged()
		{
			this.mTxtText_dq_content.text = LadderManager.Instance.RoundControl.ZSCCurrentRound();
			List<LadderBattleLog> logs = LadderManager.Instance.Record.Logs;
			// Example with 2 cached logs and 5 in the record: queued lines are flushed, logs[2]
			// and logs[3] are prepared and shown at once, and logs[4] is prepared last.
			if (this.Logs.Count < logs.Count)
			{
				this.DisplayLogImmediate(0);
				for (int i = this.Logs.Count; i < logs.Count - 1; i++)
				{
					this.PrepareLogs(logs[i]);
					this.DisplayLogImmediate(0);
				}
				this.PrepareLogs(logs[logs.Count - 1]);
				bool flag = true;
				for (int j = 0; j < PanelZSC2.ReqLogStates.Length; j++)
				{
					if (LadderManager.Instance.SubState == PanelZSC2.ReqLogStates[j])
					{
						flag = false;
						break;
					}
				}
				// The newest round is shown at once unless the substate is a round-end state in
				// ReqLogStates, in which case its lines stay queued for DisplayLog.
				if (flag)
				{
					this.DisplayLogImmediate(0);
				}
				base.StopCoroutine("DisplayLog");
				// The coroutine restarts only when the object is active, since StartCoroutine
				// cannot run on an inactive object; OnEnable restarts it later.
				if (base.gameObject.activeInHierarchy)
				{
					base.StartCoroutine("DisplayLog");
				}
				this.Logs.Clear();
				this.Logs.AddRange(logs);
			}
			else if (this.Logs.Count > logs.Count)
			{
				// The record got shorter, so the view is rebuilt. After clearing, the recursive
				// call sees zero cached logs and replays the whole record, or does nothing if the
				// record is empty.
				base.StopCoroutine("DisplayLog");
				this.ClearAllLogs();
				this.Logs.Clear();
				this.RoundLogContents.Clear();
				this.OnBattleLogChanged();
			}
		}

		private void Clear()
		{
			base.StopCoroutine("DisplayLog");
			this.ClearAllLogs();
			this.Logs.Clear();
			this.RoundTitleGameObject = null;
			this.RoundLogContents.Clear();
			this.DisableTime = 0f;
			this.NeedRequestLog = true;
		}

		private IEnumerator DisplayLog()
		{
			while (this.RoundLogContents.Count > 0)
			{
				// The wait comes before each line, so the first queued line appears LogSpeed
				// seconds after the coroutine starts.
				yield return utils.Yielders.WaitForSeconds(this.LogSpeed);
				GameObject goLog = UnityEngine.Object.Instantiate<GameObject>(this.RoundLog);
				goLog.transform.localScale = Vector3.one;
				Text txtLog = PublicTools.FindChildWithComponent<Text>(goLog, "Text_report_content");
				txtLog.text = this.RoundLogContents.Dequeue();
				goLog.transform.SetParent(this.mLogView.content.transform, false);
				goLog.transform.SetAsFirstSibling();
				if (this.RoundTitleGameObject != null)
				{
					this.RoundTitleGameObject.transform.SetAsFirstSibling();
				}
			}
			yield break;
		}

		private void DisplayLogImmediate(int nMax = 0)
		{
			while (this.RoundLogContents.Count > 0)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.RoundLog);
				gameObject.transform.localScale = Vector3.one;
				Text text = PublicTools.FindChildWithComponent<Text>(gameObject, "Text_report_content");
				text.text = this.RoundLogContents.Dequeue();
				gameObject.transform.SetParent(this.mLogView.content.transform, false);
				gameObject.transform.SetAsFirstSibling();
				// With the default nMax of 0, the counter goes negative and never reaches 0, so
				// the whole queue drains; a positive nMax places at most that many lines.
				nMax--;
				if (nMax == 0)
				{
					break;
				}
			}
			if (this.RoundTitleGameObject != null)
			{
				this.RoundTitleGameObject.transform.SetAsFirstSibling();
			}
		}

		private void PrepareLogs(LadderBattleLog log)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.RoundTitle);
			gameObject.transform.localScale = Vector3.one;
			Text roundNumText = PublicTools.FindChildWithComponent<Text>(gameObject, "Text_num");
			// Round 12 with ten entries in the map picks index 2.
			roundNumText.text = TextCsv.Load(PanelZSC2.RoundNumMap[log.round % PanelZSC2.RoundNumMap.Length], new object[0]);
			gameObject.transform.SetParent(this.mLogView.content.transform, false);
			gameObject.transform.SetAsFirstSibling();
			this.RoundTitleGameObject = gameObject;
			for (int i = 0; i < log.log_units.Count; i++)
			{
				LadderBattleLogUnit ladderBattleLogUnit = log.log_units[i];
				// Random.Range with int arguments excludes the upper bound, so this gives 1 to 4
				// and the modulo leaves it unchanged.
				int formatIndex = UnityEngine.Random.Range(1, PanelZSC2.LogFormat.Length) % PanelZSC2.LogFormat.Length;
				string winnerName = string.Empty;
				int winnerScore = 0;
				if (ladderBattleLogUnit.winner != null)
				{
					winnerName = ladderBattleLogUnit.winner.name;
					winnerScore = ladderBattleLogUnit.winner.score;
				}
				string loserName = string.Empty;
				if (ladderBattleLogUnit.loser != null)
				{
					loserName = ladderBattleLogUnit.loser.name;
				}
				// A winner score of 0, which includes a missing winner, uses the fixed
				// two-argument format; other scores use the randomly chosen format with the score
				// as the third argument.
				if (winnerScore == 0)
				{
					string logLine = TextCsv.Load("dwa_currency_21", new object[]
					{
						winnerName,
						loserName
					});
					this.RoundLogContents.Enqueue(logLine);
				}
				else
				{
					string logLine = TextCsv.Load(PanelZSC2.LogFormat[formatIndex], new object[]
					{
						winnerName,
						loserName,
						winnerScore
					});
					this.RoundLogContents.Enqueue(logLine);
				}
			}
		}

		private void ClearAllLogs()
		{
			Transform transform = this.mLogView.content.transform;
			int childCount = transform.childCount;
			// Destroy takes effect at the end of the frame, so childCount and the GetChild indexes
			// stay valid through the loop.
			for (int i = 0; i < childCount; i++)
			{
				UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
			}
		}
	}
}
