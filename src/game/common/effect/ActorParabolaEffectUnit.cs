using System;
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace game.common.effect
{
    /// <summary>
    /// Flies a shot effect from the shooter to its target along a parabola: height is the top of
    /// the arc above the straight line, flyTime the seconds the flight takes. On arrival the effect
    /// is destroyed and onArrive gets the target and shot indexes.
    /// </summary>
    public class ActorParabolaEffectUnit
    {
        private readonly GameObject _effect;
        private readonly Vector3 _startPos;
        private readonly Vector3 _endPos;
        private readonly float _height;

        public ActorParabolaEffectUnit(GameObject effect, Vector3 startPos, Vector3 endPos, float height, float flyTime, Action<int, int> onArrive, int targetIndex, int shootIndex)
        {
            _effect = effect;
            _startPos = startPos;
            _endPos = endPos;
            _height = height;
            _effect.transform.position = startPos;
            int id = SuperTween.Instance.To(0, 1, flyTime, Move, () =>
            {
                GameObject.Destroy(_effect);
                if (onArrive != null)
                {
                    onArrive(targetIndex, shootIndex);
                }
            });
            SuperTween.Instance.SetTag(id, "Battle_tag");
        }

        /// <summary>
        /// t runs from 0 to 1; the effect looks along its path.
        /// </summary>
        private void Move(float t)
        {
            if (_effect == null)
            {
                return;
            }
            Vector3 pos = Vector3.Lerp(_startPos, _endPos, t);
            pos.y += _height * 4 * t * (1 - t);
            if (pos != _effect.transform.position)
            {
                _effect.transform.LookAt(pos);
            }
            _effect.transform.position = pos;
        }
    }
}
