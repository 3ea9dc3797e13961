/*
 * Wraps one pooled damage-number object. Init writes the UV offsets for a label, an optional
 * prefix and up to seven digits into the fix0..fix8 vectors of this object's material. It then
 * places the billboard above the target and plays the content animation. When the content object
 * raises "stop", the unit hands itself back to BattleDamageNumNewTool, whose DisposeUnit calls
 * Dispose here to park the object.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using game.modules.battle.tools;

namespace game.modules.battle
{
    public class BattleDamageNumNewUnit
    {
        private const string PicStr = "1234567890";
        private const float AllScale = 0.01f;
        private Vector4 _fixVec;

        private GameObject _go, _damageGo;
        private MeshRenderer _mr;
        private Material _mat;

        private float _offsetX;
        private float _offsetY;


        private int _state;
        private float _scale;
        private bool _isChange;
        private float _alpha;
        private readonly string _fixStr = "fix";
        private Vector4 _offsetUv = Vector4.one;

        private DamageBillboard _damageBillboard;
        /// <summary>
        /// Parking position used while the unit is free.
        /// </summary>
        static Vector2 _hideV3 = new Vector3(0, 100000f);
        public BattleDamageNumNewUnit(GameObject go)
        {
            _damageGo = go;

            _damageBillboard = _damageGo.GetComponent<game.modules.battle.tools.DamageBillboard>();

            (_damageGo.transform as RectTransform).anchoredPosition = _hideV3;
            _mr = _damageGo.GetComponentInChildren<MeshRenderer>();
            // Renderer.material gives this renderer its own material copy, so the vectors set by
            // Init do not reach other pooled units.
            _mat = _mr.material;
            _isChange = false;
        }

        public int GetState()
        {
            return _state;
        }

        public void Init(string num, int color, int type, GameObject go,bool pureNumber=false)
        {
            _offsetX = 0;
            _offsetY = 0;
            _state = 1;
            _alpha = 1;
            _go = go;

            // Shifted left by 0.2 per character and raised by 0.5 above the target; e.g. "1234"
            // moves x by -0.8.
            _damageBillboard.PosV3 = new Vector3(_go.transform.localPosition.x-num.Length*0.2f, _go.transform.localPosition.y + 0.5f, _go.transform.localPosition.z);

            switch (type)
            {
                case 0://miss
                    _offsetUv.z = 0;
                    _offsetX += 41f;
                    break;
                case 1://打
                case 2://暴击
                    _offsetUv.z = 1;
                    // Type 1 gives u 0 and type 2 gives u 82/354, and integer division makes v 0
                    // for both. Other type values leave _offsetUv as the previous call left it.
                    _offsetUv.x = ((type - 1) % 2) * 82f / 354;
                    _offsetUv.y = -((type - 1) / 2) * 45f / 240;
                    break;
            }
            _mat.SetVector(_fixStr + 0, _offsetUv);

            if (pureNumber)
            {
                _offsetUv.z = 0;
            }
            else
            {
                _offsetUv.z = 1;
            }

            // Slot fix1 uses a fixed u and picks the row by color, e.g. color 2 gives v = -88/240.
            _offsetUv.x = 310 / 354f;
            _offsetUv.y = -color * 44 / 240f;
            _mat.SetVector(_fixStr + 1, _offsetUv);
            _offsetX += 15.5f;

            // Slots fix2..fix8 hold up to seven digits. Later characters are not written, and
            // unused slots get z 0.
            for (var i = 0; i < 7; i++)
            {
                if (i < num.Length)
                {
                    _offsetUv.z = 1;
                    // PicStr puts '1' at 0 and '0' at 9, so "30" gives u 62/354 and then 279/354.
                    var n = PicStr.IndexOf(num[i]);
                    _offsetUv.x = n * 31 / 354f;
                    _offsetUv.y = -color * 44 / 240f;
                    _offsetX += 15.5f;
                }
                else
                {
                    _offsetUv.z = 0;
                }
                _mat.SetVector(_fixStr + (i + 2), _offsetUv);
            }
            var damageNumContent = PublicTools.FindChild(_damageGo, "DamageNumContent");
            var anim = damageNumContent.GetComponent<Animation>();
            anim.Play();
            // Clears the listeners on the content object before handing the unit back. Init adds a
            // new listener on every use.
            SuperFunction.Instance.AddEventListener(damageNumContent, "stop", se =>
            {
                SuperFunction.Instance.RemoveEventListener(se.target);
                BattleDamageNumNewTool.Instance.DisposeUnit(this);
            });
        }

        /// <summary>
        /// Called from the tool's DisposeUnit: parks the object, zeroes the billboard position and
        /// drops the target.
        /// </summary>
        public void Dispose()
        {
            (_damageGo.transform as RectTransform).anchoredPosition = _hideV3;
            _damageBillboard.PosV3 = Vector3.zero;
            _go = null;
        }
    }
}
