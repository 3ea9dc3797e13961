/*
 * Shows a text tip next to the UI item held in GuildLockTipsModel. InitData starts InitView, which
 * hides the tip and waits a frame. It then sets the text from the SocietyUnclockObj desc for the
 * model's FuncType and waits another frame. Finally SetPos places the tip above, left of, right of
 * or below the item, and only there makes it visible.
 */
using System.Collections;
using System.Collections.Generic;
using lib.fit;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.guild.common
{
	public class UIGuildLockTips : MonoBehaviour {

		[UIChild("content")]
		private RectTransform rectContent;

		[UIChild("this")]
		private CanvasGroup m_canvasGroup;

		[UIChild("Text_content")]
		private Text m_textContent;

		 void Awake() {
			this.InitAllChildren();
		}

		public void InitData(GuildLockTipsModel data){
			StartCoroutineManager.Start (InitView(data));
		}

		void SetPos(GuildLockTipsModel data){
			(transform as RectTransform).sizeDelta = new Vector2 (rectContent.sizeDelta.x,rectContent.sizeDelta.y);
			Canvas canvas = DOALayerManager.Instance.CanvasUi2;

			Vector3 screenPoint = canvas.worldCamera.WorldToScreenPoint(data.ItemTransform.position);
			Vector2 localPoint;
			if(RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(),screenPoint,canvas.worldCamera,out localPoint)){


				RectTransform itemRect = data.ItemTransform as RectTransform;
				RectTransform tipRect = transform as RectTransform;
				// Shifts the point by the pivot difference; with an item 100 wide, item pivot 0
				// and tip pivot 0.5, x grows by 50.
				localPoint.x += itemRect.rect.width * (tipRect.pivot.x - itemRect.pivot.x);
				localPoint.y += itemRect.rect.height * (tipRect.pivot.y - itemRect.pivot.y);
				// With an item 100 tall and a tip 60 tall, the tip needs 50+60+5 = 115 units free
				// above the item.
				float minMarginY = (itemRect.rect.height / 2) + tipRect.rect.height + 5f;
				float minMarginX = (itemRect.rect.width / 2) + tipRect.rect.width + 5f;
				// The tip goes above if it fits vertically and horizontally; otherwise it goes
				// left, then right, then below.
				if (ScreenFit.DevelopHeigh / 2 - localPoint.y > minMarginY
					&& ScreenFit.DevelopWidth / 2 + localPoint.x > tipRect.rect.width / 2
					&& ScreenFit.DevelopWidth / 2 - localPoint.x > tipRect.rect.width / 2) {
					localPoint.y += (itemRect.rect.height + tipRect.rect.height) / 2;

				} else if(ScreenFit.DevelopWidth / 2 + localPoint.x > minMarginX){
					localPoint.x -= (itemRect.rect.width + tipRect.rect.width) / 2;
					localPoint.y -= Mathf.Abs (itemRect.rect.height - tipRect.rect.height) / 2;
					// If the tip would drop past the bottom edge, it is raised by its own height.
					if(ScreenFit.DevelopHeigh / 2 + localPoint.y + (itemRect.rect.height / 2) < tipRect.rect.height){
						localPoint.y += tipRect.rect.height;
					}


				}else if(ScreenFit.DevelopWidth / 2 - localPoint.x > minMarginX){
					localPoint.x += (itemRect.rect.width + tipRect.rect.width) / 2;
					localPoint.y -= Mathf.Abs (itemRect.rect.height - tipRect.rect.height) / 2;
					if(ScreenFit.DevelopHeigh / 2 + localPoint.y + (itemRect.rect.height / 2) < tipRect.rect.height){
						localPoint.y += tipRect.rect.height;
					}

				}else {
					localPoint.y -= (itemRect.rect.height + tipRect.rect.height) / 2;
				}
				Vector3 pos = new Vector3(localPoint.x,localPoint.y,-1000);
				RectTransform rect = transform as RectTransform;
				rect.anchoredPosition3D = pos;
				// If the conversion above fails, alpha stays 0 from InitView and the tip never
				// shows.
				m_canvasGroup.alpha = 1;


			}

		}

		IEnumerator InitView(GuildLockTipsModel data){
			m_canvasGroup.alpha = 0;
			yield return Yielders.EndOfFrame;
			SocietyUnclockObj config = StaticData.GetData<SocietyUnclockObj>((int)data.FuncType);
			m_textContent.text = TextCsv.Load (config.desc);
			yield return Yielders.EndOfFrame;
			SetPos (data);
		}
	}
}
