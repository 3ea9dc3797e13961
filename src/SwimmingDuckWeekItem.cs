/*
 * Shows one duck seat in the swimming pool activity and the award that sits on it. Awake caches
 * the three spawn anchors and the duck's Animation. InitData then reads a DailyPoolLevelObj, picks
 * award type 0, 1 or 2 from the first island_award entry, places the duck on the given parent and
 * loads or reactivates the matching award model. GetAward hides that model, and PlayEffect loads
 * or reactivates the matching effect, which hides itself on its effect_stop event. HideChildObj
 * deactivates all four award and effect objects at once.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using Assets.Scripts.lib.publicTools;
using System;
using UnityEngine;
using Assets.Scripts.lib.superFunction;

//小鸭子道具对象
public class SwimmingDuckWeekItem : MonoBehaviour
{
    /// <summary>
    /// Awake looks these anchors up once, from children named centre, front and back, and the
    /// properties below expose them read-only.
    /// </summary>
    private GameObject _centerRoot;
    private GameObject _frontRoot;
    private GameObject _backRoot;

    private GameObject goldAwardGameObject;//金币奖励对象
    private GameObject diammondAwardGameObject;//钻石奖励对象

    private GameObject _goldAwardEffect;//金币奖励特效
    private GameObject _dimmondAwardEffect;//钻石奖励特效

    /// <summary>
    /// Animation component of the child named duckWeek. Awake needs that child to exist, because it
    /// calls GetComponent on the lookup result directly.
    /// </summary>
    private Animation _animation;

    /// <summary>
    /// Set only by InitData: it is true when _itemType is 1 or 2, and GetAward does nothing while
    /// it is false.
    /// </summary>
    private bool _hasAward = false;//是否有道具
    /// <summary>
    /// Built from the last island_award entry parsed in InitData. It is left unchanged when a level
    /// has no awards.
    /// </summary>
    private ItemData _itemData;
    // 座位上的鸭子类型，和配置表里株洲众的类型没有对应关系，这里为方便计算而定义
    public IslandColorType islandColorType = IslandColorType.NoneType;
    public int _itemType = 0;//座位上铜粒子类型，0：无，1：金币，2：钻石

    /// <summary>
    /// The level row passed to the latest InitData call.
    /// </summary>
    public DailyPoolLevelObj dailyPoolLevelObj { get; set; }


    /// <summary>
    /// 中间位置生成点（左后滑出，右后滑出）
    /// </summary>
    public GameObject CenterRoot
    {
        get { return _centerRoot; }
    }
    /// <summary>
    /// 前面位置生成点（左前滑出，右前滑出）
    /// </summary>
    public GameObject FrontRoot
    {
        get { return _frontRoot; }
    }
    /// <summary>
    /// 后面位置生成点（左后滑出，右后滑出）
    /// </summary>
    public GameObject BackRoot
    {
        get { return _backRoot; }
    }
    /// <summary>
    /// 是否有道具奖励
    /// </summary>
    public bool HasAward
    {
        get { return _hasAward; }
    }
    /// <summary>
    /// 奖励的道具数据
    /// </summary>
    public ItemData ItemdataInfo
    {
        get { return _itemData; }
    }


    void Awake()
    {

        _centerRoot = PublicTools.FindChild(this.gameObject, "centre");
        _frontRoot = PublicTools.FindChild(this.gameObject, "front");
        _backRoot = PublicTools.FindChild(this.gameObject, "back");
        _animation = PublicTools.FindChild(this.gameObject,"duckWeek").GetComponent<Animation>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 隐藏奖励对象
    /// </summary>
    public void HideChildObj()
    {
        // Each of these objects is created lazily in an asynchronous factory callback, so any of
        // them may still be null here; only the ones that exist are hidden.
        if (goldAwardGameObject != null)
        {
            goldAwardGameObject.SetActive(false);
        }
        if (diammondAwardGameObject != null)
        {
            diammondAwardGameObject.SetActive(false);
        }
        if (_goldAwardEffect != null)
        {
            _goldAwardEffect.SetActive(false);
        }
        if (_dimmondAwardEffect != null)
        {
            _dimmondAwardEffect.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化生成鸭子的数据和显示
    /// </summary>
    /// <param name="dailyPoolLevelObj"></param>
    public void InitData(DailyPoolLevelObj dailyPoolLevelObj, Transform parent)
    {
        // The type comes from the item id before the first '%' of the first award string. Id
        // 4040001 gives type 1, any other id gives type 2, and an empty award array gives type 0.
        // For example "4040001%50" splits to ["4040001","50"] and yields type 1.
        if (dailyPoolLevelObj.island_award.Length > 0)
        {

            if (Convert.ToInt32(dailyPoolLevelObj.island_award[0].Split('%')[0]) == 4040001)
            {
                _itemType = 1;
            }
            else
            {
                _itemType = 2;
            }
        }
        else
        {
            _itemType = 0;
        }

        // The colour name in island_model_colour is mapped to islandColorType through
        // DailyActivityData.
        islandColorType =DailyActivityData.GetIslandColorTypeByName(dailyPoolLevelObj.island_model_colour);
        this.dailyPoolLevelObj = dailyPoolLevelObj;
        // The duck copies the parent's world position and rotation but is not reparented to it.
        transform.position = parent.position;
        transform.rotation = parent.rotation;
        if (_itemType == 0)
        {
            _hasAward = false;
        }
        else
        {
            _hasAward = true;
            

            //金币奖励
            if (_itemType == 1)
            {
                // On first use, the award prefab named by award_model is requested from the
                // factory and parented under the duck one unit up; SetParent with false keeps its
                // local values. Later calls only reactivate the cached object, so award_model is
                // read only on the first load.
                if (goldAwardGameObject == null)
                {
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + dailyPoolLevelObj.award_model + ".prefab", (go) =>
                    {
                        goldAwardGameObject = go;
                        go.transform.SetParent(transform, false);
                        go.transform.localPosition = new Vector3(0, 1.0f, 0);
                    });
                }
                else
                {
                    goldAwardGameObject.SetActive(true);
                }
            }
                //钻石奖励
            else if (_itemType == 2)
            {
                if (diammondAwardGameObject == null)
                {
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + dailyPoolLevelObj.award_model + ".prefab", (go) =>
                    {
                        diammondAwardGameObject = go;
                        go.transform.SetParent(transform, false);
                        go.transform.localPosition = new Vector3(0, 1.0f, 0);
                    });
                }
                else
                {
                    diammondAwardGameObject.SetActive(true);
                }
            }


            // Each entry is parsed as id%value into a new ItemData, so with several entries the
            // last one wins. An entry without a '%' part makes award[1] out of range, and a
            // non-numeric part makes Convert.ToInt32 throw.
            for (int i = 0; i < dailyPoolLevelObj.island_award.Length; i++)
            {
                //这种时候约定只有一个奖励
                string[] award = dailyPoolLevelObj.island_award[i].Split('%');
                _itemData = new ItemData(Convert.ToInt32(award[0]), Convert.ToInt32(award[1]));
            }

        }


    }

    /// <summary>
    /// 领取道具奖励效果
    /// </summary>
    public void GetAward()
    {
        // Hides the award model for the current type and then starts its pickup effect. Nothing
        // happens when the seat has no award.
        if (_hasAward)
        {
            if (_itemType == 1)
            {
                goldAwardGameObject.SetActive(false);
            }
            else if (_itemType == 2)
            {
                diammondAwardGameObject.SetActive(false);
            }
            PlayEffect();
        }
    }

    /// <summary>
    /// 播放显示奖励效果
    /// </summary>
    private void PlayEffect()
    {

        // The effect prefab is chosen by _itemType. The first use loads it, parents it one unit
        // above the duck and subscribes to its effect_stop event so that it deactivates itself
        // when finished. Later uses reactivate the cached instance.
        if (_itemType == 1)
        {
            if (_goldAwardEffect == null)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_ycpd_fangkuai_jingbi.prefab", (go) =>
                {
                    _goldAwardEffect = go;
                    go.transform.SetParent(transform, false);
                    go.transform.localPosition = new Vector3(0, 1.0f, 0);
                    SuperFunction.Instance.AddEventListener(_goldAwardEffect, "effect_stop", (SuperEvent se) =>
                    {
                        _goldAwardEffect.SetActive(false);
                    });
                });

            }
            else
            {
                _goldAwardEffect.SetActive(true);

            }
        }
        else if (_itemType == 2)
        {
            if (_dimmondAwardEffect == null)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_ycpd_fangkuai_zuanshi.prefab", (go) =>
                {
                    _dimmondAwardEffect = go;
                    go.transform.SetParent(transform, false);
                    go.transform.localPosition = new Vector3(0, 1.0f, 0);
                    SuperFunction.Instance.AddEventListener(_dimmondAwardEffect, "effect_stop", (SuperEvent se) =>
                    {
                        _dimmondAwardEffect.SetActive(false);
                    });
                });

            }
            else
            {
                _dimmondAwardEffect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置小鸭子动画
    /// </summary>
    /// <param name="name">当前动画的动作名称</param>
    /// <param name="action"></param>
    public void SetDuckWeekAnim(string name, Action action = null)
    {
    }
}
