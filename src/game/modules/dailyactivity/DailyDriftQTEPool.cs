/*
 * Keeps three pools of reusable QTE objects (buttons, birth animations and evaluations), each
 * parented under its own container created in Awake. Open loads the three prefabs as templates
 * and, once all three have arrived, fills each pool with clones. The Get properties hand out a
 * pooled or fresh clone and subscribe to its ResetEvent, and the matching reset callback reparents
 * the object and returns it to its list. Close destroys the templates and everything currently
 * pooled.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.ui.events;
using jalvonia.game.common;
using System.Collections.Generic;

namespace game.modules.DailyActivity
{
	public class DailyDriftQTEPool : MonoBehaviour
	{
		// 对象池大小
		const int INT_POOL_COUNT = 4;

        enum PoolType
        {
            Button = 0,
            Anim = 1,
            Evaluation = 2,
        }

		GameObject				m_objButtonTrans;

		GameObject				m_objAnimTrans;

        GameObject              m_objEvaluationTrans;
		// qte button 模块
		DailyDriftQTEView		m_qteButtonModel;

		DailyDriftQTEAnim		m_qteAnimModel;

        DailyDriftEvaluation    m_qteEvaluationModel;

		List<QTEBase> QTEButtonPool = new List<QTEBase>();

		List<QTEBase> QTEAnimPool = new List<QTEBase>();

        List<QTEBase> QTEEvaluationPool = new List<QTEBase>();

        public DailyDriftQTEView GetQTEButton
        {
            get{
                var result = PoolGet(PoolType.Button) as DailyDriftQTEView;
				// The handler subscribes on every checkout and removes itself when it runs, so one
				// NeedReset returns the button once and a second NeedReset finds no handler and
				// adds nothing.
				result.ResetEvent += ButtonResetCallback;
				return result;
			}
		}
		
		void ButtonResetCallback(DailyDriftQTEView obj){
			obj.ResetEvent -= ButtonResetCallback;	
			// Button clones use scale 0.8 everywhere they are placed, so a returned button matches
			// a freshly created one.
			this.ObjInit(obj, m_objButtonTrans.transform, Vector3.zero, Vector3.one * 0.8f);
			QTEButtonPool.Add(obj);
		}

		public DailyDriftQTEAnim GetQTEAnim
        {
            get{
				var result = PoolGet(PoolType.Anim) as DailyDriftQTEAnim;
				result.ResetEvent += AnimResetCallback;
				return result;
			}
		}

		void AnimResetCallback(DailyDriftQTEAnim obj){
			obj.ResetEvent -= AnimResetCallback;	
			this.ObjInit(obj, m_objAnimTrans.transform, Vector3.zero, Vector3.one);
			QTEAnimPool.Add(obj);
		}

        public DailyDriftEvaluation GetEvaluation
        {
            get {
                var result = PoolGet(PoolType.Evaluation) as DailyDriftEvaluation;
                result.ResetEvent += EvaluationResetCallback;
                return result;
            }
        }

        void EvaluationResetCallback(DailyDriftEvaluation obj)
        {
            obj.ResetEvent -= EvaluationResetCallback;
            this.ObjInit(obj, m_objEvaluationTrans.transform, Vector3.zero, Vector3.one);
            QTEEvaluationPool.Add(obj);
        }

		public void Open()
        {
			// Countdown of outstanding template loads: each load callback decrements it, and only
			// the one that brings it to 0 fills the pools. PoolCreate needs all three templates,
			// whichever order they arrive in.
			int refrence = 3;

			Action callback = () =>
            {
				refrence--;
				
				if(refrence != 0)
					return;

				
				for (int i = 0; i < INT_POOL_COUNT; i++)
                {
					QTEButtonPool.Add(this.ObjInit(PoolCreate(PoolType.Button), m_objButtonTrans.transform, Vector3.zero, Vector3.one * 0.8f));
					QTEAnimPool.Add(this.ObjInit(PoolCreate(PoolType.Anim), m_objAnimTrans.transform, Vector3.zero, Vector3.one));
                    QTEEvaluationPool.Add(this.ObjInit(PoolCreate(PoolType.Evaluation), m_objEvaluationTrans.transform, Vector3.zero, Vector3.one));
                }
			};

			// Each template is kept inactive under its container and is only cloned; it is never
			// handed out itself.
			GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_qte_buttonNew.prefab", (GameObject obj) =>
            {
				m_qteButtonModel = obj.GetComponent<DailyDriftQTEView>();
				this.ObjInit(m_qteButtonModel, m_objButtonTrans.transform, Vector3.zero, Vector3.one * 0.8f);
				m_qteButtonModel.gameObject.SetActive(false);
				callback.Invoke();
			}, true, true);
		
			GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_qte_born.prefab", (GameObject obj) =>
            {
				m_qteAnimModel = obj.GetComponent<DailyDriftQTEAnim>();
				this.ObjInit(m_qteAnimModel, m_objAnimTrans.transform, Vector3.zero, Vector3.one);
				m_qteAnimModel.gameObject.SetActive(false);
				callback.Invoke();
			}, true, true);

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_qte_evaluation.prefab", (GameObject obj) =>
            {
                m_qteEvaluationModel = obj.GetComponent<DailyDriftEvaluation>();
                this.ObjInit(m_qteEvaluationModel, m_objEvaluationTrans.transform, Vector3.zero, Vector3.one);
                m_qteEvaluationModel.gameObject.SetActive(false);
                callback.Invoke();
            }, true, true);

		}

		public void Close()
        {
			// Only objects sitting in the lists are destroyed here; clones handed out and not yet
			// reset are not in any list.
			Destroy(m_qteButtonModel.gameObject);
			Destroy(m_qteAnimModel.gameObject);
            Destroy(m_qteEvaluationModel.gameObject);
			PoolDestroy(QTEButtonPool);
			PoolDestroy(QTEAnimPool);
            PoolDestroy(QTEEvaluationPool);
        }
		
		void Awake()
        {
			this.InitAllChildren();
			
			// Containers are created at the scene root by new GameObject and then moved under this
			// pool with zero position and unit scale.
			m_objAnimTrans = new GameObject("qte_anim_pool");
			this.ObjInit(m_objAnimTrans.transform, transform, Vector3.zero, Vector3.one);
			
			m_objButtonTrans = new GameObject("qte_button_pool");
			this.ObjInit(m_objButtonTrans.transform, transform, Vector3.zero, Vector3.one);

            m_objEvaluationTrans = new GameObject("qte_evaluation_pool");
            this.ObjInit(m_objEvaluationTrans.transform, transform, Vector3.zero, Vector3.one);
        }

        void PoolDestroy<T>(List<T> list)where T:Component
        {
			for (int i = 0; i < list.Count; i++)
            {
				T t = list[i];
				Destroy(t.gameObject);
			}
			list.Clear();
		}

		/// <summary>
		/// SetParent keeps the world transform, then the local position and scale are overwritten;
		/// rotation is left as SetParent computes it.
		/// </summary>
		T ObjInit<T>(T obj, Transform parent, Vector3 localPosition, Vector3 localScale) where T:Component
        {
			obj.transform.SetParent(parent);
			obj.transform.localPosition = localPosition;
			obj.transform.localScale = localScale;
			return obj;
		}
		
		QTEBase PoolGet(PoolType type)
        {
			QTEBase result = null;
			List<QTEBase> list = new List<QTEBase>();
			switch (type)
            {
				case PoolType.Button:
					list = QTEButtonPool;
					break;
				case PoolType.Anim:
					list = QTEAnimPool;
					break;
                case PoolType.Evaluation:
                    list = QTEEvaluationPool;
                    break;
            }

			// Takes the first pooled entry; an empty list falls through to PoolCreate, which needs
			// the templates from Open to be loaded.
			if(list.Count > 0)
            {
				result = list[0];
				list.RemoveAt(0);
			}
            else
            {
				result = PoolCreate(type);
			}
			
			return result;
		}

		QTEBase PoolCreate(PoolType type)
        {
			QTEBase result = null;

			switch (type)
            {
				case PoolType.Button:
					// Activating the template before Instantiate makes the clone active, so Unity
					// runs the clone's Awake at once, which initialises its children and hides it.
					// The template is switched off again straight after.
					m_qteButtonModel.gameObject.SetActive(true);
                    result = GameObject.Instantiate(m_qteButtonModel);
					this.ObjInit(result, m_objButtonTrans.transform, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f));
					m_qteButtonModel.gameObject.SetActive(false);
					break;
				case PoolType.Anim:
					m_qteAnimModel.gameObject.SetActive(true);
                    result = GameObject.Instantiate(m_qteAnimModel);
					this.ObjInit(result, m_objAnimTrans.transform, Vector3.zero, Vector3.one);
					m_qteAnimModel.gameObject.SetActive(false);
					break;
                case PoolType.Evaluation:
                    m_qteEvaluationModel.gameObject.SetActive(true);
                    result = GameObject.Instantiate(m_qteEvaluationModel);
                    this.ObjInit(result, m_objEvaluationTrans.transform, Vector3.zero, Vector3.one);
                    m_qteEvaluationModel.gameObject.SetActive(false);
                    break;
            }

			return result;
		}
	}
}
