/*
 * Scrolls queued text lines right to left through a masked strip. Play queues a string, and
 * NextNotify moves a pooled Text from mTexts into mTextsInUse at x = 0 once there is enough room
 * behind the last line. Each frame, Update moves every line left and returns finished lines to the
 * pool. Clear empties the queue and puts every line back in the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Assets.Scripts.lib.superTween;

namespace game.modules.goldenegg
{
	public class GoldenEggZouMaDeng : MonoBehaviour
	{
		public Text Notify;
		[UIChild("mask")]public RectTransform Mask;

		/// <summary>
		/// Limits how many strings can wait to be shown; Play returns false and drops the string
		/// when the queue is full.
		/// </summary>
		public int MaxTextCache = 100;
		public float Speed = 50;
		public float Distance = 50;

		/// <summary>
		/// The pool is filled only from Text children of Mask in Awake, so that child count caps
		/// how many lines can scroll at once.
		/// </summary>
		List<Text> mTexts = new List<Text> ();
		List<Text> mTextsInUse = new List<Text> ();
		Queue<string> mNotifies = new Queue<string> ();
		List<int> mTweenIDs = new List<int> ();

		// Use this for initialization
		void Awake ()
		{
			this.InitAllChildren ();
			mTexts.AddRange (Mask.GetComponentsInChildren <Text> (true));
			mTexts.ForEach (t => t.gameObject.SetActive (false));
		}

		void Start ()
		{

		}

		[ContextMenu("Test Play")]
		void TestPlay()
		{
			for (int i = 0; i < 10; i++) {
				Play ("asdfaewfawefsadvfawefwefawefaw" + i);
			}
		}
		public bool Play (string content)
		{
			if (mNotifies.Count >= MaxTextCache) {
				return false;
			}
			mNotifies.Enqueue (content);
			NextNotify ();
			return true;
		}

		[ContextMenu("Test Clear")]
		public void Clear()
		{
			mNotifies.Clear ();
			mTexts.AddRange (mTextsInUse);
			mTextsInUse.Clear ();
			mTexts.ForEach (t => t.gameObject.SetActive (false));
			for (int i = 0; i < mTweenIDs.Count ; i++) {
				SuperTween.Instance.Remove (mTweenIDs [i]);
			}
			mTweenIDs.Clear ();
		}

		void Update()
		{
			if (mTextsInUse.Count > 0) {
				float Delta = Speed * Time.deltaTime;
				// Walks backwards because FinishPlay removes entries from this list.
				for (int i = mTextsInUse.Count - 1; i >= 0; i--) {
					var ntf = mTextsInUse [i];
					var p = ntf.transform.localPosition;
					p.x -= Delta;
					ntf.transform.localPosition = p;
					// A line finishes after moving its own width plus the mask width; for example,
					// width 200 and mask 300 finish at x = -500.
					if (Mathf.Abs (p.x) >= ntf.preferredWidth + Mask.sizeDelta.x) {
						FinishPlay (ntf);
					}
				}
				// Called every frame while lines scroll, so queued strings start as soon as space
				// or a pooled Text frees up.
				NextNotify ();
			}
		}

		void FinishPlay(Text ntf)
		{
			mTextsInUse.Remove (ntf);
			mTexts.Add (ntf);
			ntf.gameObject.SetActive (false);
		}

		void NextNotify()
		{
			if (mNotifies.Count <= 0) {
				return;
			}
			if (mTexts.Count <= 0) {
				return;
			}
			// max ends as the smallest gap between x = 0 and the right edge of any scrolling line.
			// For example, a line at x = -120 with width 100 leaves a gap of 20, which is below a
			// Distance of 50, so the next line waits.
			var max = Mask.sizeDelta.x;
			for (int i = 0; i < mTextsInUse.Count; i++) {
				var ntf = mTextsInUse [i];
				var left = -ntf.rectTransform.localPosition.x;
				var right = left - ntf.preferredWidth;
				if (right < max) {
					max = right;
				}
			}
			// With no lines in use, max stays at the mask width, so the second test starts the
			// first line at once.
			if (max >= Distance || max >= Mask.sizeDelta.x) {
				string content = mNotifies.Dequeue ();
				Text ntf = mTexts [mTexts.Count - 1];
				mTexts.RemoveAt (mTexts.Count - 1);
				mTextsInUse.Add (ntf);
				ntf.gameObject.SetActive (true);
				ntf.text = content;
				var pos = ntf.rectTransform.localPosition;
				pos.x = 0;
				ntf.rectTransform.localPosition = pos;
			}
		}
	}
}
