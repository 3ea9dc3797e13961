/*
 * Turns single-finger touches into control of a world map object, which this component sits on and
 * spins around its local Z axis, and of the main camera. Update runs the down, move and up
 * handlers in that order and then the hold timer. These share the _isDown, _isLongDown,
 * _isDragScene and _isHideUI flags, which step a touch from pressed, to held, to camera eased back
 * to its default placement, to dragging the map. Releasing the finger flies the map and camera to
 * the region last picked. Camera placements come from integer rows in static data, read as
 * thousandths.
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

public class UIWorldMapController :MonoBehaviour
{
    /// <summary>
    /// Half-width of the allowed map angle in degrees around _initZ: with 312 and 16.5 the Z angle
    /// stays within 295.5 to 328.5.
    /// </summary>
    private float _sideBorder = 16.5f;
    /// <summary>
    /// Distance from either bound within which SpringMove eases the map back inward.
    /// </summary>
    private float _springBorder = 2f;
    /// <summary>
    /// Degrees of map rotation per pixel of horizontal finger movement; a 100 px move turns the map
    /// 5 degrees.
    /// </summary>
    private float _dragSpeed = 0.05f;
    /// <summary>
    /// Scales Time.deltaTime into the per-frame lerp fraction in ExitRegion; at 60 fps this is
    /// about 0.25, so roughly a quarter of the remaining gap closes each frame.
    /// </summary>
    private float _cameraDragSpeed = 15f;

    /// <summary>
    /// Seconds of spring tween per degree of distance; easing from 328.5 to 326.5 takes 2 × 0.03 =
    /// 0.06 s.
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
    /// Region the map flies to on release; set by SetView, by drag selection through
    /// View.SelectOneRegion, and by the enterRegion event.
    /// </summary>
    private int _curRegionId = 0;

    /// <summary>
    /// Filled by GetCameraPos from the current region's camera row.
    /// </summary>
    private Vector3 _curCameraPos = Vector3.zero;
    private Quaternion _curCameraRota = Quaternion.identity;
    private float _curFieldView = 0f;
    private Quaternion _curWorldRota = Quaternion.identity;

    /// <summary>
    /// Resting Z angle of the map and the centre of the drag range; BackToTop and the default world
    /// rotation both use it.
    /// </summary>
    private float _initZ = 312f;

    /// <summary>
    /// Default camera placement, loaded once in Awake from camera row 30; ExitRegion eases toward
    /// it.
    /// </summary>
    private Vector3 _defaultCameraPos = Vector3.zero;
    private Quaternion _defaultCameraRota = Quaternion.identity;
    private float _defaultCameraFieldView = 0f;
    private Quaternion _defaultWorldRota = Quaternion.identity;

    /// <summary>
    /// Assigned only in SetView, so SetView must run before a held touch reaches ExitRegion, which
    /// reads this field.
    /// </summary>
    private Camera _mainCamera;

    private float enterRegionTime = 0.4f;

    /// <summary>
    /// Hold countdown; OnPointDown sets it to 0.1 at every new touch, so this starting value is
    /// overwritten before it is used.
    /// </summary>
    private float _longDownTime = 0.5f;
    /// <summary>
    /// Id returned by the DelayCall in WaitTimeToEnterRegion; OnPointDown removes it when a touch
    /// begins while _isLongDown is still set.
    /// </summary>
    private int delayID;

    /// <summary>
    /// Passed to SetTag for every MoveToRotation tween and to RemoveWithTag in Dispose.
    /// </summary>
    private string _moveToRotationTag;

    /// <summary>
    /// Assigned from outside; OnPointMove calls SelectOneRegion on it and the enterRegion handler
    /// writes its CurRegionId.
    /// </summary>
    public UIWorldMapView View { get; set; }
    
	/// <summary>
	/// Loads the default camera before any touch can need it and subscribes
	/// EnterRegion(SimpleEvent) to the "enterRegion" bus event.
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
	/// Touch handling runs first, so a touch that begins this frame already has its hold countdown
	/// decremented in the same frame.
	/// </summary>
	void Update ()
    {
        WorldMapController();
        CheckLongDown();
    }

    private void WorldMapController()
    {
        // Input is handled only while SuperRaycast reports it open; EnterRegion closes it for the
        // flight, so touches during a flight are ignored and the flags keep their values until it
        // reopens.
        if (SuperRaycast.Instance.IsOpen > 0)
        {
            if (Input.touchCount > 0)
            {
                // A touch over a UI element clears every flag, so a drag that slides onto UI ends
                // without any flight, because OnPointUp never sees its release.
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
            else
            {
                // With no finger down the flags clear too; this also ends a Canceled touch, which
                // OnPointUp does not handle.
                _isDragScene = false;
                _isDown = false;
                _isLongDown = false;
                _isHideUI = false;
            }
        }
    }

    /// <summary>
    /// Rotates the map by value × _dragSpeed, clamped to _initZ ± _sideBorder. Example: at 326, a
    /// 100 px move asks for 331, which exceeds 328.5, so the angle is set to 328.5 instead.
    /// </summary>
    private void MoveMap(float value)
    {
        float drag = value * _dragSpeed;
        Vector3 oldTranslate = gameObject.transform.localEulerAngles;
        if (gameObject.transform.localEulerAngles.z + drag > _initZ + _sideBorder)
        {
            gameObject.transform.localEulerAngles = new Vector3(oldTranslate.x, oldTranslate.y,
                _initZ + _sideBorder);
        }
        else if (gameObject.transform.localEulerAngles.z + drag < _initZ - _sideBorder)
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
    /// Eases the map inward when it sits within _springBorder of a bound. Example: at 327.5 the
    /// upper test passes (328.5 − 327.5 = 1 &lt; 2), and a tween runs from 327.5 to 326.5 over
    /// (327.5 − 326.5) × 0.03 = 0.03 s. The tween keeps the x and y captured at the start.
    /// </summary>
    private void SpringMove()
    {
        Vector3 pos = gameObject.transform.localEulerAngles;
        if ((_initZ + _sideBorder) - pos.z < _springBorder)
        {
            SuperTween.Instance.To(pos.z, _initZ + _sideBorder - _springBorder,
                (pos.z - (_initZ + _sideBorder) + _springBorder) * _springSpeed,
                (float value) => {
                    gameObject.transform.localEulerAngles = new Vector3(pos.x, pos.y, value);
                },
                null);
        }
        else if (pos.z - (_initZ - _sideBorder) < _springBorder)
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
    /// Tweens the map's Z angle from its current value to value over enterRegionTime (0.4 s); each
    /// step rereads x and y so only Z changes.
    /// </summary>
    public void MoveToRotation(float value)
    {
        int ID = SuperTween.Instance.To(gameObject.transform.localEulerAngles.z, value, enterRegionTime,
            (float z) =>
            {
                gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x,
                    gameObject.transform.localEulerAngles.y, z);
            },
            null);
        SuperTween.Instance.SetTag(ID, _moveToRotationTag);
    }

    /// <summary>
    /// Snaps the camera and map to a region's stored placement with no tween. The camera row holds
    /// position in slots 0 to 2, Euler rotation in 3 to 5 and field of view in slot 9, all in
    /// thousandths, so 12500 becomes 12.5. The map is set to 180 degrees on Y and to longitude /
    /// 1000 on Z.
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
    /// Moves position, rotation and field of view a deltaTime-scaled fraction toward the defaults
    /// on each call. Once field of view is within 0.2 degrees of the default, it snaps all three
    /// and sets _isDragScene, which switches OnPointMove to map dragging, and then dispatches
    /// showLine.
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
            CameraTool.SetCameraFieldOfView(Camera.main, _defaultCameraFieldView);
            _isDragScene = true;
            EventBus.Instance.Dispatch("showLine");
        }
    }

    /// <summary>
    /// Acts only on the Began phase of the first touch, and only while no touch is being tracked.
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
                        // With 0.1 s, holding for about six frames at 60 fps makes a long press.
                        _longDownTime = 0.1f;
                        _isDown = true;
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
    /// There are two modes. Before the camera is home (_isDragScene false), every frame of a long
    /// press eases the camera back whatever the touch phase, so it keeps moving while the finger is
    /// still. Once home, only Moved frames rotate the map.
    /// </summary>
    private void OnPointMove()
    {
        if (_isDown)
        {
            if (_isDragScene)
            {
                if (Input.touchCount > 0)
                {
                    Touch touch = Input.GetTouch(0);
                    switch (touch.phase)
                    {
                        case TouchPhase.Moved:
                            _movePos = Input.GetTouch(0).position;
                            // _downPos advances after each move, so the next frame uses only the
                            // new delta and not the total since touch down.
                            if (_movePos.x - _downPos.x != 0)
                            {
                                MoveMap(_movePos.x - _downPos.x);
                                _downPos = _movePos;
                                // Picks the region from the map's new angle, so the release flies
                                // to whichever region is selected at that moment.
                                _curRegionId = View.SelectOneRegion(this.transform.localEulerAngles.z);
                            }
                            break;
                    }
                }
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    _movePos = Input.GetTouch(0).position;
                    if (_isLongDown)
                    {
                        ExitRegion(Mathf.Abs(_movePos.x - _downPos.x));
                        // hideWorldUI is sent once per touch; _isHideUI clears on release or when
                        // the touch is lost.
                        if (!_isHideUI)
                        {
                            _isHideUI = true;
                            EventBus.Instance.Dispatch("hideWorldUI");
                        }
                        _downPos = Input.mousePosition;
                    }
                }
               
            }
        }
    }

    /// <summary>
    /// Only Ended starts the flight. A Canceled touch stays tracked until a frame with no touches
    /// clears the flags in WorldMapController.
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
                    case TouchPhase.Ended:
                        // This also runs after a tap with no drag; _curRegionId is then unchanged,
                        // and the camera flies back to that region's placement.
                        EnterRegion(_curRegionId);
                        _isLongDown = false;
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
    /// Defers EnterRegion through a zero-delay call and keeps its id so that OnPointDown can remove
    /// it; _curRegionId is read when the call fires.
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
    /// the camera to the region's row together over 0.4 s. On finish it reopens input and sends
    /// showWorldUI with the region id as data[0].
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
                SimpleEvent se = new SimpleEvent("showWorldUI");
                se.data = new object[] { regionId };
                EventBus.Instance.Dispatch(se);
            });
    }

    /// <summary>
    /// Handler for "enterRegion". se.data needs element 0 convertible to int and element 1 present;
    /// a non-Action element 1 becomes null. For the current region only the callback runs, at once,
    /// with no movement.
    /// </summary>
    private void EnterRegion(SimpleEvent se)
    {
        int regionId = Convert.ToInt32(se.data[0]);
        Action callback = se.data[1] as Action;
        SuperDebug.Log("regionId:" + regionId + "  _curRegionId:" + _curRegionId);
        if (regionId != _curRegionId)
        {            
            _curRegionId = regionId;
            View.CurRegionId = regionId;
            SuperRaycast.SetIsOpen(false, "UIWorldMapModel->EnterRegion");
            CustomeRegionObj data = StaticData.GetData<CustomeRegionObj>(regionId);
            MoveToRotation((float)data.region_longitude / 1000);
            CameraTool.CameraMoveRotation(Camera.main, enterRegionTime, data.region_camera,
                () => {
                    SuperRaycast.SetIsOpen(true, "UIWorldMapModel->EnterRegion");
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
    /// Rotates the map back to _initZ and moves the camera to row 30, the same row Awake loads as
    /// the default.
    /// </summary>
    private void BackToTop()
    {
        MoveToRotation(_initZ);
        CameraTool.CameraMoveRotation(Camera.main, enterRegionTime, 30);
    }

    /// <summary>
    /// Caches the region's placement in the _cur fields, using the same row slots as SetView.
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
    /// Reads the default camera row with the same slot layout as SetView and stores the default
    /// world rotation at _initZ.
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
    /// Counts _longDownTime down while a touch is held; at zero the touch becomes a long press,
    /// which stays set until release or until the touch is lost.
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
    /// Destroy takes effect at the end of the frame; the tweens carrying _moveToRotationTag are
    /// then removed.
    /// </summary>
    public void Dispose()
    {
        Destroy(gameObject);
        SuperTween.Instance.RemoveWithTag(_moveToRotationTag, false);
    }
}
