/*
 * A single buff hint that follows a target object on the UI canvas. Awake finds the "buffImage"
 * child and its Animator, and listens for that child's "over" event. Init, called by
 * UIBattleBuffHintTool, sets the target, loads the image by name, picks a ±10 offset and fires the
 * "up" or "down" trigger. Each frame the hint sits above the target, shifted by the offset plus
 * Rank × 32. Dispose runs when the animation ends or the point leaves view; it unregisters the
 * hint from the tool's map and returns it to the pool.
 */
using jalvonia.game.common;
using game.common;
using game.modules;
using Assets.Scripts.lib.superFunction;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;

public class UIBattleBuffHintUnit : MonoBehaviour
{
    private BuffAnimType _type;

    private GameObject _root;

    private GameObject _buffImage;

    private RectTransform _canvasRect;

    private Vector3 _rootPos;

    public int Rank;

    private Animator _anim;

    private float _offset;

    private RectTransform _buffRootRect;

    /// <summary>
    /// Set to true by Init and false by Dispose.
    /// </summary>
    public bool isuse;

    public UIBattleBuffHintUnit()
    {
    }

    private void Awake()
    {
        _buffImage = PublicTools.FindChild(gameObject, "buffImage");
        _buffRootRect = transform as RectTransform;

        //取得Animator的引用  
        _anim = _buffImage.GetComponent<Animator>();
        SuperFunction.Instance.AddEventListener(_buffImage, "over", OnAnimOver);
    }

    public void Init(GameObject go, BuffAnimType type, string name)
    {
        _root = go;
        _type = type;
        _canvasRect = DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
        // SetNativeSize runs in the load callback, after the image has been set.
        TextureUtil.SetImageWithPng(_buffImage, name, GameUIPath.buffHint, () => { _buffImage.GetComponent<Image>().SetNativeSize(); });
        if (type == BuffAnimType.Good)
        {
            _offset = 10;
            _anim.SetTrigger("up");
        }
        else
        {
            _offset = -10;
            _anim.SetTrigger("down");
        }
        isuse = true;
    }

    void Update()
    {
        UpdataUnit();
    }

    public void UpdataUnit()
    {
        if (_root != null)
        {
            // Anchor point is 1.5 times the target's Y scale above its pivot.
            _rootPos = new Vector3(_root.transform.position.x, _root.transform.position.y + 1.5f * _root.transform.localScale.y,
                _root.transform.position.z);
            var pos = PublicTools.WorldPositionToCanvasPosition(Camera.main, _canvasRect, _rootPos);
            // Example: a Good hint with Rank 2 sits 10 + 64 = 74 canvas units above the converted
            // point.
            _buffRootRect.anchoredPosition = new Vector2(pos.x, pos.y + _offset + Rank * 32);
            if (!PublicTools.IsInView(_rootPos))
            {
                Dispose();
            }
        }
    }

    private void OnAnimOver(SuperEvent se)
    {
        Dispose();
    }

    public void Dispose()
    {
        // The _root check makes a second call do nothing. Without it, a hint that leaves view and
        // then finishes its animation would be added to the pool twice.
        if (_root != null)
        {
            isuse = false;
            if (_type == BuffAnimType.Good)
            {
                // The indexer needs this _root to have an entry, so the key itself is checked.
                if (UIBattleBuffHintTool.Instance.CurExistUp.ContainsKey(_root))
                {
                    UIBattleBuffHintTool.Instance.CurExistUp[_root].Remove(this);
                }
            }
            else
            {
                if (UIBattleBuffHintTool.Instance.CurExistDown.ContainsKey(_root))
                {
                    UIBattleBuffHintTool.Instance.CurExistDown[_root].Remove(this);
                }
            }
            UIBattleBuffHintTool.Instance.DisposeUnit(this);
            // With _root cleared, UpdataUnit stops moving the pooled object.
            _root = null;
        }
    }
}
