/*
 * Drives a world map object and the main camera from single-finger touches. A held touch eases the
 * camera back to a default placement; horizontal moves then spin the map around its local Z axis
 * and pick a region, and release flies map and camera to that region. Update runs the down, move
 * and up handlers and then the hold timer, which share the _isDown, _isLongDown, _isDragScene and
 * _isHideUI flags. The release is deferred through a zero-delay call that a new touch can remove.
 * An "enterRegion" bus event can also request a flight, with an optional callback on landing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using game.CsvObj;

public class UIWorldMapModel : MonoBehaviour
{
    /// <summary>
    /// Half-width of the allowed map angle around _initZ: with 312 and 18, Z stays within 294 to
    /// 330.
    /// </summary>
    private float _sideBorder = 18f;
    /// <summary>
    /// Distance from either bound within which SpringMove eases the map back inward.
    /// </summary>
    private float _springBorder = 2f;
    /// <summary>
    /// Degrees per pixel of horizontal movement; a 100 px move turns the map 15 degrees.
    /// </summary>
    private float _dragSpeed = 0.15f;
    /// <summary>
    /// Scales Time.deltaTime into the lerp fraction in ExitRegion; at 60 fps this is about 0.25 per
    /// frame.
    /// </summary>
    private float _cameraDragSpeed = 15f;

    /// <summary>
    /// Seconds of spring tween per degree still to travel.
    /// </summary>
    private float _springSpeed = 0.03f;

    private GameObject _worldMap;

    private float _cameraDargTime = 0f;

    private Vector3 _downPos;

    private Vector3 _movePos;

    private bool _isDown = false;
    private bool _isDragScene = false;
    private bool _isLongDown = false;
    private bool _isHideUI = false;

    /// <summary>
    /// Region the deferred release flies to; set by SetView, by drag selection and by the
    /// enterRegion event.
    /// </summary>
    private int _curRegionId = 0;

    private Vector3 _curCameraPos = Vector3.zero;
    private Quaternion _curCameraRota = Quaternion.identity;
    private float _curFieldView = 0f;
    private Quaternion _curWorldRota = Quaternion.identity;

    /// <summary>
    /// Resting Z angle and centre of the drag range.
    /// </summary>
    private float _initZ = 312f;

    /// <summary>
    /// Default camera placement, loaded in Awake from camera row 30.
    /// </summary>
    private Vector3 _defaultCameraPos = Vector3.zero;
    private Quaternion _defaultCameraRota = Quaternion.identity;
    private float _defaultCameraFieldView = 0f;
    private Quaternion _defaultWorldRota = Quaternion.identity;

    /// <summary>
    /// Assigned only in SetView, which must run before ExitRegion reads it.
    /// </summary>
    private Camera _mainCamera;

    private float enterRegionTime = 0.4f;

    /// <summary>
    /// Reset to 0.5 at every new touch, so a long press needs half a second, about 30 frames at 60
    /// fps.
    /// </summary>
    private float _longDownTime = 0.5f;
    /// <summary>
    /// Id of the pending deferred enter from WaitTimeToEnterRegion.
    /// </summary>
    private int delayID;

    public UIWorldMapView View { get; set; }
    
	/// <summary>
	/// Loads the default camera and subscribes EnterRegion(SimpleEvent) to "enterRegion".
	/// </summary>
	void Awake ()
    {
        _isDown = false;
        _isDragScene = false;
        _isLongDown = false;
        GetDefaultCamera(30);
        EventBus.Instance.Add("enterRegion", EnterRegion);
    }
	
	void Start ()
    {

	}
	
	/// <summary>
	/// Touch handling runs before the hold countdown, so a touch that begins this frame is already
	/// counted down in the same frame.
	/// </summary>
	void Update ()
    {
        WorldMapController();
        CheckLongDown();
    }

    private void WorldMapController()
    {
        // Input is handled only while raycast input is open and a finger is down. With no finger
        // the flags keep their values, so ending a touch depends on OnPointUp seeing its Ended or
        // Canceled frame.
        if (SuperRaycast.Instance.IsOpen > 0 && Input.touchCount > 0)
        {
            // A touch over UI clears every flag, so a drag that slides onto UI ends without
            // scheduling a flight.
            if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(
                   Input.GetTouch(0).fingerId))
            {
                OnPointDown();
                OnPointMove();
                OnPointUp();
            }
            else
            {
                // UI
                _isDragScene = false;
                _isDown = false;
                _isLongDown = false;
                _isHideUI = false;
            }
        }
    }

    /// <summary>
    /// Rotates by value × _dragSpeed, clamped to 294 to 330. Example: at 325, a 50 px move adds 7.5
    /// to give 332.5, which is over 330, so the angle becomes 330.
    /// </summary>
    private void MoveMap(float value)
    {
        float drag = value * _dragSpeed;
        Vector3 oldTranslate = gameObject.transform.localEulerAngles;
        if(gameObject.transform.localEulerAngles.z + drag > _initZ + _sideBorder)
        {
            gameObject.transform.localEulerAngles = new Vector3(oldTranslate.x, oldTranslate.y,
                _initZ + _sideBorder);
        }
        else if(gameObject.transform.localEulerAngles.z + drag < _initZ - _sideBorder)
        {
            gameObject.transform.localEulerAngles = new Vector3(oldTranslate.x, oldTranslate.y,
                _initZ - _sideBorder);
        }
        else
        {
            gameObject.transform.localEulerAngles = new Vector3(oldTranslate.x, oldTranslate.y,
                gameObject.transform.localEulerAngles.z + drag);
        }
    }

    /// <summary>
    /// Example: at 329, 330 − 329 = 1 &lt; 2, so a tween runs to 328 over 1 × 0.03 = 0.03 s; below
    /// 296 it eases up to 296 the same way.
    /// </summary>
    private void SpringMove()
    {
        Vector3 pos = gameObject.transform.localEulerAngles;
        if((_initZ + _sideBorder) - pos.z < _springBorder)
        {
            SuperTween.Instance.To(pos.z, _initZ + _sideBorder - _springBorder,
                (pos.z - (_initZ + _sideBorder) + _springBorder) * _springSpeed,
                (float value) => {
                    gameObject.transform.localEulerAngles = new Vector3(pos.x, pos.y, value);
                },
            null);
        }
        else if(pos.z - (_initZ - _sideBorder) < _springBorder)
        {
            SuperTween.Instance.To(pos.z, _initZ - _sideBorder + _springBorder,
               ((_initZ - _sideBorder + _springBorder) - pos.z) * _springSpeed,
               (float value) => {
                   gameObject.transform.localEulerAngles = new Vector3(pos.x, pos.y, value);
               },
               null);
        }
    }

    /// <summary>
    /// Tweens the map's Z angle to value over 0.4 s, rereading x and y each step so only Z changes.
    /// </summary>
    public void MoveToRotation(float value)
    {
        // The tween gets no tag, so Dispose cannot cancel it; its steps after the model is
        // destroyed do nothing.
        SuperTween.Instance.To(gameObject.transform.localEulerAngles.z, value, enterRegionTime,
            (float z) =>
            {
                // UnityEngine.Object overloads ==, so a destroyed component compares equal to null
                // here.
                if (this == null)
                    return;
                gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x,
                    gameObject.transform.localEulerAngles.y, z);
            },
            null);
    }

    /// <summary>
    /// Snaps camera and map to the region's row without a tween: slots 0 to 2 give position, 3 to 5
    /// rotation and 9 field of view, in thousandths, so 12500 becomes 12.5.
    /// </summary>
    public void SetView(int regionId)
    {
        _curRegionId = regionId;
        CustomeRegionObj data = StaticData.GetData<CustomeRegionObj>(regionId);
        int[] camera = StaticData.GetData<CommonObj>(1).getCameraByIndex(data.region_camera);
        _mainCamera = Camera.main;
        _mainCamera.transform.localPosition = new Vector3((float)camera[0] / 1000, (float)camera[1] / 1000, (float)camera[2] / 1000);
        _mainCamera.transform.localRotation = Quaternion.Euler(new Vector3((float)camera[3] / 1000, (float)camera[4] / 1000, (float)camera[5] / 1000));
        CameraTool.SetCameraFieldOfView(_mainCamera, (float)camera[9] / 1000);
        transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, (float)data.region_longitude / 1000f));

        GetCameraPos(_curRegionId);
    }

    /// <summary>
    /// Eases camera position, rotation and field of view toward the defaults. Within 0.2 degrees of
    /// field of view it snaps all three, enables map dragging and dispatches showLine.
    /// </summary>
    private void ExitRegion(float value)
    {
        _mainCamera.transform.position = Vector3.Lerp(_mainCamera.transform.
           position, _defaultCameraPos, (Time.deltaTime) * _cameraDragSpeed);
        _mainCamera.transform.localRotation = Quaternion.Lerp(_mainCamera.transform.
            localRotation, _defaultCameraRota, (Time.deltaTime) * _cameraDragSpeed);
        CameraTool.SetCameraFieldOfView(_mainCamera, Mathf.
            Lerp(_mainCamera.fieldOfView, _defaultCameraFieldView, (Time.deltaTime) * _cameraDragSpeed)); ;          

        if (Mathf.Abs(_mainCamera.fieldOfView - _defaultCameraFieldView) <= 0.2f)
        {
            _mainCamera.transform.position = _defaultCameraPos;
            _mainCamera.transform.localRotation = _defaultCameraRota;
            CameraTool.SetCameraFieldOfView(_mainCamera, _defaultCameraFieldView);
            _isDragScene = true;
            EventBus.Instance.Dispatch("showLine");
        }
    }

    /// <summary>
    /// Starts tracking only on the Began phase of the first touch while no touch is already
    /// tracked.
    /// </summary>
    private void OnPointDown()
    {
        if (!_isDown)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        _downPos = Input.GetTouch(0).position;
                        _longDownTime = 0.5f;
                        _isDown = true;
                        // _isLongDown is cleared only by the deferred enter, so if it is still
                        // set, a long-press release has a pending call; removing delayID drops it.
                        if (_isLongDown)
                        {
                            SuperTween.Instance.Remove(delayID);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Acts only on Moved frames, so a still finger neither drags nor eases the camera. Once the
    /// camera is home, both branches can run in one frame; ExitRegion then just re-snaps, and
    /// _downPos ends the frame at the mouse position.
    /// </summary>
    private void OnPointMove()
    {
        if (_isDown)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Moved:
                        _movePos = Input.GetTouch(0).position;
                        if (_isDown)
                        {
                            // _downPos advances after each move, so each frame rotates by that
                            // frame's delta only.
                            if (_movePos.x - _downPos.x != 0 && _isDragScene)
                            {
                                MoveMap(_movePos.x - _downPos.x);
                                _downPos = _movePos;
                                // Selects the region from the map's new angle; the release flies
                                // there.
                                _curRegionId = View.SelectOneRegion(this.transform.localEulerAngles.z);
                            }
                            if (_isLongDown)
                            {
                                ExitRegion(Mathf.Abs(_movePos.x - _downPos.x));
                                // hideWorldUI is sent once per touch; _isHideUI clears when the
                                // touch ends or is lost.
                                if (!_isHideUI)
                                {
                                    _isHideUI = true;
                                    EventBus.Instance.Dispatch("hideWorldUI");
                                }
                                _downPos = Input.mousePosition;
                            }
                        }                        
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Both Ended and Canceled end tracking and schedule the enter; _isLongDown stays set until
    /// that deferred call runs.
    /// </summary>
    private void OnPointUp()
    {
        if (_isDown)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:
                        WaitTimeToEnterRegion();
                        _isDown = false;
                        _isDragScene = false;
                        _isHideUI = false;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The zero-delay call reads _curRegionId when it fires, not when it is scheduled.
    /// </summary>
    private void WaitTimeToEnterRegion()
    {
        delayID = SuperTween.Instance.DelayCall(0f, () =>
        {
            EnterRegion(_curRegionId);
            _isLongDown = false;
        });
    }

    /// <summary>
    /// Closes raycast input and hides the line, then rotates the map to longitude / 1000 and moves
    /// the camera to the region's row over 0.4 s. On finish it reopens input and sends showWorldUI
    /// without data.
    /// </summary>
    private void EnterRegion(int regionId)
    {
        SuperRaycast.SetIsOpen(false, "UIWorldMapModel->EnterRegion");
        EventBus.Instance.Dispatch("hideLine");
        CustomeRegionObj data = StaticData.GetData<CustomeRegionObj>(regionId);
        MoveToRotation((float)data.region_longitude / 1000);
        CameraTool.CameraMoveRotation(Camera.main, enterRegionTime, data.region_camera,
            () => {
                SuperRaycast.SetIsOpen(true, "UIWorldMapModel->EnterRegion");
                EventBus.Instance.Dispatch("showWorldUI");
            });
    }

    /// <summary>
    /// Handler for "enterRegion". se.data needs element 0 convertible to int and element 1 present;
    /// a non-Action element 1 becomes null. On landing, showWorldUI is sent before the callback
    /// runs.
    /// </summary>
    private void EnterRegion(SimpleEvent se)
    {
        int regionId = Convert.ToInt32(se.data[0]);
        Action callback = se.data[1] as Action;
        SuperDebug.Log("regionId:" + regionId + "  _curRegionId:" + _curRegionId);
        // _curRegionId is updated here, so asking for the same region twice does not repeat the
        // flight.
        if (regionId != _curRegionId)
        {
            _curRegionId = regionId;
            SuperRaycast.SetIsOpen(false, "UIWorldMapModel->EnterRegion");
            CustomeRegionObj data = StaticData.GetData<CustomeRegionObj>(regionId);
            MoveToRotation((float)data.region_longitude / 1000);
            CameraTool.CameraMoveRotation(Camera.main, enterRegionTime, data.region_camera,
                () => {
                    SuperRaycast.SetIsOpen(true, "UIWorldMapModel->EnterRegion");
                    EventBus.Instance.Dispatch("showWorldUI");
                    if (null != callback)
                        callback();

                });
        }
        else
        {
            if (null != callback)
                callback();
        }
    }

    /// <summary>
    /// Rotates the map back to _initZ and moves the camera to row 30, the default row.
    /// </summary>
    private void BackToTop()
    {
        MoveToRotation(_initZ);
        CameraTool.CameraMoveRotation(Camera.main, enterRegionTime, 30);
    }

    /// <summary>
    /// Caches the region's placement in the _cur fields using the same row slots as SetView.
    /// </summary>
    private void GetCameraPos(int regionId)
    {
        CustomeRegionObj data = StaticData.GetData<CustomeRegionObj>(regionId);
        int[] camera = StaticData.GetData<CommonObj>(1).getCameraByIndex(data.region_camera);
        _curCameraPos = new Vector3((float)camera[0] / 1000, (float)camera[1] / 1000, (float)camera[2] / 1000);
        _curCameraRota = Quaternion.Euler(new Vector3((float)camera[3] / 1000, (float)camera[4] / 1000, (float)camera[5] / 1000));
        _curFieldView = (float)camera[9] / 1000;
        _curWorldRota = Quaternion.Euler(new Vector3(0f, 180f, (float)data.region_longitude));
    }

    /// <summary>
    /// Reads the default camera row and stores the default world rotation at _initZ.
    /// </summary>
    private void GetDefaultCamera(int cameraId)
    {
        int[] camera = StaticData.GetData<CommonObj>(1).getCameraByIndex(cameraId);
        _defaultCameraPos = new Vector3((float)camera[0] / 1000, (float)camera[1] / 1000, (float)camera[2] / 1000);
        _defaultCameraRota = Quaternion.Euler(new Vector3((float)camera[3] / 1000, (float)camera[4] / 1000, (float)camera[5] / 1000));
        _defaultCameraFieldView = (float)camera[9] / 1000;
        _defaultWorldRota = Quaternion.Euler(new Vector3(0f, 180f, _initZ));
    }

    /// <summary>
    /// Counts the hold down while tracking; at zero the touch becomes a long press.
    /// </summary>
    private void CheckLongDown()
    {
        if (_isDown)
        {
            if (!_isLongDown)
            {
                _longDownTime -= Time.deltaTime;
                if(_longDownTime <= 0f)
                {
                    _isLongDown = true;
                }
            }
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame; rotation tweens still running rely on the null
    /// check in MoveToRotation.
    /// </summary>
    public void Dispose()
    {
        Destroy(gameObject);
    }
}
