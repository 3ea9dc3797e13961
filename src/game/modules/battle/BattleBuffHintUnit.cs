/*
 * Drives one floating buff-hint label, whose shader property names come from the constructor
 * index. Init binds the label to a target object and starts a chain of tweens, and each step's
 * completion callback starts the next step. The tweens only change the Alpha, Scale and offset
 * fields. GetPositionsVec and GetFixVec copy those fields and the target's position into the
 * "positions" and "fix" vectors of the material the caller passes in. The last tween calls
 * Dispose, which zeroes the unit and removes it from BattleBuffHintTool's CurExistUp list for its
 * target.
 */
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleBuffHintUnit
    {
        /// <summary>
        /// Multiplier folded into the fix vector's w, so State 1 and Scale 1 give 0.008.
        /// </summary>
        public const float AllScale = 0.008f;
        private GameObject _go;
        public int State { get; set; }
        public bool IsChange { get; set; }
        public float Alpha { get; set; }
        /// <summary>
        /// Built once from the index, e.g. index 3 gives "positions3" and "fix3", so each unit
        /// writes its own pair of shader properties.
        /// </summary>
        private readonly string _positionsStr;
        private readonly string _fixStr;
        private Vector4 _posVec;
        private Vector4 _fixVec;
        public bool Show;
        private float _offsetX;
        private float _offsetY;
        public float Rank;
        private int _type;
        public float Scale { get; set; }

        public BattleBuffHintUnit(int index)
        {
            Scale = 1;
            Alpha = 1;
            IsChange = false;

            var i = index.ToString();
            _positionsStr = "positions" + i;
            _fixStr = "fix" + i;
        }

        public void Init(GameObject go, int type)
        {
            _offsetX = 0;
            _offsetY = 0;
            _go = go;
            State = 1;
            Alpha = 1;
            _type = type;

            StartUp();
        }
        public void GetPositionsVec(Material material)
        {
            // With no target, as after Dispose, the last stored position is sent again unchanged.
            if (_go != null)
            {
                _posVec.x = _go.transform.localPosition.x;
                // Lift of 1.5 plus 0.1 per Rank above the target, e.g. Rank 2 gives y + 1.7.
                _posVec.y = _go.transform.localPosition.y + 0.1f * Rank + 1.5f;
                _posVec.z = _go.transform.localPosition.z;
                _posVec.w = 1;
            }
            material.SetVector(_positionsStr, _posVec);
        }
        public void GetFixVec(Material material)
        {
            var alpha = Alpha;

            _fixVec.x = _offsetX;
            _fixVec.y = _offsetY;
            _fixVec.z = alpha;
            // State is 0 after Dispose, so w becomes 0 there; a live unit at Scale 1 gives 1 * 1 *
            // 0.008 = 0.008.
            _fixVec.w = State * Scale * AllScale;
            material.SetVector(_fixStr, _fixVec);
        }

        private void SetAlpha(float value)
        {
            Alpha = value;
        }
        private void SetOffsetY(float value)
        {
            _offsetY = value;
        }
        private void SetOffsetX(float value)
        {
            _offsetX = value;
        }
        private void SetScale(float value)
        {
            Scale = value;
        }

        /// <summary>
        /// Start pose: hidden, x at -214 and scale 2. The three 0.06 tweens run together, and only
        /// the alpha tween has a callback, so it alone moves the chain on to Up1.
        /// </summary>
        private void StartUp()
        {
            SetAlpha(0);
            SetOffsetX(-214);
            SetScale(2.000f);
            var no = SuperTween.Instance.To(0, 1, 0.06f, SetAlpha, Up1);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(2.000f, 0.980f, 0.06f, SetScale, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(_offsetX, -60, 0.06f, SetOffsetX, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        /// <summary>
        /// Each step reads _offsetX when it starts, so it continues from the current value: x goes
        /// -60, -44, -64, -62, -63. The step durations 0.06 + 0.03 + 0.06 + 0.13 + 1.09 + 0.12 add
        /// up to 1.49 from Init to Dispose.
        /// </summary>
        private void Up1()
        {
            var no = SuperTween.Instance.To(0.980f, 1.000f, 0.03f, SetScale, Up2);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(_offsetX, -44, 0.03f, SetOffsetX, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Up2()
        {
            var no = SuperTween.Instance.To(_offsetX, -64, 0.06f, SetOffsetX, Up3);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Up3()
        {
            var no = SuperTween.Instance.To(_offsetX, -62, 0.13f, SetOffsetX, Up4);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Up4()
        {
            var no = SuperTween.Instance.To(_offsetX, -63, 1.09f, SetOffsetX, Up5);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Up5()
        {
            // Final step: y rises to 37 while Alpha fades to 0, and the fade's callback is
            // Dispose.
            var no = SuperTween.Instance.To(_offsetY, 37, 0.12f, SetOffsetY, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(1, 0, 0.12f, SetAlpha, Dispose);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }

        public void Dispose()
        {
            // Removal needs _go as the key, so it runs before _go is cleared, and only when a
            // target is set and the dictionary holds any entry.
            if (_go != null && BattleBuffHintTool.Instance.CurExistUp.Count > 0)
            {
                BattleBuffHintTool.Instance.CurExistUp[_go].Remove(this);
            }

            // Zeroing State and Scale makes GetFixVec yield w 0, and IsChange flags that the
            // values changed.
            Alpha = 0;
            State = 0;
            Rank = 0;
            Scale = 0;
            IsChange = true;
            _go = null;
        }
    }
}
