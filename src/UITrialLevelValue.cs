/*
 * Shows one level's number and switches between opened and locked looks; call SetLevel before
 * UpdateState.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 贪婪之岛 关卡显示状态控制器
/// </summary>
public class UITrialLevelValue : MonoBehaviour{
	[SerializeField] private Text LevelNumber;
	[SerializeField] private Text LockLevelNumber;

	[SerializeField] private GameObject OpenedState;
	[SerializeField] private GameObject LockedState;
	private int _level;

	public void SetLevel(int level) {
		_level = level;
		LevelNumber.text = level.ToString();
		LockLevelNumber.text = LevelNumber.text;
	}

	public void UpdateState(int currentLevel) {
		// A level is opened up to and including currentLevel: level 5 is opened at currentLevel 5
		// and locked at 4.
		OpenedState.SetActive(_level <= currentLevel);
		LockedState.SetActive(_level > currentLevel);
	}
}
