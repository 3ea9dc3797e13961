/*
 * Renders one damage number on its slot's material through indexed shader properties. Init writes
 * UV offsets for the label, the color prefix and up to seven digits into the offset vectors. For
 * colors 0 to 2 it then starts a chain of scale, offset and alpha tweens, where each completion
 * callback starts the next step. While the unit is active, Update, driven by
 * BattleDamageNumOldTool, copies position and fix values to the material on each call. The last
 * tween calls Dispose, which sets state 0 and flags one final write.
 */
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace game.modules.battle
{
    public class BattleDamageNumOldUnit
    {
        private const string PicStr = "1234567890";
        private const float AllScale = 0.01f;
        /// <summary>
        /// _posVec keeps its last value when no target is set, so that value is written again.
        /// </summary>
        private Vector4 _fixVec, _posVec = new Vector4(0, 0, 0, 1);
        private readonly string _positionsStr, _fixStr;
        private string offsetStr = "offset";
        private GameObject _go, _damageGo;
        private MeshRenderer _mr;
        private Material _mat;

        private float _offsetX;
        private float _offsetY;

        private Vector4 _offsetUv = Vector4.one;
        /// <summary>
        /// One property name per plane: PlaneNum is 9, for the label, the prefix and seven digits.
        /// </summary>
        private readonly string[] _offsetStrList = new string[9];

        private int _state;
        private float _scale;
        private bool _isChange;
        private float _alpha;

        public float Rank;

        public BattleDamageNumOldUnit(int index)
        {
            _isChange = false;

            var i = index.ToString();
            _positionsStr = "positions" + i;
            _fixStr = "fix" + i;
            for (var j = 0; j < BattleDamageNumOldTool.PlaneNum; j++)
            {
                // Index 0 names offset0..offset8 and index 1 names offset9..offset17, so different
                // indices never share a name.
                _offsetStrList[j] = offsetStr + (index * 9 + j);
            }
        }

        public int GetState()
        {
            return _state;
        }

        public void Init(string num, int color, int type, GameObject go)
        {
            _offsetX = 0;
            _offsetY = 0;
            _state = 1;
            _alpha = 1;
            _go = go;
            switch (type)
            {
                case 0://miss
                    _offsetUv.z = 0;
                    // Miss shifts x by 47 instead of showing a label. Each shown character later
                    // adds 15.5, e.g. "123" ends with x = 47 + 15.5 + 3 * 15.5 = 109.
                    _offsetX += 47f;
                    break;
                case 1://打
                case 2://暴击
                    _offsetUv.z = 1;
                    // Type 2 takes u 94/354, which is FontWidth over AssetWidth. Integer division
                    // keeps v at 0 for both types.
                    _offsetUv.x = ((type - 1) % 2) * 94f / 354f;
                    _offsetUv.y = -((type - 1) / 2) * 52f / 240;
                    break;
            }
            _mat.SetVector(_offsetStrList[0], _offsetUv);

            // The prefix slot is always shown. Its u is fixed and color picks the row, e.g. color
            // 1 gives v -44/240.
            _offsetUv.z = 1;
            _offsetUv.x = 310 / 354f;
            _offsetUv.y = -color * 44 / 240f;
            _mat.SetVector(_offsetStrList[1], _offsetUv);
            _offsetX += 15.5f;

            for (var i = 0; i < 7; i++)
            {
                if (i < num.Length)
                {
                    _offsetUv.z = 1;
                    // IndexOf maps '1'..'9' to 0..8 and '0' to 9; a character outside PicStr gives
                    // -1.
                    var index = PicStr.IndexOf(num[i]);
                    _offsetUv.x = index * 31 / 354f;
                    _offsetUv.y = -color * 44 / 240f;
                    _offsetX += 15.5f;
                }
                else
                {
                    _offsetUv.z = 0;
                }
                _mat.SetVector(_offsetStrList[i + 2], _offsetUv);
            }
            // Only colors 0 to 2 animate. With any other color no tween starts, so nothing in this
            // class returns the unit to state 0.
            switch (color)
            {
                case 0:
                case 1:
                case 2:
                    StartAnim();
                    break;
            }
        }

        public void SetDamageGo(GameObject go)
        {
            _damageGo = go;
            // The renderer is looked up on the object itself, and .material gives this object its
            // own material copy.
            _mr = _damageGo.GetComponent<MeshRenderer>();
            _mat = _mr.material;
        }

        public void GetPositionsVec(Material material)
        {
            if (_go != null)
            {
                _posVec.x = _go.transform.localPosition.x;
                // Each Rank lifts the number by 0.25 above a base of 1.5, e.g. Rank 2 gives y +
                // 2.0.
                _posVec.y = _go.transform.localPosition.y + Rank * 0.25f + 1.5f;
                _posVec.z = _go.transform.localPosition.z;
                _posVec.w = 1;
            }
            material.SetVector(_positionsStr, _posVec);
        }

        public void GetFixVec(Material material)
        {
            _fixVec.x = _offsetX;
            _fixVec.y = _offsetY;
            _fixVec.z = _alpha;
            // w is 0 once state is 0; at scale 1.5 during StartAnim it is 0.015.
            _fixVec.w = _state * _scale * AllScale;
            material.SetVector(_fixStr, _fixVec);
        }

        public void Update()
        {
            // Writes on every call while active, and once more after Dispose sets _isChange, so
            // the zeroed alpha and state reach the material before the writes stop.
            if (_isChange || _state == 1)
            {
                if (_isChange)
                {
                    _isChange = false;
                }

                GetPositionsVec(_mr.material);
                GetFixVec(_mr.material);
            }
        }

        public void Dispose()
        {
            // Removes the unit from its target's CurExist list; _go itself is kept, so the last
            // position stays valid.
            if (BattleDamageNumOldTool.Instance.CurExist.Count > 0 && _go != null)
            {
                BattleDamageNumOldTool.Instance.CurExist[_go].Remove(this);
            }

            Rank = 0;
            _alpha = 0;
            _state = 0;
            _isChange = true;
        }

        /// <summary>
        /// Drops references and destroys the material copy taken in SetDamageGo.
        /// </summary>
        public void Clear()
        {
            _go = null;
            _damageGo = null;
            _mr = null;
            if (_mat != null)
            {
                Object.Destroy(_mat);
            }
            _mat = null;
        }

        private void SetAlpha(float value)
        {
            _alpha = value;
        }
        private void SetScale(float value)
        {
            _scale = value;
        }
        private void SetOffsetY(float value)
        {
            _offsetY = value;
        }

        private void StopTween()
        {
            Dispose();
        }

        /// <summary>
        /// Scale goes 0.4, 1.5, 0.96, 1.01, 1.004, then 1.01 to 1, 0.99 and back to 1. The step
        /// durations add up to 1.15 from start to Dispose.
        /// </summary>
        private void StartAnim()
        {
            _scale = 0.400f;
            var no = SuperTween.Instance.To(0.400f, 1.500f, 0.06f, SetScale, Anim1);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim1()
        {
            var no = SuperTween.Instance.To(1.500f, 0.960f, 0.1f, SetScale, Anim2);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim2()
        {
            var no = SuperTween.Instance.To(0.960f, 1.010f, 0.13f, SetScale, Anim3);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim3()
        {
            var no = SuperTween.Instance.To(1.010f, 1.004f, 0.07f, SetScale, Anim4);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim4()
        {
            var no = SuperTween.Instance.To(1.010f, 1, 0.03f, SetScale, Anim5);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim5()
        {
            // Scale and y tweens run together, and only the scale tween's callback moves the chain
            // on.
            var no = SuperTween.Instance.To(1, 0.99f, 0.528f, SetScale, Anim6);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(_offsetY, _offsetY - 7, 0.528f, SetOffsetY, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
        private void Anim6()
        {
            var no = SuperTween.Instance.To(0.99f, 1, 0.067f, SetScale, Anim7);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(_offsetY, _offsetY - 1, 0.067f, SetOffsetY, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }

        private void Anim7()
        {
            // Final step: fade out while y rises by 98, so y goes 0, -7, -8 and then 90. StopTween
            // then calls Dispose.
            var no = SuperTween.Instance.To(1, 0, 0.165f, SetAlpha, StopTween);
            SuperTween.Instance.SetTag(no, "Battle_tag");
            no = SuperTween.Instance.To(_offsetY, _offsetY + 98f, 0.165f, SetOffsetY, null);
            SuperTween.Instance.SetTag(no, "Battle_tag");
        }
    }
}
