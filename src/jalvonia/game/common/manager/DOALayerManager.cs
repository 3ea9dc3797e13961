/*
 * Singleton that looks up the scene's UI layer objects by name once in Init, keeps them as fields,
 * and lets other code parent objects under a chosen layer. Alert layers are index-aligned lists of
 * alert_, mask_ and blur_ objects, and asking for an alert index past the end grows all three
 * lists by one. It also shakes or bounces the panel and alert rects through SuperTween. Init must
 * run before any other method, since they all read fields that Init sets.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.utils;
using game.data;
using game.modules.battle;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace jalvonia.game.common.manager
{
	public class DOALayerManager
	{
		private static DOALayerManager _instance;

		public static DOALayerManager Instance
		{
			// Created on first access and not attached to any scene object, so the references it
			// holds stay until Destroy or the next Init.
			get { return _instance ?? (_instance = new DOALayerManager()); }
		}

		#region 层定义

		/// <summary>
		/// Number of alert_, mask_ and blur_ objects Init looks up, named with indices 0 to 4.
		/// </summary>
		public const int AlertNum = 5;
		public List<GameObject> AlertList;
		public GameObject BackButtonLayer;
		public GameObject ServerLayer;    //选择服务器按钮
		public GameObject FightPowerLayer;
		public Camera CameraUi1;
		public Camera CameraUi2;
		public Canvas CanvasUi1;
		public Canvas CanvasUi2;
		public Camera AvgCamera;
		public GameObject CommonTipLayer;
		public GameObject HeroLayer;
		public GameObject CameraLayer;
		public GameObject CameraContainer;
		public GameObject MainLayer;
		public GameObject EffectLayer;
		public GameObject RootContainerLayer;

		public GameObject MainResouce;

		public List<GameObject> MaskList;

		public List<GameObject> BlurList;
		public GameObject PanelLayer;

		public GameObject HpBarLayer;
		public GameObject BuffHintLayer;

		public RectTransform PanelRect;

		public GameObject AlertLayer;

		public RectTransform AlertRect;

		public GameObject TopPopLayer;
		public RectTransform TopPopRect;

		public GameObject TopEffectLayer;

		public GameObject DamageLayer;
		public GameObject CommonGC;
		public UIBattleOutGameView OutGame;

		private bool _avgControl = false;
		/// <summary>
		/// Last value passed to AlertBlur; AvgTakeOverBlur passes it back to AlertBlur when control
		/// is released.
		/// </summary>
		private bool tempValue;

		public GameObject NoneUI;

		public MotionBlur Mb;

		public DOALayerManager()
		{
			AlertList = new List<GameObject>();
			MaskList = new List<GameObject>();
			BlurList = new List<GameObject>();
		}

		#endregion

		public void Init()
		{
			// GameObject.Find only returns active objects, so this one is found first and
			// deactivated afterwards; any lookup followed by GetComponent throws if its object is
			// missing.
			OutGame = GameObject.Find("BattleOutGame").GetComponent<UIBattleOutGameView>();
			OutGame.gameObject.SetActive(false);
			NoneUI = GameObject.Find("NoneUI");
			MainLayer = GameObject.Find("MainLayer");
			EffectLayer = GameObject.Find("EffectLayer");
			RootContainerLayer = GameObject.Find("RootContainer");
			CameraContainer = GameObject.Find("CameraContainer");
			CameraLayer = GameObject.Find("CameraLayer");
			PanelLayer = GameObject.Find("PanelLayer");
			PanelRect = PanelLayer.GetComponent<RectTransform>();

			AlertLayer = GameObject.Find("AlertLayer");
			AlertRect = AlertLayer.GetComponent<RectTransform>();
			TopPopLayer = GameObject.Find("TopPopLayer");
			CommonGC = PublicTools.FindChild(TopPopLayer, "UICommonGC");
			CommonGC.SetActive(false);
			TopPopRect = TopPopLayer.GetComponent<RectTransform>();

			HpBarLayer = GameObject.Find("HpBarLayer");
			BuffHintLayer = GameObject.Find("BuffHintLayer");
			// alert_4, the last of the five alert slots, gets its own Canvas with overrideSorting
			// and order 1000 so it draws above lower-ordered canvases.
			CommonTipLayer = GameObject.Find("alert_4");
			Canvas a = CommonTipLayer.AddComponent<Canvas>();
			a.overrideSorting = true;
			a.sortingOrder = 1000;
			HeroLayer = GameObject.Find("HeroLayer");
			DamageLayer = GameObject.Find("DamageLayer");
			TopEffectLayer = GameObject.Find("TopEffectLayer");
			MainResouce = GameObject.Find("MainResouce");
			BackButtonLayer = GameObject.Find("BackButtonLayer");
			ServerLayer = GameObject.Find("ServerLayer");
			FightPowerLayer = GameObject.Find("FightPowerLayer");
			CanvasUi1 = GameObject.Find("CanvasUI").GetComponent<Canvas>();
			CanvasUi2 = GameObject.Find("CanvasAlert").GetComponent<Canvas>();
			CameraUi1 = GameObject.Find("CameraUI").GetComponent<Camera>();
			CameraUi2 = GameObject.Find("CameraAlert").GetComponent<Camera>();
			AvgCamera = GameObject.Find("AVGCamera").GetComponent<Camera>();
			AvgCamera.gameObject.SetActive(false);
			Mb = Camera.main.GetComponent<MotionBlur>();
		
			// Clearing first keeps a repeated Init from appending a second set of entries.
			AlertList.Clear();
			MaskList.Clear();
			BlurList.Clear();
		
			for (var i = 0; i < AlertNum; i++)
			{
				// Find yields null for an absent name, so a list entry can be null.
				AlertList.Add(GameObject.Find("alert_" + i));
			}
			
			for (var i = 0; i < AlertNum; i++)
			{
				MaskList.Add(GameObject.Find("mask_" + i));
			}
		
			for (var i = 0; i < AlertNum; i++)
			{
				BlurList.Add(GameObject.Find("blur_" + i));
			}
		}
		
		/// <summary>
		/// The default true puts the battle content back at the origin. False moves it 10000 units
		/// up instead of deactivating it, so it leaves the view but stays active.
		/// </summary>
		public void HideUI(bool value = true)
		{
			if (!value)
			{
				(BattleManager.Instance.battleView.Conetent.transform as RectTransform).anchoredPosition = new Vector2(0, 10000);
			}
			else
			{
				(BattleManager.Instance.battleView.Conetent.transform as RectTransform).anchoredPosition = Vector2.zero;
			}
		}
		
		
		public void AlertBlur(bool value)
		{
			tempValue = value;
		}
		
		/// <summary>
		/// Passing false replays the stored tempValue through AlertBlur.
		/// </summary>
		public void AvgTakeOverBlur(bool control)
		{
			_avgControl = control;
			if (!_avgControl)
			{
				AlertBlur(tempValue);
			}
		}
		
		public void AvgSetBlur(bool value)
		{
		}
		
		/// <summary>
		/// Tweens 0 to 1 over time seconds. On every freq-th update, both rects jump to a random
		/// offset, and on completion they return to zero. With freq 3, updates 3, 6 and 9 move
		/// them. freq must be at least 1, because zero makes the modulo throw.
		/// </summary>
		public void CanvasTremble(float time, float swing, int freq)
		{
			int num = 0;
			Action<float> call1 = (value) => {
				num ++;
				if(num % freq == 0)
				{
					// Random.value lies in 0 to 1, so each axis offset falls between -swing and
					// swing; swing 10 gives offsets from -10 to 10.
					Vector2 point = new Vector2 (swing * (-1f + 2 * UnityEngine.Random.value), swing * (-1f + 2 * UnityEngine.Random.value));
					AlertRect.anchoredPosition = point;
					(PanelRect).anchoredPosition = point;
				}
			};
			Action call2 = () => {
				Vector2 point = Vector2.zero;
				AlertRect.anchoredPosition = point;
				(PanelRect).anchoredPosition = point;
			};
			// call1 receives each interpolated value and call2 runs once the tween ends.
			SuperTween.Instance.To (0, 1, time, call1, call2);
		}
		
		/// <summary>
		/// Seven chained tweens, each started from the previous one's completion callback, give a
		/// damped bounce of 1.05, 0.975, 1.025, 0.988, 1.012, 0.994, 1.006 and then 1, lasting
		/// 0.615 seconds in total.
		/// </summary>
		public void CanvasSacle()
		{
			Vector3 ssss = new Vector3 (1.05f, 1.05f, 1.05f);
			Vector3 eeee = new Vector3 (0.975f, 0.975f, 0.975f);
			Vector3 mmmm = new Vector3(1.025f, 1.025f, 1.025f);
			Vector3 kkkk = new Vector3(0.988f, 0.988f, 0.988f);
			Vector3 bbbb = new Vector3(1.012f, 1.012f, 1.012f);
			Vector3 cccc = new Vector3(0.994f, 0.994f, 0.994f);
			Vector3 pppp = new Vector3(1.006f, 1.006f, 1.006f);
			(AlertRect).localScale = (PanelRect).localScale = ssss;
			SuperTween.Instance.To (ssss, eeee, 0.015F, 
			                       (Vector3 v3) => {
				(PanelRect).localScale = (AlertRect).localScale = v3;
			}, 
			() => {
				SuperTween.Instance.To (eeee, mmmm, 0.030F, (Vector3 v3) => {
					(PanelRect).localScale = (AlertRect).localScale = v3;}, 
				() => {
					SuperTween.Instance.To (mmmm, kkkk, 0.08F, (Vector3 v3) => {
						(PanelRect).localScale = (AlertRect).localScale = v3;}, 
					() => {
						SuperTween.Instance.To (kkkk, bbbb, 0.1F, (Vector3 v3) => {
							(PanelRect).localScale = (AlertRect).localScale = v3;}, 
						() => {
							SuperTween.Instance.To (bbbb, cccc, 0.11F, (Vector3 v3) => {
								(PanelRect).localScale = (AlertRect).localScale = v3;}, 
							() => {
								SuperTween.Instance.To (cccc, pppp, 0.13F, (Vector3 v3) => {
									(PanelRect).localScale = (AlertRect).localScale = v3;}, 
								() => {
									SuperTween.Instance.To (pppp, Vector3.one, 0.15F, (Vector3 v3) => {
										(PanelRect).localScale = (AlertRect).localScale = v3;}, 
									() => {
									});});});});});});});
		}
		
		/// <summary>
		/// 添加物体到层
		/// </summary>
		public void AddObjectToLayer(GameObject go, LayerType layerType, int alert)
		{
			// For TypeAlert, alert is 1-based and must be at least 1, otherwise
			// GetLayerOfLayerType throws.
			var node = GetLayerOfLayerType(layerType, alert);
			node.addChild(go);
		}
		
		public void RemovePopUp(GameObject go)
		{
			go.removeChild();
		}
		
		public void SetLayerActive(LayerType layerType,bool active)
		{
			// Passing 0 makes TypeAlert throw here, so only the Main, None and Panel types reach
			// SetActive.
			var node = GetLayerOfLayerType (layerType,0);
			node.SetActive (active);
		}
		
		public void AddMaskToLayer(GameObject go, int mask)
		{
			GameObject node = GetMaskLayer(mask);
			node.addChild(go);
		}
		
		public void AddBlurToLayer(GameObject go, int blur)
		{
			GameObject node = GetBlurLayer(blur);
			node.addChild(go);
		}
		
		public GameObject GetMaskLayer(int mask)
		{
			// Mask and blur indices are zero-based, unlike the alert argument. Alert 1 maps to
			// alert_0, but mask 1 maps to mask_1.
			GameObject node = MaskList[mask];
			return node;
		}
		
		public GameObject GetBlurLayer(int blur)
		{
			GameObject node = BlurList[blur];
			return node;
		}

		/// <summary>
		/// 根据层级获得对应的物理层
		/// </summary>
		private GameObject GetLayerOfLayerType(LayerType layerType, int alert = 0)
		{
			// Types not matched below fall through to return null.
			if (layerType == LayerType.TypeMain)
			{
				return MainLayer;
			}

			if (layerType == LayerType.TypeNone)
			{
				return NoneUI;
			}

			if (layerType == LayerType.TypePanel)
			{
				return PanelLayer;
			}
			if (layerType == LayerType.TypeAlert)
			{
				GameObject node = null;
				if (alert <= 0)
				{
					throw new Exception("Alert层级不存在!!!!");
				}
				// alert 1 maps to AlertList[0], and with five entries alert 5 maps to
				// AlertList[4].
				if (alert <= AlertList.Count)
				{
					node = AlertList[alert - 1];
				}
				else
				{
					// Only one new set is created whatever the gap. With Count 5, alert 9 creates
					// and returns alert_5. The set is created blur, then mask, then alert, so the
					// three lists grow together and stay index-aligned.
					GameObject node3 = new GameObject("blur_" + AlertList.Count);
					RectTransform tf2 = node3.AddComponent<RectTransform>();
                    // Stretch anchors with a zero size delta make the new node fill AlertLayer.
                    tf2.anchorMax = Vector2.one;
                    tf2.anchorMin = Vector2.zero;
                    tf2.anchoredPosition3D = Vector3.zero;
                    tf2.sizeDelta = Vector2.zero;
					AlertLayer.addChild(node3);
					BlurList.Add(node3);
				
					GameObject node2 = new GameObject("mask_" + AlertList.Count);
					RectTransform tf = node2.AddComponent<RectTransform>();
                    tf.anchorMax = Vector2.one;
                    tf.anchorMin = Vector2.zero;
                    tf.anchoredPosition3D = Vector3.zero;
                    tf.sizeDelta = Vector2.zero;
					AlertLayer.addChild(node2);
					MaskList.Add(node2);
				
					node = new GameObject("alert_" + AlertList.Count);
				    RectTransform tf3 = node.AddComponent<RectTransform>();
				    tf3.anchorMax = Vector2.one;
				    tf3.anchorMin = Vector2.zero;
				    tf3.anchoredPosition3D = Vector3.zero;
				    tf3.sizeDelta = Vector2.zero;
					AlertLayer.addChild(node);
					AlertList.Add(node);
				}
                return node;
			}
			// TypeMain, TypeNone, TypePanel and TypeAlert have branches above, and any other type
			// gets null, which callers then dereference.
			return null;
		}

		/// <summary>
		/// Only these four fields are nulled and the lists emptied, so Init must run again before
		/// the layer methods are used.
		/// </summary>
		public void Destroy()
		{
			MainLayer = null;
			PanelLayer = null;
			AlertLayer = null;
			RootContainerLayer = null;
			
			AlertList.Clear();
			MaskList.Clear();
			BlurList.Clear();
		}
	}
}
