/*
 * Pools a fixed set of buff hint units and hands them out to battle objects, tracking which hints
 * each object currently shows. Init must run first to build the unit array. GetBuffHint takes the
 * first unit whose State is 0, ranks it newest for its object, and starts a sprite load whose
 * callback writes that slot's texture coordinates into four vertices of one shared mesh. Update
 * pushes vertex data for each changed or playing unit into the renderer's material every frame,
 * and does nothing while _mr is null. Dispose drops the pool, destroys the hint object and empties
 * both tracking maps.
 */
using Assets.Scripts.lib.textureFactory;
using UnityEngine;

namespace game.modules.battle
{
    using System.Collections.Generic;

    public class BattleBuffHintTool
    {
        /// <summary>
        ///  HpBar长
        /// </summary>
        public const float BuffHintWidth = 128f;

        /// <summary>
        ///  HpBar宽
        /// </summary>
        public const float BuffHintHeight = 32f;

        /// <summary>
        ///  HpBar总数
        /// </summary>
        public const int BuffHintNum = 80;

        /// <summary>
        /// 强制显示buffhint模块 
        /// </summary>
        public bool ShowForce = false;

        private static BattleBuffHintTool _instance;
        public static BattleBuffHintTool Instance
        {
            get { return _instance ?? (_instance = new BattleBuffHintTool()); }
        }

        private GameObject _buffHintGo;

        private MeshRenderer _mr;

        private Mesh _mesh;

        private Material _mat;

        /// <summary>
        /// Indexed by slot. Slot i owns mesh vertices i*4 to i*4+3, so the array length must stay
        /// BuffHintNum.
        /// </summary>
        private BattleBuffHintUnit[] _unitVec;

        /// <summary>
        /// Maps each bound object to the units handed to it, oldest first. Entries are added by
        /// GetBuffHint and cleared here only by Dispose.
        /// </summary>
        public readonly Dictionary<GameObject, List<BattleBuffHintUnit>> CurExistUp = new Dictionary<GameObject, List<BattleBuffHintUnit>>();
        public readonly Dictionary<GameObject, List<BattleBuffHintUnit>> CurExistDown = new Dictionary<GameObject, List<BattleBuffHintUnit>>();

        public void Init()
        {
            //初始化Buff的Unit
            _unitVec = new BattleBuffHintUnit[BuffHintNum];
            // Each unit gets its slot index at construction. With 80 slots, the last unit (index
            // 79) uses vertices 316 to 319.
            for (int i = 0; i < BuffHintNum; ++i)
            {
                _unitVec[i] = new BattleBuffHintUnit(i);
            }
        }
        
        public void Update()
        {
            if (_mr != null)
            {
                for (int i = 0; i < BuffHintNum; ++i)
                {
                    BattleBuffHintUnit hpUnit = _unitVec[i];
                    // A unit is refreshed when it was just handed out (IsChange) or while it plays
                    // (State 1). Idle units are skipped, so their vertex data stays as it is.
                    if (
                        //第一帧区别于常规UpdatePosRtFrame的Pos刷新
                        hpUnit.IsChange
                        //四个顶点的位置刷新
                        || hpUnit.State == 1 //State为1表示正在播放
                        )
                    {
                        // Clearing the flag makes the first-frame refresh happen once. Later
                        // frames rely on State alone.
                        if (hpUnit.IsChange) hpUnit.IsChange = false;
                        hpUnit.GetPositionsVec(_mr.material);
                        hpUnit.GetFixVec(_mr.material);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// 获取Buff提示
        /// </summary>
        /// <param name="name">Buff提示名</param>
        /// <param name="go">绑定父对象</param>
        /// <returns></returns>
        public BattleBuffHintUnit GetBuffHint(string name, int type, GameObject go)
        {
            // Stays null when all BuffHintNum slots are busy, and the caller then gets null back.
            BattleBuffHintUnit hpUnit = null;
            for (int i = 0; i < BuffHintNum; i++)
            {
                if (_unitVec[i].State == 0)
                {
                    hpUnit = _unitVec[i];
                    // The new hint always takes rank 1. Older hints of the same object are pushed
                    // back below.
                    hpUnit.Rank = 1;
                    List<BattleBuffHintUnit> buffList;
                    if (CurExistUp.ContainsKey(go))
                    {
                        buffList = CurExistUp[go];
                        int n = buffList.Count;
                        for (int j = 0; j < n; j++)
                        {
                            // With two hints already present (n = 2), list[0] becomes rank 3 and
                            // list[1] rank 2, so the oldest hint gets the largest rank.
                            buffList[j].Rank = n - j + 1;
                        }
                        buffList.Add(hpUnit);
                    }
                    else
                    {
                        buffList = new List<BattleBuffHintUnit>();
                        buffList.Add(hpUnit);
                        CurExistUp.Add(go, buffList);
                    }
                    hpUnit.Init(go, type);
                    // Copied out of the loop variable so the callback writes into this slot's
                    // vertices even if it runs after the loop has moved on.
                    int tempIndex = i;
                    System.Action<Sprite> cb = delegate(Sprite sprite)
                    {
                        // All slots share one material, so the loaded sprite's texture replaces
                        // the main texture for every hint.
                        _mat.mainTexture = sprite.texture;
                        // Mesh.uv returns a copy, so the array is edited here and then assigned
                        // back below for the change to reach the mesh.
                        var uvs = _mesh.uv;
                        // Corners are normalized by texture size. For example, a sprite rect at x
                        // = 64 with width 32 in a 256-wide texture gives u from 0.25 to 0.375.
                        // Vertex order is bottom-left, top-right, bottom-right, top-left.
                        uvs[tempIndex * 4].Set(sprite.textureRect.x / sprite.texture.width,
                            sprite.textureRect.y / sprite.texture.height);
                        uvs[tempIndex * 4 + 1].Set((sprite.textureRect.x + sprite.textureRect.width) / sprite.texture.width,
                            (sprite.textureRect.y + sprite.textureRect.height) / sprite.texture.height);
                        uvs[tempIndex * 4 + 2].Set((sprite.textureRect.x + sprite.textureRect.width) / sprite.texture.width,
                            sprite.textureRect.y / sprite.texture.height);
                        uvs[tempIndex * 4 + 3].Set(sprite.textureRect.x / sprite.texture.width,
                            (sprite.textureRect.y + sprite.textureRect.height) / sprite.texture.height);
                        _mesh.uv = uvs;
                    };
                    // The path is built from the hint name. The slot's coordinates change only
                    // when the callback runs.
                    TextureFactory.Instance.GetTexture(@"Assets/UIResource/buffHint/" + name + @".png", cb);
                    break;
                }
            }

            return hpUnit;
        }

        public void DelHpBar(BattleHpBarUnit unit)
        {
            unit.Dispose();
        }

        /// <summary>
        /// After this the pool array is null, so Init must be called again before GetBuffHint.
        /// </summary>
        public void Dispose()
        {
            _unitVec = null;

            Object.Destroy(_buffHintGo);
            _buffHintGo = null;
            _mr = null;
            _mesh = null;
            _mat = null;

            CurExistUp.Clear();
            CurExistDown.Clear();
        }
    }
}
