/*
 * Keeps a fixed set of buff tip items matched to TrialManager's buff list, refreshing on Start and
 * on each buff-changed event.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using UnityEngine;

/// <summary>
/// 贪婪之岛Buff列表控制器
/// </summary>
public class UITrialMainBuffTipController : MonoBehaviour {
	[SerializeField]
	private List<UITrialTipItem> _tipObjList = new List<UITrialTipItem>();

	void Start () {
		EventBus.Instance.Add("TrialManager::EVT_BUFF_CHANGED", SetData);
		SetData(null);
	}

	void OnDestroy() {
		EventBus.Instance.Remove("TrialManager::EVT_BUFF_CHANGED", SetData);
	}

	public void SetData(SimpleEvent e) {
		List<TrialBuffData> _buffList = TrialManager.Instance.BuffDataList;

		// Items past the end of the list are hidden, and all are hidden when it is null; buffs
		// beyond the item count are not shown.
		for (int index = 0; index < _tipObjList.Count; index++) {
			if (_buffList != null && index < _buffList.Count) {
				_tipObjList[index].gameObject.SetActive(true);
				_tipObjList[index].SetData(_buffList[index]);
			} else {
				_tipObjList[index].gameObject.SetActive(false);
			}
		}
	}
}
