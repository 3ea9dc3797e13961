/*
 * Runs a data-driven tutorial demonstration over the battle UI. The static Start loads the guide
 * prefab and starts at a fixed GuideBattleObj step. It also switches the global raycast filters so
 * that only objects tagged GuideClick can receive input. Each step resolves its target objects by
 * name, tags them, attaches a click script, plays a before-talk and then, after a delay, shows a
 * highlight circle and a cutout mask. A click, or the GotoNext or RestartGuide event, clears the
 * tags, plays the after-talk and follows next_number; when that ID has no GuideBattleObj,
 * GuideOver restores the input state and destroys the object.
 */
using System;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.screenSlider;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superFunction;
using DG.Tweening;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.guide;
using game.modules.battle;

/// <summary>
/// One live instance is kept in _instance, and isStart stays true from Start until this object is
/// destroyed.
/// </summary>
public class GuideDemonstration : MonoBehaviour {
	//错误判断Tag名
	private const string CLICK_TAG_NAME = "GuideClick";
	//重新开始引导
	public const string RESTART_GUIDE = "RestartGuide";
	//进入下一引导
	public const string GOTO_NEXT = "GotoNext";
	//新手引导实例
	static private GuideDemonstration _instance;
	//新手引导实例
	static public GuideDemonstration Instance {
		get { return _instance; }
	}
	//是否新手引导中
	static public bool isStart;
	//引导ID
	public int nowIndex = 0;
	//当前引导的数据
	private GuideBattleObj nowGuideObj;
	//引导操作的对象
	private GameObject[] objs;
	/// <summary>
	/// Input is restricted before the prefab finishes loading, so while it loads only
	/// GuideClick-tagged objects can take raycasts; callback runs only after StartGuide and the
	/// reparenting.
	/// </summary>
	static public void Start(System.Action callback) {
		// The first step's data is read before loading, and its ID becomes nowIndex in StartGuide.
		GuideBattleObj guideObj = StaticData.GetData<GuideBattleObj>(1006);

		isStart = true;

		SuperScrollRect.canDrag = false;
		ScreenSlider.Instance.isOpen = false;
		SuperGraphicRaycast.filter = true;
		SuperGraphicRaycast.filterTag = CLICK_TAG_NAME;
		SuperRaycast.filter = true;
		SuperRaycast.filterTag = CLICK_TAG_NAME;

		//先加载引导
		Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGuideDemonstrationPrefab.prefab", obj => {
			// _instance is assigned inside the load callback, so Instance stays unset until the
			// prefab has loaded.
			_instance = obj.GetComponent<GuideDemonstration>();

			//初始化引导
			_instance.StartGuide(guideObj);

			// worldPositionStays is false so the prefab keeps its local RectTransform layout under
			// GuideLayer.
			obj.transform.SetParent(GameObject.Find("GuideLayer").transform, false);

			callback();
		}, true);
	}

	//圆圈
	[SerializeField]
	private GameObject circle;
	//圆圈动画
	[SerializeField]
	private Animation circleAnimation;
	[SerializeField]
	private Animation arrowAnimation;

	//遮罩（镂空 单镂空时为默认镂空）
	[SerializeField]
	private GameObject mask;
	private GuideMask maskScript;
	//镂空区域（大小同镂空，不做其他事情）
	[SerializeField]
	private GameObject maskCenter;
	[SerializeField]
	private GameObject Center2;
	[SerializeField]
	private GameObject Center2_2;
	[SerializeField]
	private GameObject ring01;
	[SerializeField]
	private GameObject ring01_2;
	[SerializeField]
	private GameObject ring02;
	[SerializeField]
	private GameObject ring02_2;
	[SerializeField]
	private GameObject ring03;
	[SerializeField]
	private GameObject ring03_2;

	//遮罩（镂空 双镂空时附加的镂空，后期有需要再做次级镂空如三级、四级等）
	[SerializeField]
	private GameObject mask2;
	private GuideMask maskScript2;
	//镂空区域（大小同镂空，不做其他事情）
	[SerializeField]
	private GameObject maskCenter2;

	[SerializeField]
	private Animation maskCenterAnimation;

	private RectTransform canvasRect;

	private Vector2 recordCanvasSizeDelta;

	private float scaleFix;

	private CanvasGroup circleAnimationCG;

	private System.Action _type5CallBack;

	/// <summary>
	/// Caches the GuideMask components and the circle's CanvasGroup, which ShowMask, GuideOver and
	/// ShowClickCircle use later.
	/// </summary>
	void Awake() {
		maskScript = mask.GetComponent<GuideMask>();
		maskScript2 = mask2.GetComponent<GuideMask>();
		circleAnimationCG = circleAnimation.gameObject.GetComponent<CanvasGroup>();
	}

	[SerializeField]
	private RectTransform point1;
	[SerializeField]
	private RectTransform point2;

	#region Init
	//开始新手指引
	public void StartGuide(GuideBattleObj _guideObj) {
		nowIndex = _guideObj.ID;


		SwitchOn();
	}

	//开始
	private void SwitchOn() {
		StartGuideReal();
	}

	//开始新手指引――真实新手指引
	private void StartGuideReal() {
		//指引需要设置的参照物都在Canvas0层，无论什么界面上都能用
		Canvas canvasUi2 = DOALayerManager.Instance.CanvasUi2;
		canvasRect = canvasUi2.transform as RectTransform;

		// Snapshot of the canvas size; ShowClickCircle and ShowIntro wait until the canvas matches
		// it again before placing anything.
		recordCanvasSizeDelta = canvasRect.sizeDelta;

		// The canvas X scale converts a UI target's local rect-center offset into world units when
		// the circle is placed.
		scaleFix = canvasRect.localScale.x;

		// Listeners are bound to this gameObject and removed in GuideOver.
		SuperFunction.Instance.AddEventListener(gameObject, RESTART_GUIDE, RestartGuideHandler);
		SuperFunction.Instance.AddEventListener(gameObject, GOTO_NEXT, GotoNextHandler);

		GoNextGuide();
	}

	//进行下一步引导
	private void GoNextGuide() {
		//判断是否存在当前引导步骤
		if (StaticData.IsIDExists<GuideBattleObj>(nowIndex)) {
			//获取当前引导步骤数据
			nowGuideObj = StaticData.GetData<GuideBattleObj>(nowIndex);

			// A type 5 step skips target lookup and click handling and only plays its before-talk.
			// When that talk ends, the action stored by RestartGuideHandler runs once, if one was
			// stored.
			if (nowGuideObj.type == 5) {
				Action callfun = () => {
					if (_type5CallBack != null) {
						_type5CallBack();
						_type5CallBack = null;
						BattleManager.Instance.battleRoleController.RemoveDemonstrationRole();
					}
				};
				ShowDialogue(0, true, callfun);
			} else {
				//判断是否有对应的游戏对象
				if (nowGuideObj.gameObjectNames != null && nowGuideObj.gameObjectNames.Length > 0) {
					// tagChildren is read by the same index as gameObjectNames, so both arrays
					// must have the same length.
					bool[] tagChildren = nowGuideObj.tagChildren;
					objs = new GameObject[nowGuideObj.gameObjectNames.Length];
					for (int i = 0; i < nowGuideObj.gameObjectNames.Length; i++) {
						string gameObjectStr = nowGuideObj.gameObjectNames[i];
						//因为有子物体，所以可能会有#字符
						string[] gameObjs = gameObjectStr.Split('#');
						GameObject gameObj = null;

						// Search order: the top open panel (under GameObjectParent when set), then
						// the Comeback view, then MainLayer if the top panel is a TypePanel. With
						// no open panel, gameObj stays null.
						OpenPanelVO openPanelVO = DOAUIPanelManager.Instance.GetLastPanel();

						if (openPanelVO != null) {
							GameObject go = DOAUIPanelManager.Instance.GetViewByVo(openPanelVO);

							if (!string.IsNullOrEmpty(nowGuideObj.GameObjectParent)) {
								GameObject parent = PublicTools.FindChildInActive(go, nowGuideObj.GameObjectParent);

								if (parent != null) {
									gameObj = PublicTools.FindChildInActive(parent, gameObjs[0]);
								}
							} else {
								gameObj = PublicTools.FindChildInActive(go, gameObjs[0]);
							}
							//若界面上没找到，慢慢世界的GuideLayer里找
							if (gameObj == null) {
								gameObj = PublicTools.FindChildInActive(DOAUIPanelManager.Instance.GetViewByVo(ModuleVoAssemble.Comeback), gameObjs[0]);
							}
							if (gameObj == null && openPanelVO.PopUpType == LayerType.TypePanel) {
								if (!string.IsNullOrEmpty(nowGuideObj.GameObjectParent)) {
									GameObject parent = PublicTools.FindChildInActive(DOALayerManager.Instance.MainLayer, nowGuideObj.GameObjectParent);
									if (parent != null) {
										gameObj = PublicTools.FindChildInActive(parent, gameObjs[0]);
									}
								} else {
									gameObj = PublicTools.FindChildInActive(DOALayerManager.Instance.MainLayer, gameObjs[0]);
								}
							}
						}
						//没找到对象，进入下一步
						if (gameObj == null) {
							// The whole step is rebuilt on the next frame, and this repeats until
							// the target exists.
							SuperTween.Instance.NextFrameCall(GoNextGuide);
							return;
						} else if (gameObjs.Length > 1) {
							for (int j = 1; j < gameObjs.Length; j++) {
								gameObj = PublicTools.FindChildForce(gameObj, gameObjs[j]);
								if (gameObj == null) {
									// A missing nested child restarts the step lookup in the same
									// way through a zero delay.
									SuperTween.Instance.DelayCall(0, GoNextGuide);
									return;
								}
							}
						}

						objs[i] = gameObj;
						// When the flag is true, PublicTools.SetTag is used instead of setting
						// only this object's tag. GuideSuccess undoes each case the matching way.
						if (tagChildren[i]) {
							PublicTools.SetTag(gameObj, CLICK_TAG_NAME);
						} else {
							gameObj.tag = CLICK_TAG_NAME;
						}
					}
					//点击类型
					if (nowGuideObj.type == 1) {
						GuideMouseClickScript gmcs = objs[0].AddComponent<GuideMouseClickScript>();
						gmcs.callBack = ClickSuccess;
					} else if (nowGuideObj.type == 2) {//长按（3D对象）
						GuideMouse3DClickScript guideMouse3DClickScript = objs[0].AddComponent<GuideMouse3DClickScript>();

						guideMouse3DClickScript.CallBack = ClickSuccess;
					} else if (nowGuideObj.type == 5) {
						GuideMouseClickScript gmcs = objs[0].AddComponent<GuideMouseClickScript>();
						gmcs.callBackDown = ClickSuccess;
					}
				} else {
					// A step with no target names lifts tag filtering; GuideSuccess turns it back
					// on.
					SuperGraphicRaycast.filter = false;
					SuperRaycast.filter = false;
				}
				// Raycasts stay closed during the before-talk and reopen in AddCheckClickError
				// after showCircleDelay.
				SuperGraphicRaycast.SetIsOpen(false, "Guide-GoNextGuide");
				SuperRaycast.SetIsOpen(false, "Guide-GoNextGuide");

				//气泡
				Action callback = () => {
					//呼出圆圈动画
					SuperTween.Instance.DelayCall(nowGuideObj.showCircleDelay, AddCheckClickError);
				};

				ShowDialogue(0, true, callback);
			}
		} else {
			// An ID with no step data ends the demonstration.
			GuideOver();
		}
	}

	/// <summary>
	/// 重头开始当前的引导
	/// </summary>
	/// <param name="e"></param>
	private void RestartGuideHandler(SuperEvent e) {
		if (e != null && e.data != null) {
			// The first event datum is expected to be an Action and is kept for the next type 5
			// step.
			_type5CallBack = e.data[0] as Action;
		}
		//结束当前引导
		GuideSuccess();
	}

	/// <summary>
	/// 跳到下一个引导
	/// </summary>
	/// <param name="e"></param>
	private void GotoNextHandler(SuperEvent e) {
		//结束当前引导
		ClickSuccess();
	}

	//点击成功
	private void ClickSuccess() {
		// The highlight and dialogue are always cleared. When none_next is set, the step stays put
		// until a RestartGuide event advances it.
		RemoveCheckClickError();
		if (!nowGuideObj.none_next) {
			GuideSuccess();
		}
	}

	//成功
	private void GuideSuccess() {
		// Filters are turned back on here because a step without targets switched them off.
		SuperRaycast.filter = true;
		SuperGraphicRaycast.filter = true;
		if (objs != null) {
			for (int i = 0; i < objs.Length; i++) {
				if (nowGuideObj.tagChildren[i]) {
					if (objs[i] != null) {
						PublicTools.ClearTag(objs[i]);
					}
				} else {
					objs[i].tag = PublicTools.NORMAL_TAG_NAME;
				}
			}
			objs = null;
		}
		//下一个
		AddNowIndex();
	}

	private void AddNowIndex() {
		ShowTalkAfter();
	}

	private void ShowTalkAfter() {
		//气泡
		Action callback = () => {
			ShowTalkEnd();
		};

		ShowDialogue(0, false, callback);
	}

	private void ShowTalkEnd() {
		// The delay flag comes from GuideObj data under the same ID. If that entry exists and the
		// flag is set, the next step starts one frame later.
		nowIndex = nowGuideObj.next_number;
		//判断数据中是否存在下一个引导步骤
		if (StaticData.IsIDExists<GuideObj>(nowIndex)) {
			GuideObj godata = StaticData.GetData<GuideObj>(nowIndex);
			if (godata.gotoNextGuideDelay) {
				SuperTween.Instance.NextFrameCall(GoNextGuide);
			} else {
				GoNextGuide();
			}
		} else {
			// GoNextGuide itself ends the guide if this ID has no GuideBattleObj.
			GoNextGuide();
		}
	}

	//结束引导
	private void GuideOver() {
		// Reverses the global input changes made in Start before the object is destroyed.
		maskScript.Dispose();
		maskScript2.Dispose();

		SuperFunction.Instance.RemoveEventListener(gameObject, RESTART_GUIDE, RestartGuideHandler);
		SuperFunction.Instance.RemoveEventListener(gameObject, GOTO_NEXT, GotoNextHandler);

		SuperGraphicRaycast.filter = false;
		SuperRaycast.filter = false;
		SuperScrollRect.canDrag = true;
		ScreenSlider.Instance.isOpen = true;
		//结束引导
		Destroy(gameObject);
	}

	private void OnDestroy() {
		// isStart is cleared here, so it also resets if the object is destroyed by anything other
		// than GuideOver.
		isStart = false;
	}

	#endregion
	//错误开启记录
	private bool isCheckClickError = false;
	//错误检查下标
	private int checkClickErrorIndex = -1;

	//开始对按钮点击的判断
	private void AddCheckClickError() {
		// A type 4 step only reopens raycasts and shows no circle, mask or intro.
		if (nowGuideObj.type == 4) {
			SuperGraphicRaycast.SetIsOpen(true, "Guide-GoNextGuide");
			SuperRaycast.SetIsOpen(true, "Guide-GoNextGuide");
		} else {
			// The flag keeps the circle and intro from being shown twice for one step;
			// RemoveCheckClickError resets it.
			if (!isCheckClickError) {
				SuperGraphicRaycast.SetIsOpen(true, "Guide-GoNextGuide");
				SuperRaycast.SetIsOpen(true, "Guide-GoNextGuide");

				ShowClickCircle();
				if (nowGuideObj.intro_text != null && nowGuideObj.intro_text.Length > 0) {
					ShowIntro();
				}

				isCheckClickError = true;
			}
		}
	}

	void Update() {
		// Steps whose circle animation is "drag" are not repositioned every frame.
		if (nowGuideObj == null || nowGuideObj.circle_anim == "drag") {
			return;
		}
		if (circle.activeSelf) {
			if (objs != null && objs.Length > 0) {
				GameObject gameObject = objs[0];

				// For a UI target, the circle goes to the rect center. For example, a center of
				// (10,0), scaleFix 0.01 and localScale 1 shift it 0.1 world units right of the
				// pivot. Otherwise the collider's bounds center is projected to the canvas.
				Canvas canvas = gameObject.GetComponentInParent<Canvas>();
				if (canvas != null) {
					Rect rect = (gameObject.transform as RectTransform).rect;

					point1.position = new Vector3(gameObject.transform.position.x + rect.center.x * scaleFix * gameObject.transform.localScale.x,
						gameObject.transform.position.y + rect.center.y * scaleFix * gameObject.transform.localScale.y,
						circle.transform.position.z);
				} else {
					Collider collider = gameObject.GetComponentInChildren<Collider>();
					point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, collider.bounds.center);
				}
			} else {
				// With no targets, the fixed pos3d world point is projected instead.
				point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, new Vector3(nowGuideObj.pos3d[0], nowGuideObj.pos3d[1], nowGuideObj.pos3d[2]));
			}

			(circle.transform as RectTransform).anchoredPosition = point1.anchoredPosition;
		}

		GameObject tempMask = null;
		GameObject tempMaskCenter = null;
		// blank_type 0 uses the first mask set and 1 uses the second.
		switch (nowGuideObj.blank_type) {
		case 0:
			tempMask = mask;
			tempMaskCenter = maskCenter;
			break;
		case 1:
			tempMask = mask2;
			tempMaskCenter = maskCenter2;
			break;
		}

		if (tempMask.activeSelf) {
			Vector2 permanentOffset;
			permanentOffset = point1.anchoredPosition;
			// blank_size holds the hole size in [0] and [1], its offset from the circle in [2] and
			// [3], and the Center2 size in [4] and [5]. A circle at (100,50) with offset (0,-20)
			// puts the hole at (100,30).
			permanentOffset.x += nowGuideObj.blank_size[2];
			permanentOffset.y += nowGuideObj.blank_size[3];
			(tempMaskCenter.transform as RectTransform).anchoredPosition = permanentOffset;
		}
	}

	//显示点击圆圈
	private void ShowClickCircle() {
		// Retries on each zero-delay tick until the canvas size equals the snapshot taken at
		// start.
		if (canvasRect.sizeDelta != recordCanvasSizeDelta) {
			SuperTween.Instance.DelayCall(0f, ShowClickCircle);
			return;
		}

		if (objs == null || objs.Length <= 0) {
			// With no targets, this waits until both objects named in anim_param (split on '#')
			// exist in the scene.
			string[] tmps = nowGuideObj.anim_param.Split('#');
			GameObject temp1 = GameObject.Find(tmps[0]);
			if (temp1 == null) {
				SuperTween.Instance.DelayCall(0f, ShowClickCircle);
				return;
			}

			GameObject temp2 = GameObject.Find(tmps[1]);
			if (temp2 == null) {
				SuperTween.Instance.DelayCall(0f, ShowClickCircle);
				return;
			}
		}

		//呼出点击框
		//圈
		circle.SetActive(true);
		//普通点击需要可见动画
		circleAnimationCG.alpha = 1;

		if (objs != null && objs.Length > 0) {//直接访问物体
			GameObject gameObject = objs[0];

			Canvas canvas = gameObject.GetComponentInParent<Canvas>();
			if (canvas != null) {
				Rect rect = (gameObject.transform as RectTransform).rect;

				point1.position = new Vector3(gameObject.transform.position.x + rect.center.x * scaleFix * gameObject.transform.localScale.x,
					gameObject.transform.position.y + rect.center.y * scaleFix * gameObject.transform.localScale.y,
					circle.transform.position.z);
			} else {
				Collider collider = gameObject.GetComponentInChildren<Collider>();
				point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, collider.bounds.center);
			}
		} else {
			point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, new Vector3(nowGuideObj.pos3d[0], nowGuideObj.pos3d[1], nowGuideObj.pos3d[2]));
		}
		(circle.transform as RectTransform).anchoredPosition = point1.anchoredPosition;

		// An empty circle_direction resets the rotation to zero.
		if (nowGuideObj.circle_direction.Length > 0) {
			circle.transform.eulerAngles = new Vector3(nowGuideObj.circle_direction[0], nowGuideObj.circle_direction[1], nowGuideObj.circle_direction[2]);
		} else {
			circle.transform.eulerAngles = Vector3.zero;
		}
		circleAnimation.Play(nowGuideObj.circle_anim);
		arrowAnimation.Play(nowGuideObj.circle_anim2);

		// The mask is set up last because its hole position is derived from point1.
		ShowMask();
	}

	//显示介绍
	private void ShowIntro() {
		if (canvasRect.sizeDelta != recordCanvasSizeDelta) {
			SuperTween.Instance.DelayCall(0f, ShowIntro);
			return;
		}
		// Dialogue type 1 selects the intro lines.
		ShowDialogue(1, false, null);
	}

	//移除错误监控
	private void RemoveCheckClickError() {
		if (isCheckClickError) {
			if (mask.activeSelf) {
				mask.SetActive(false);
			}
			if (mask2.activeSelf) {
				mask2.SetActive(false);
			}
			if (circle.activeSelf) {
				circle.SetActive(false);
			}
			HideDialogue();

			isCheckClickError = false;
		}
	}

	private void ShowMask() {
		GameObject tempMask = null;
		GameObject tempMaskCenter = null;
		GuideMask tempMaskScript = null;
		GameObject tempCenter2 = null;
		GameObject tempRing01 = null;
		GameObject tempRing02 = null;
		GameObject tempRing03 = null;
		switch (nowGuideObj.blank_type) {
		case 0:
			tempMask = mask;
			tempMaskCenter = maskCenter;
			tempMaskScript = maskScript;
			tempCenter2 = Center2;
			tempRing01 = ring01;
			tempRing02 = ring02;
			tempRing03 = ring03;
			break;
		case 1:
			tempMask = mask2;
			tempMaskCenter = maskCenter2;
			tempMaskScript = maskScript2;
			tempCenter2 = Center2_2;
			tempRing01 = ring01_2;
			tempRing02 = ring02_2;
			tempRing03 = ring03_2;
			break;
		}
		// The mask is configured only when it is inactive. Update then keeps the hole in place,
		// and RemoveCheckClickError hides it so the next step configures it again.
		if (!tempMask.activeSelf) {
			tempMask.SetActive(true);

			Vector2 permanentOffset;
			permanentOffset = point1.anchoredPosition;
			permanentOffset.x += nowGuideObj.blank_size[2];
			permanentOffset.y += nowGuideObj.blank_size[3];
			(tempMaskCenter.transform as RectTransform).anchoredPosition = permanentOffset;

			RectTransform recMaskCenter = tempMaskCenter.transform as RectTransform;
			Vector2 blankSize = new Vector2(nowGuideObj.blank_size[0], nowGuideObj.blank_size[1]);
			(tempRing03.transform as RectTransform).sizeDelta = blankSize;
			blankSize = blankSize;
			(tempRing01.transform as RectTransform).sizeDelta = blankSize;
			recMaskCenter.sizeDelta = blankSize;

			(tempCenter2.transform as RectTransform).sizeDelta = new Vector2(nowGuideObj.blank_size[4], nowGuideObj.blank_size[5]);

			// ring02 is always hidden here, and the other two rings are sized to the hole.
			tempRing02.SetActive(false);

			tempMaskScript.Refrsh();
			tempMaskScript.ShowRing();
		}
	}

	[SerializeField]
	private GuideDialogAnimationBattleDemonstration _guideDialogAnimationBattle;

	private void ShowDialogue(int type, bool beforOrAtferAction, System.Action talkEnd) {
		// type_guide 0 skips dialogue and calls talkEnd at once. Any value other than 0 or 1 shows
		// nothing and never calls talkEnd.
		if (nowGuideObj.type_guide == 0) {
			if (talkEnd != null) {
				talkEnd();
			}
		} else if (nowGuideObj.type_guide == 1) {
			_guideDialogAnimationBattle.ShowTalk(nowGuideObj, type, beforOrAtferAction, talkEnd);
		}
	}

	private void HideDialogue() {
		_guideDialogAnimationBattle.Hide();
	}
}
