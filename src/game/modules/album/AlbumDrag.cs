/*
 * Detects a horizontal swipe with the primary mouse button anywhere on screen and turns it into an
 * album page event on the event bus. Each frame Update runs OnDrag before TimeCount. A press
 * records the start x and arms a one-second timer, and TimeCount counts it down while the press is
 * active. A release only counts if the timer has not expired.
 */
using DG.Tweening;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using UnityEngine;
using game.modules.album;

namespace game.modules.album
{
    public class AlbumDrag : MonoBehaviour
    {
        private float _dragTime = 1f;
        private float _curTime;
        private float _needLength = 200f;
        private bool isDown = false;
        private bool isTimeOut = false;
        private float _downX;
        private float _upX;
        private void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            OnDrag();
            TimeCount();
        }

        private void OnDrag()
        { 
            // Input is ignored entirely while the global raycast switch is off, so a press made
            // during that time is never recorded.
            if (SuperGraphicRaycastScript.Instance.isOpen == 0)
                return;
            if (Input.GetMouseButtonDown(0))
            {
                isDown = true; 
                isTimeOut = false;
                _curTime = _dragTime;
                _downX = Input.mousePosition.x;
            } 
            if (!isTimeOut)
            { 
                if (isDown && Input.GetMouseButtonUp(0))
                {    
                    _upX = Input.mousePosition.x;
                    float res = _upX - _downX;
                    float absres = Mathf.Abs(res);
                    // A press at x 100 and a release at x 350 give res 250. That passes the 200
                    // pixel threshold and, being positive, dispatches AlbumLeftDrag. A 150 pixel
                    // move dispatches nothing.
                    if (absres >= _needLength)
                    {
                        if (res > 0)
                        {
                            EventBus.Instance.Dispatch(AlbumData.AlbumLeftDrag);
                        }
                        else
                        {
                            EventBus.Instance.Dispatch(AlbumData.AlbumRightDrag);
                        }
                    }
                    isDown = false;
                }
            }

        }

        private void TimeCount()
        {
            if (isDown)
            {
                if (_curTime <= 0)
                {
                    isTimeOut = true;
                }
                else
                {
                    _curTime -= Time.deltaTime;
                }
            }
        }
    }
}
