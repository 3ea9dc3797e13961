/*
 * Drives the fashion screen: a rotatable 3D hero model, the hero's fashion list and the selected
 * fashion's name, description, quality badge and attributes. Open subscribes to fashion events and
 * asks the pool for the rotating background scene. SetCurrentFashion is first called only after
 * LoadSceneOk has attached that scene and placed the camera. SetCurrentFashion rebuilds the model
 * through RefreshHeroView and fills the dress list, whose item clicks swap only the model. The
 * arrow buttons step through AllHero, and pressing on the mouse image then moving the pointer
 * turns the model in Update.
 */
namespace game.modules.fashion
{
	using AssemblyCSharp;
	using Assets.Scripts.lib.eventBus;
	using Assets.Scripts.lib.superFunction;
	using Assets.Scripts.lib.superGraphicRaycast;
	using Assets.Scripts.lib.publicTools;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.ui;
	using jalvonia.game.common.ui.model;
	using game.common;
	using game.common.manager;
	using game.common.roleFactory;
	using game.common.ui.events;
	using game.modules.fashion.view;
	using game.modules.gamemain;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class FashionView : ViewBase
	{
		private FashionModel m_model;
		[UIChild("Text_name_sz")]
		private Text m_textFashionName;
		[UIChild("Text_name")]
		private Text m_textHeroName;
		[UIChild("Text_describe")]
		private Text m_textFashionDescribe;
		[UIList("Panel_property_", 1, 4, false)]
		private List<FashionTextProperty> m_listPropertys;
		[UIChild("Panel_empty")]
		private GameObject m_objEmpty;
		[UIChild("super_list")]
		private FashionDressView m_dressView;
		[UIChild("mouse_image")]
		private GameObject _mouseImage;
		[UIChild("btn_arrow_left")]
		private GameObject m_btnTurnLeft;
		[UIChild("btn_arrow_right")]
		private GameObject m_btnTurnRight;
		[UIChild("Text_wu")]
		private Text m_textEmpty;
		[UIChild("Image_dlc_zz")]
		private GameObject Image_dlc_zz;
		/// <summary>
		/// Fashion whose model is shown or being loaded; RefreshHeroView compares against it to
		/// skip reloading the same fashion.
		/// </summary>
		private FashionData m_currentFashionData;
		private UIRole m_role;
		/// <summary>
		/// Pointer x at press time; Update measures the drag from here.
		/// </summary>
		private float m_mouseDownX;
		private GameObject m_heroBgScene;
		private bool m_mouseIsDown;
		private bool m_isPlayVictory;
		/// <summary>
		/// m_rotRole, m_startRotationY and m_nowRoleRotation are replaced with configured values
		/// whenever a model is loaded, and m_startRotationY is also reset to the model's current y
		/// on each press.
		/// </summary>
		private Vector3 m_rotRole = new Vector3(0f, 180f, 0f);
		private float m_startRotationY = 191.81f;
		private float _startBottomRotationY = 270f;
		private Vector3 m_nowRoleRotation = new Vector3(4.9f, 170.76f, 359.5f);
		private Vector3 _nowBottomRotation = new Vector3(270f, 0f, 0f);
		private void Awake()
		{
			this.InitAllChildren();
			m_objEmpty.SetActive(false);
			m_textEmpty.text = TextCsv.Load("Tips_herofashion_01");
			UIEventListener.Get(_mouseImage).onDown = new Action<GameObject>(onDownMouseImage);
			UIEventListener.Get(_mouseImage).onUp = new Action<GameObject>(onUpMouseImage);
			UIEventListener.Get(_mouseImage).onClick = new Action<GameObject>(onClickMouseImage);
			UIEventListener.Get(m_btnTurnLeft).onClick = new Action<GameObject>(OnBtnTurnLeftClicked);
			UIEventListener.Get(m_btnTurnRight).onClick = new Action<GameObject>(OnBtnTurnRightClicked);
		}

		private void OnBtnTurnLeftClicked(GameObject obj)
		{
			if (m_model.HeroSelectIndex <= 0)
			{
				return;
			}
			m_model.HeroSelectIndex--;
			// Both arrows keep HeroID in step with HeroSelectIndex.
			m_model.HeroID = m_model.AllHero[m_model.HeroSelectIndex].ID;
			SetCurrentFashion(m_model.AllHero[m_model.HeroSelectIndex].fashionData);
			// With three heroes at index 1, pressing left moves to 0, hides the left arrow and
			// shows the right one.
			m_btnTurnLeft.SetActive(m_model.HeroSelectIndex > 0);
			m_btnTurnRight.SetActive(m_model.HeroSelectIndex < m_model.AllHero.Count - 1);
		}

		private void OnBtnTurnRightClicked(GameObject obj)
		{
			// Mirrors the left arrow: no step past the last hero in AllHero.
			if (m_model.HeroSelectIndex >= m_model.AllHero.Count - 1)
			{
				return;
			}
			m_model.HeroSelectIndex++;
			m_model.HeroID = m_model.AllHero[m_model.HeroSelectIndex].ID;
			SetCurrentFashion(m_model.AllHero[m_model.HeroSelectIndex].fashionData);
			m_btnTurnLeft.SetActive(m_model.HeroSelectIndex > 0);
			m_btnTurnRight.SetActive(m_model.HeroSelectIndex < m_model.AllHero.Count - 1);
		}

		private void Update()
		{
			if (m_mouseIsDown)
			{
				float x = Input.mousePosition.x;
				float num = x - m_mouseDownX;
				if (m_role != null)
				{
					// The model turns 0.8 degrees per pixel, opposite to the pointer: from a start
					// y of 180, a 100-pixel drag to the right gives 180 - 80 = 100.
					m_nowRoleRotation.y = m_startRotationY - num * 0.8f;
					m_role.transform.eulerAngles = m_nowRoleRotation;
					_nowBottomRotation.y = _startBottomRotationY - num * 0.8f;
				}
			}
		}

		/// <summary>
		/// Hides every row, shows the empty panel when there are no attributes, then fills one row
		/// per entry in dictionary order. With is_value, [5, 20] gives "+5%    +20"; without it,
		/// only Value[1] is shown, as "+20%".
		/// </summary>
		public void SetAttributes(Dictionary<AttributeType, double[]> attributes)
		{
			for (int i = 0; i < m_listPropertys.Count; i++)
			{
				m_listPropertys[i].gameObject.SetActive(false);
			}
			int num = 0;
			m_objEmpty.SetActive(attributes.Count <= 0);
			using (Dictionary<AttributeType, double[]>.Enumerator enumerator = attributes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<AttributeType, double[]> current = enumerator.Current;
					AttributeTypeConfigObj data = StaticData.GetData<AttributeTypeConfigObj>((int)current.Key);
					string text = string.Empty;
					if (data.is_value)
					{
						if (current.Value[0] > 0.0)
						{
							text = "+" + current.Value[0] + "%    ";
						}
						if (current.Value[1] > 0.0)
						{
							text = text + "+" + current.Value[1];
						}
					}
					else
					{
						text = "+" + current.Value[1] + "%";
					}
					m_listPropertys[num].gameObject.SetActive(true);
					m_listPropertys[num].SetProperty(current.Key, text);
					num++;
				}
			}
		}

