/*
 * Drives up to 40 HP bars drawn by one mesh and material, passing each bar's data to the shader as
 * two vectors named by its index. BattleHpBarTool.Init creates the units. GetHpBar claims the
 * first free unit (State 0), activates it and rewrites the UVs of its second plane; DelHpBar frees
 * it again. Each Update writes "positions{i}" and "fix{i}" for every active or just-changed unit,
 * and writes nothing while the MeshRenderer is unset. A freed unit is flagged IsChange, so one
 * last write sets its alpha and size to zero.
 */
using System;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleHpBarUnit
    {
        /// <summary>
        /// Multiplied into the fix vector's w, so State 0 makes the bar size zero.
        /// </summary>
        public const float AllScale = 0.008f;

        private float _hp;
        public Vector3 Offset;

        private GameObject _go;

        private Vector4 _posVec;
        private Vector4 _fixVec;

        /// <summary>
        /// Shader property names for this index; for example, index 3 uses "positions3" and "fix3".
        /// </summary>
        private readonly string _positionsStr;
        private readonly string _fixStr;
        public bool Show;

        public float HpUFix;
        public float HpXFix;

        public BattleHpBarUnit(int index)
        {
            var s = index.ToString();
            _positionsStr = "positions" + s;
            _fixStr = "fix" + s;
        }

        public float Hp
        {
            get { return _hp; }
            set
            {
                HpUFix = 0;
                // Fill shift relative to a full bar: Hp 50 of MaxHp 100 gives (0.5 - 1) × 110 =
                // -55, and full HP gives 0.
                HpXFix = (value / MaxHp - 1) * 110;
                _hp = value;
            }
        }

        /// <summary>
        /// The Hp setter reads MaxHp, so MaxHp must be set first.
        /// </summary>
        public float MaxHp { get; set; }

        /// <summary>
        /// 0--不显示
        /// 1--显示
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// Forces one more shader write for a unit that is no longer active; BattleHpBarTool.Update
        /// clears it after that write.
        /// </summary>
        public bool IsChange { get; set; }

        public float Alpha { get; set; }

        public float Scale { get; set; }

        public void Init(GameObject go)
        {
            _go = go;
            State = 1;
            Alpha = 1;
            Scale = 1;
        }

        /// <summary>
        /// Position is the target's local position plus Offset, raised by 1.7 times its Y scale.
        /// With no target, the last vector is sent again.
        /// </summary>
        public void GetPositionsVec(Material material)
        {
            if (_go != null)
            {
                _posVec.x = _go.transform.localPosition.x + Offset.x;
                _posVec.y = _go.transform.localPosition.y + Offset.y + 1.7f*_go.transform.localScale.y;
                _posVec.z = _go.transform.localPosition.z + Offset.z;
                _posVec.w = 1;
            }
            material.SetVector(_positionsStr, _posVec);
        }

        public void GetFixVec(Material material)
        {
            // After Dispose, _go is null but IsChange is true, so this writes alpha 0 and size 0
            // once.
            if (_go != null || IsChange)
            {
                _fixVec.x = HpUFix;
                _fixVec.y = HpXFix;
                // ShowForce false turns alpha to 0 for every bar on its next write without
                // changing State.
                _fixVec.z = Alpha*(BattleHpBarTool.Instance.ShowForce ? 1 : 0);
                _fixVec.w = State*Scale*AllScale;
            }
            material.SetVector(_fixStr, _fixVec);
        }

        /// <summary>
        /// Sets MaxHp before Hp so the setter divides by the new maximum.
        /// </summary>
        public void ResetHp(float nowHp, float maxHp)
        {
            MaxHp = maxHp;
            Hp = nowHp;
        }

        /// <summary>
        /// Marks the unit free and hidden; the tool's next Update pushes the zeroed values.
        /// </summary>
        public void Dispose()
        {
            Alpha = 0;
            State = 0;
            IsChange = true;
            _go = null;
        }
    }

    public class BattleHpBarTool
    {
        #region 常量

        public const float AssetWidth = 122;
        public const float AssetHeight = 64;

        public const float BackBarWidth = 112;
        public const float BackBarHeight = 13;

        public const float HpBarWidth = 110;
        public const float HpBarHeight = 11;

        public const float BackBarIconWidth = 112;
        public const float BackBarIconHeight = 13;

        public const float HpBarIconWidth = 110;
        public const float HpBarIconHeight = 11;

        public const float BackBarU = 1;
        public const float BackBarV = 1;

        public const float MyBarU = 2;
        public const float MyBarV = 17;

        public const float OppBarU = 2;
        public const float OppBarV = 31;

        public const float BarX = 1;
        public const float BarY = 1;

        public const int HpBarNum = 40; //血条最大数量
        public const int PlaneNum = 2; //血条对应的平面数量

        #endregion

        #region 变量

        /// <summary>
        /// 血条VIP实例
        /// </summary>
        private static BattleHpBarTool _instance;

        /// <summary>
        /// 血条GameObject
        /// </summary>
        private GameObject _hpBarGo = null;

        /// <summary>
        /// 血条MeshRenderer
        /// </summary>
        private MeshRenderer _mr = null;

        /// <summary>
        /// 血条Mesh
        /// </summary>
        private Mesh _mesh = null;

        /// <summary>
        /// Array index doubles as the shader property suffix and as the vertex block of the bar in
        /// the mesh.
        /// </summary>
        private BattleHpBarUnit[] _unitVec;

        public bool ShowForce = true;

        #endregion

        #region 属性

        /// <summary>
        /// 血条VIP实例
        /// </summary>
        public static BattleHpBarTool Instance
        {
            get { return _instance ?? (_instance = new BattleHpBarTool()); }
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// New units start with State 0, so all 40 are free until claimed.
        /// </summary>
        public void Init()
        {
            _unitVec = new BattleHpBarUnit[HpBarNum];
            for (var i = 0; i < HpBarNum; i++)
            {
                _unitVec[i] = new BattleHpBarUnit(i);
            }
        }

        public void Update()
        {
            if (_mr == null) return;
            for (var i = 0; i < HpBarNum; i++)
            {
                var unit = _unitVec[i];
                // Skips free units unless they still owe a final write after Dispose.
                if (unit.IsChange || unit.State == 1)
                {
                    unit.GetPositionsVec(_mr.material);
                    unit.GetFixVec(_mr.material);
                    if (unit.IsChange)
                    {
                        unit.IsChange = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取血条
        /// </summary>
        /// <param name="isOwner"></param>
        /// <param name="go"></param>
        public BattleHpBarUnit GetHpBar(bool isOwner, GameObject go)
        {
            BattleHpBarUnit unit = null;
            for (var i = 0; i < HpBarNum; i++)
            {
                // First free slot wins; Init sets State to 1, which claims it.
                if (_unitVec[i].State == 0)
                {
                    unit = _unitVec[i];
                    unit.Init(go);
                    // Mesh.uv returns a copy, so the edited array is assigned back below.
                    var vec = _mesh.uv;

                    if (isOwner)
                    {
                        // Each bar owns 8 vertices (2 planes × 4). Offsets 4 to 7 are its second
                        // plane; for example, index 2 edits vertices 20 to 23.
                        vec[i*2*4 + 4] = new Vector2(0.0163934426229508f, 0.5625f);
                        vec[i*2*4 + 5] = new Vector2(0.918032786885246f, 0.734375f);
                        vec[i*2*4 + 6] = new Vector2(0.918032786885246f, 0.5625f);
                        vec[i*2*4 + 7] = new Vector2(0.0163934426229508f, 0.734375f);
                    }
                    else
                    {
                        vec[i*2*4 + 4] = new Vector2(0.0163934426229508f, 0.34375f);
                        vec[i*2*4 + 5] = new Vector2(0.918032786885246f, 0.515625f);
                        vec[i*2*4 + 6] = new Vector2(0.918032786885246f, 0.34375f);
                        vec[i*2*4 + 7] = new Vector2(0.0163934426229508f, 0.515625f);
                    }
                    _mesh.uv = vec;
                    break;
                }
            }
            // Null when all 40 slots are in use.
            return unit;
        }

        public void DelHpBar(BattleHpBarUnit unit)
        {
            unit.Dispose();
        }

        public void Dispose()
        {
            _unitVec = null;
            UnityEngine.Object.Destroy(_hpBarGo);
            _hpBarGo = null;
            _mr = null;
            _mesh = null;
        }

        #endregion
    }
}
