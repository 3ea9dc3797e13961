/*
 * Shows a pooled tap effect at each new screen touch. Init fills seven inactive copies of the
 * effect prefab under the top effect layer. Update places the next copy at the canvas-local tap
 * point and hides it again 0.6 seconds later through a SuperTween delayed call. A tap within 50
 * units of the previous one reuses the same copy instead of advancing. HideTouchEffect and
 * ShowTouchEffect gate Update through a shared flag, and Init must run before HideTouchEffect or
 * any tap, since both index the pool.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace Assets.Scripts.game.modules.TopEffect
{
    public class TouchEffectScript : MonoBehaviour
    {
        /// <summary>
        /// Pool size; _curIndex cycles through 0 to 6 by modulo.
        /// </summary>
        private readonly int effectNum = 7;
        private int _curIndex;
        private bool _canShowTouchEffect = true;

        private GameObject[] effectObj;
        /// <summary>
        /// One SuperTween handle per slot, so a reused slot's pending hide can be removed before a
        /// new one is scheduled.
        /// </summary>
        private int[] tweenIndexs;

        private Transform root;

        private Vector3 prevClickPos;
        /// <summary>
        /// Squared distance threshold of 2500, compared with SqrMagnitude so no square root is
        /// needed.
        /// </summary>
        private float radiusSQR = 50* 50;//最小间距

        void Awake()
        {
            // Init parents the pool under root, so this must have run first; AddComponent on an
            // active object runs Awake before returning.
            root = DOALayerManager.Instance.TopEffectLayer.transform;
        }

        public void Init()
        {
            effectObj = new GameObject[effectNum];
            tweenIndexs = new int[effectNum];

            for (int i = 0; i < effectNum; i++)
            {

				var effObj = GameObjectFactory.Instance.GetGameObject(TouchEffectController.Instance.EffectPrefabPath,null,true,true);
                effectObj[i] = effObj;
                effObj.transform.SetParent(root);
                effObj.transform.localPosition = Vector3.zero;
                effObj.transform.localScale = Vector3.one;
                effObj.SetActive(false);
            }
        }

        public void HideTouchEffect()
        {
            this._canShowTouchEffect = false;
            for (int i = 0; i < effectObj.Length; i++)
            {
                effectObj[i].SetActive(false);
            }
        }

        public void ShowTouchEffect()
        {
            this._canShowTouchEffect = true;
        }

        void Update()
        {

            if (!_canShowTouchEffect)
                return;

            //检测到按下屏幕
            if (Input.touchCount > 0)
            {
                Touch myTouch = Input.GetTouch(0);
                if (myTouch.phase == TouchPhase.Began)
                {
                    var touchPos = (Vector3) Input.GetTouch(0).position;
                    if (DOALayerManager.Instance.CanvasUi1 != null)//没有实体化的时候不出发特效
                    {
                        var clickEffectPos = ClickScreen(touchPos);
                        // Example: previous tap at (0,0) and new tap at (30,40) give a squared
                        // distance of 2500, which is not greater than 2500, so the current slot is
                        // switched off and reused, restarting its effect at the new point.
                        if (Vector3.SqrMagnitude(prevClickPos - clickEffectPos) > radiusSQR)
                        {
                            _curIndex++;
                        }
                        else
                        {
                            effectObj[_curIndex].SetActive(false);
                        }
                        prevClickPos = clickEffectPos;
                        // Wraps after the increment, so 6 becomes 7 and then 0.
                        _curIndex %= effectNum;
                        effectObj[_curIndex].transform.localPosition = clickEffectPos;
                        effectObj[_curIndex].SetActive(true);
                        // Copied so the delayed call hides the slot used now, not whatever
                        // _curIndex holds 0.6 seconds later.
                        var curId = _curIndex;
                        SuperTween.Instance.Remove(tweenIndexs[_curIndex]);
                        tweenIndexs[_curIndex] = SuperTween.Instance.DelayCall(.6f, () =>
                        {
                            effectObj[curId].SetActive(false);
                        });
                    }
                }
            }
        }

        private Vector3 ClickScreen(Vector3 inputPos)
        {

            //获取画布的RectTransform组件
            RectTransform rectTransform =
                DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
            //这个方法是将屏幕点击的位置对应到设备点击的位置
            //上的第一个参数是一个Camera类型值，直接写调用的时候需要的摄像机就行
            Vector3 localPos = PublicTools.MousePositionToCanvasPosition(Camera.main, rectTransform, inputPos);
            return localPos;
        }
    }
}