		/// <summary>
		/// Loads the model for a fashion and, when it arrives, updates the texts and badge and
		/// replaces the previous model. It returns at once if that fashion is already shown with a
		/// live model.
		/// </summary>
		private void RefreshHeroView(FashionData fashionData)
		{
			if (m_role != null && m_currentFashionData == fashionData)
			{
				return;
			}
			// The old model's voice is stopped and its pose_stop listener removed right away, but
			// the model itself is disposed only when the new one arrives.
			if (m_role != null)
			{
				SoundPlay.Instance.StopAvgVoice(AvgVoiceType.RoleVoice, false);
				SuperFunction.Instance.RemoveEventListener(m_role.gameObject, "pose_stop");
			}
			m_isPlayVictory = false;
			m_currentFashionData = fashionData;
			// Raycasting under the addRole key is off while the model loads and is switched back
			// on in the callback.
			SuperGraphicRaycast.SetIsOpen(false, "addRole");
			RoleFactory.Instance.GetUIRole(fashionData.Model, delegate(UIRole go)
			{
				m_textFashionName.text = fashionData.FashionName;
				HeroObj data = StaticData.GetData<HeroObj>(fashionData.HeroId);
				m_textHeroName.text = TextCsv.Load(data.name);
				m_textFashionDescribe.text = TextCsv.Load(fashionData.FashionDescribe);
				this.SetAttributes(fashionData.Attributes);
				// Any quality above Default shows the quality badge; Default hides it.
				if (fashionData.FashionQuality > FashionQuality.Default)
				{
					Image_dlc_zz.gameObject.SetActive(true);
					TextureUtil.SetImageWithPng(Image_dlc_zz, FashionCommonUse.GetFashionQualityIconName(fashionData.FashionQuality), GameUIPath.Equip, null);
				}
				else
				{
					Image_dlc_zz.gameObject.SetActive(false);
				}
				SuperGraphicRaycast.SetIsOpen(true, "addRole");
				if (m_role != null)
				{
					m_role.Dispose();
					m_role = null;
					UIRolePlayManager.Instance.Dispose();
				}
				m_role = go;
				// hero_developed_station holds nine floats for the hero: position, euler rotation
				// and scale, three each.
				float[] heroDevelopedStation = StaticData.GetData<HeroCameraObj>(fashionData.HeroId).hero_developed_station;
				Vector3 position = new Vector3(heroDevelopedStation[0], heroDevelopedStation[1], heroDevelopedStation[2]);
				Vector3 vector = new Vector3(heroDevelopedStation[3], heroDevelopedStation[4], heroDevelopedStation[5]);
				Vector3 localScale = new Vector3(heroDevelopedStation[6], heroDevelopedStation[7], heroDevelopedStation[8]);
				this.m_rotRole.Set(vector.x, vector.y, vector.z);
				// The configured y becomes the drag baseline, so a drag starts from the placed
				// angle.
				m_startRotationY = vector.y;
				this.m_nowRoleRotation = m_rotRole;
				m_role.transform.position = position;
				m_role.transform.eulerAngles = vector;
				m_role.transform.localScale = localScale;
				m_role.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
				m_role.heroObjConfigId = fashionData.HeroId;
				m_role.initMyselfEffect();
				// The mouse image is moved horizontally to the model's canvas position so drags
				// begin over the model; its y is kept.
				Vector2 vector2 = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.transform as RectTransform, position);
				RectTransform rectTransform = _mouseImage.transform as RectTransform;
				rectTransform.anchoredPosition = new Vector2(vector2.x, rectTransform.anchoredPosition.y);
				UIRolePlayManager.Instance.PlayRole(m_currentFashionData, m_role);
			}, true);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			m_model = (model as FashionModel);
			m_btnTurnLeft.SetActive(m_model.HeroSelectIndex > 0);
			m_btnTurnRight.SetActive(m_model.HeroSelectIndex < m_model.AllHero.Count - 1);
			// Added here and removed in Close.
			m_dressView.OnSelectItem += new Action<object>(OnChildItemClickedCallback);
			// The scene loads asynchronously; the hero and fashion list are first shown from
			// LoadSceneOk.
			this.initScene();
			EventBus.Instance.Add(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG, new Action<SimpleEvent>(this.OnCurrentFashionChange));
			EventBus.Instance.Add(FashionTypeConst.FASHION_EVENT_HERO_FASHION_COUNT_CHG, new Action<SimpleEvent>(this.OnFashionCountChange));
			EventBus.Instance.Add(FashionTypeConst.FASHION_NEED_OPEN_SHOW_VIEW, new Action<SimpleEvent>(this.OnFashionNeedShowViewCallback));
		}

		private void OnFashionNeedShowViewCallback(SimpleEvent obj)
		{
			// The first data item is a bool that shows or hides the background scene, the model
			// and this view together.
			bool flag = (bool)obj.data[0];
			this.m_heroBgScene.SetActive(flag);
			this.m_role.gameObject.SetActive(flag);
			base.gameObject.SetActive(flag);
		}

		public void SetCurrentFashion(FashionData fashionData)
		{
			this.RefreshHeroView(fashionData);
			// The list selects the hero's currently worn fashion, compared by reference; if none
			// matches, index 0 stays selected.
			List<FashionData> heroAllFashion = FashionTools.GetHeroAllFashion(fashionData.HeroId);
			int selectedIndex = 0;
			for (int i = 0; i < heroAllFashion.Count; i++)
			{
				if (heroAllFashion[i] == FashionManager.Instance.GetHeroCurrentFashion(fashionData.HeroId))
				{
					selectedIndex = i;
					break;
				}
			}
			this.m_dressView.SetData<FashionData>(heroAllFashion);
			this.m_dressView.SetIndex(selectedIndex);
		}

		private void OnCurrentFashionChange(SimpleEvent obj)
		{
			// Both fashion events reload the worn fashion of the selected hero, then dispatch
			// FASHION_ITEM_NEED_REFRESH.
			this.SetCurrentFashion(FashionManager.Instance.GetHeroCurrentFashion(this.m_model.AllHero[this.m_model.HeroSelectIndex].ID));
			EventBus.Instance.Dispatch(FashionTypeConst.FASHION_ITEM_NEED_REFRESH);
		}

		private void OnFashionCountChange(SimpleEvent obj)
		{
			this.SetCurrentFashion(FashionManager.Instance.GetHeroCurrentFashion(this.m_model.AllHero[this.m_model.HeroSelectIndex].ID));
			EventBus.Instance.Dispatch(FashionTypeConst.FASHION_ITEM_NEED_REFRESH);
		}

		public override void Close()
		{
			base.Close();
			EventBus.Instance.Remove(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG, new Action<SimpleEvent>(this.OnCurrentFashionChange));
			EventBus.Instance.Remove(FashionTypeConst.FASHION_EVENT_HERO_FASHION_COUNT_CHG, new Action<SimpleEvent>(this.OnFashionCountChange));
			EventBus.Instance.Remove(FashionTypeConst.FASHION_NEED_OPEN_SHOW_VIEW, new Action<SimpleEvent>(this.OnFashionNeedShowViewCallback));
			UIRolePlayManager.Instance.Dispose();
			// The background scene is handed back to the pool rather than destroyed.
			if (this.m_heroBgScene != null)
			{
				MainGamePool.Instance.RecicleRotateScene();
				this.m_heroBgScene = null;
			}
			if (m_role != null)
			{
				SoundPlay.Instance.StopAvgVoice(AvgVoiceType.RoleVoice, false);
				m_role.Dispose();
				m_role = null;
			}
			m_dressView.OnSelectItem -= new Action<object>(OnChildItemClickedCallback);
		}

		private void initScene()
		{
			MainGamePool.Instance.GetHeroRotateScene(RotateSceneType.Fashion, new System.Action<GameObject>(this.LoadSceneOk));
		}

		private void LoadSceneOk(GameObject go)
		{
			// A scene that arrives while fashionView.State is anything but 1 is destroyed instead
			// of attached.
			if (ModuleVoAssemble.fashionView.State != 1)
			{
				UnityEngine.Object.Destroy(go);
				return;
			}
			go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
			this.m_heroBgScene = go;
			this._startBottomRotationY = 0f;
			this._nowBottomRotation = new Vector3(270f, 0f, 0f);
			// The camera is placed before SetCurrentFashion, whose load callback projects the
			// model position through Camera.main.
			this.SetMainCamera();
			this.SetCurrentFashion(FashionManager.Instance.GetHeroCurrentFashion(this.m_model.HeroID));
		}

		private void SetMainCamera()
		{
			if (Camera.main != null)
			{
				Camera.main.transform.position = new Vector3(7.11f, 5.29f, -21.94f);
				Camera.main.transform.eulerAngles = new Vector3(8.0325f, 0f, 0f);
				CameraTool.SetCameraFieldOfView(Camera.main, 4f);
			}
		}

		/// <summary>
		/// A dress item click changes only the shown model and texts; the dress list is not
		/// rebuilt.
		/// </summary>
		private void OnChildItemClickedCallback(object obj)
		{
			FashionData fashionData = obj as FashionData;
			this.RefreshHeroView(fashionData);
		}

		private void onDownMouseImage(GameObject go)
		{
			this.m_mouseDownX = Input.mousePosition.x;
			if (this.m_role != null)
			{
				// Taking the model's current y lets a new drag continue from where the last one
				// left it.
				this.m_startRotationY = this.m_role.transform.eulerAngles.y;
			}
			this.m_mouseIsDown = true;
		}

		private void onClickMouseImage(GameObject go)
		{
		}

		private void onUpMouseImage(GameObject go)
		{
			this.m_mouseIsDown = false;
		}
	}
}
