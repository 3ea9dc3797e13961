/*
 * Orbits the camera on a sphere around lookAtPosition, driven by 2D offsets such as drag deltas.
 * Init stores the target, speed and angle limits, and CalcLocalSpace builds a frame centred on the
 * target from the camera's current position, which fixes the radius and the starting polar angle.
 * Move adds the scaled offset to the polar angle theta and azimuth alpha, clamping both or
 * wrapping alpha at exactly ±180°. It then places the camera at that point on the sphere and aims
 * it at the target. Angles can be saved to a stack or one slot and restored through
 * Move(Vector2.zero), and Init must run before Move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.rollcamera
{
    [RequireComponent(typeof(Camera))]
    public class RollCam : MonoBehaviour
    {

        [Range(0f, 1f)]
        public float Speed = 0.01f;

        [Range(-180f, 0f)]
        public float XMinInDegree = -180;

        [Range(0f, 180f)]
        public float XMaxInDegree = 180;

        /// <summary>
        /// The polar angle is measured from straight up, so 10 to 170 keeps the camera off the
        /// vertical axis.
        /// </summary>
        [Range(10f, 170f)]
        public float YMinInDegree = 10;

        [Range(10f, 170f)]
        public float YMaxInDegree = 170;



        public Vector3 lookAtPosition;

        /// <summary>
        /// Radian copies set by ResetRange. Move clamps against these, so later edits to the degree
        /// fields take effect only after ResetRange runs again.
        /// </summary>
        private float _xMinInRadians;
        private float _xMaxInRadians;
        private float _yMinInRadians;
        private float _yMaxInRadians;

        private float _alphaOffset;
        /// <summary>
        /// Maps the orbit frame (origin at the target, Y up) to world space; _InvLocalSpace maps
        /// world points back.
        /// </summary>
        Matrix4x4 _localSpace;

        Matrix4x4 _InvLocalSpace;
        /// <summary>
        /// Current polar angle from up and azimuth, both in radians. These are what the push/pop
        /// stack and the single saved slot hold.
        /// </summary>
        float _AccumulatedTheta;
        float _AccumulatedAlpha;
        float _Radius;


        Stack<KeyValuePair<float, float>> _AngleStack = new Stack<KeyValuePair<float, float>>();
        
        /// <summary>
        /// Zero means nothing is saved, and Init resets it to zero.
        /// </summary>
        private Vector2 _lastAngle = Vector2.zero;

        public void Init(float xMin, float xMax, float yMin, float yMax, Vector3 lookat, float speed = 0.01f)
        {
            _lastAngle = Vector2.zero;
            this.lookAtPosition = lookat;
            this.Speed = speed;
            this.ResetRange(xMin, xMax, yMin, yMax);
            this.CalcLocalSpace();
        }

        [ContextMenu("push")]
        public void PushState()
        {
            _AngleStack.Push(new KeyValuePair<float, float>(_AccumulatedTheta, _AccumulatedAlpha));
        }

        [ContextMenu("pop")]
        public void PopState()
        {
            if (_AngleStack.Count > 0)
            {
                var pair = _AngleStack.Pop();

                _AccumulatedTheta = pair.Key;
                _AccumulatedAlpha = pair.Value;

                // A zero offset applies the restored angles without adding movement, though Move
                // still clamps them to the current ranges.
                this.Move(Vector2.zero);
            }
        }




        public void SaveLastState()
        {
            _lastAngle = new Vector2(_AccumulatedTheta, _AccumulatedAlpha);
        }

        public void RecoverLastState()
        {
            // A saved state of exactly (0, 0) counts as empty and is not restored.
            if(_lastAngle != Vector2.zero)
            {
                _AccumulatedTheta = _lastAngle.x;
                _AccumulatedAlpha = _lastAngle.y;

                this.Move(Vector2.zero);
            }
        }

        private void ResetRange(float xMin, float xMax, float yMin, float yMax)
        {
            this.XMinInDegree = xMin;
            this.XMaxInDegree = xMax;
            this.YMinInDegree = yMin;
            this.YMaxInDegree = yMax;
            this.ResetRange();
        }

        private void ResetRange()
        {
            // Limits given in reverse are swapped. For example, xMin 90 and xMax −90 give −90..90
            // degrees.
            var degreePair = XMinInDegree < XMaxInDegree ? new KeyValuePair<float,float>(XMinInDegree, XMaxInDegree) : new KeyValuePair<float,float>(XMaxInDegree, XMinInDegree);
            _xMinInRadians = Mathf.Deg2Rad * degreePair.Key;
            _xMaxInRadians = Mathf.Deg2Rad * degreePair.Value;

            var anotherDegreePair = YMinInDegree < YMaxInDegree ? new KeyValuePair<float,float>(YMinInDegree, YMaxInDegree) : new KeyValuePair<float,float>(YMaxInDegree, YMinInDegree);
            _yMinInRadians = Mathf.Deg2Rad * anotherDegreePair.Key;
            _yMaxInRadians = Mathf.Deg2Rad * anotherDegreePair.Value;
        }

        private void CalcLocalSpace()
        {
            // Vector from the target to the camera; its length becomes the orbit radius. The
            // camera must not be straight above or below the target, or this cross product is
            // zero.
            Vector3 lookatVector = this.transform.position - lookAtPosition;
            Vector3 zAxis;
            // This cross product is horizontal and becomes local Z, and X = up × Z then points
            // horizontally toward the camera. For example, a camera at +X of the target gives Z =
            // (0,0,1) and X = (1,0,0).
            Vector3 xAxis = Vector3.Cross(lookatVector, Vector3.up);
            zAxis = xAxis.normalized;
            xAxis = Vector3.Cross(Vector3.up, zAxis).normalized;

            _localSpace.SetColumn(0, xAxis);
            _localSpace.SetColumn(1, Vector3.up);
            _localSpace.SetColumn(2, zAxis);
            _localSpace.SetColumn(3, new Vector4(lookAtPosition.x, lookAtPosition.y, lookAtPosition.z, 1));
            _InvLocalSpace = _localSpace.inverse;

            _Radius = lookatVector.magnitude;

            Vector3 localSpaceCamPosition = _InvLocalSpace.MultiplyPoint(this.transform.position);
            // Alpha starts at 0 because local X was built toward the camera. For example, a camera
            // level with the target has y = 0, so theta = π/2.
            _AccumulatedTheta = Mathf.Acos(localSpaceCamPosition.y / _Radius);
            _AccumulatedAlpha = 0;
        }

        public void Move(Vector2 offset)
        {
            offset *= Speed;
            // Horizontal input is inverted before it is added to alpha.
            offset.x = -offset.x;

            Vector3 localSpaceCamPosition = _InvLocalSpace.MultiplyPoint(this.transform.position);

            float theta = Mathf.Clamp(_AccumulatedTheta + offset.y, _yMinInRadians, _yMaxInRadians);

            float alpha = 0;
            // With limits of exactly ±π, passing one end jumps to the other for a full turn;
            // otherwise alpha stops at the limit. For example, alpha 3.1 plus 0.1 exceeds π, so
            // alpha becomes −π.
            if (_xMinInRadians == -Mathf.PI && _xMaxInRadians == Mathf.PI)
            {
                //当旋转角度范围刚好在正负180度时，突然减速出现去绘制另一个方向的bug
                if (_AccumulatedAlpha + offset.x < _xMinInRadians)
                {
                    alpha = _xMaxInRadians;
                }
                else if (_AccumulatedAlpha + offset.x > _xMaxInRadians)
                {
                    alpha = _xMinInRadians;
                }
                else
                {
                    alpha = Mathf.Clamp(_AccumulatedAlpha + offset.x, _xMinInRadians, _xMaxInRadians);
                }
            }
            else
            {
                alpha = Mathf.Clamp(_AccumulatedAlpha + offset.x, _xMinInRadians, _xMaxInRadians);
            }


            _AccumulatedTheta = theta;
            _AccumulatedAlpha = alpha;

            float sinTheta = Mathf.Sin(theta);
            float cosTheta = Mathf.Cos(theta);

            float sinAlpha = Mathf.Sin(alpha);
            float cosAlpha = Mathf.Cos(alpha);

            Vector3 newPosition = Vector3.zero;
            // Spherical to Cartesian in the local frame, with theta measured from +Y and alpha in
            // the X–Z plane from +X. For example, theta π/2 and alpha 0 give (R, 0, 0), the
            // starting direction.
            newPosition.x = _Radius * sinTheta * cosAlpha;
            newPosition.z = _Radius * sinTheta * sinAlpha;
            newPosition.y = _Radius * cosTheta;

            Vector3 transformPosition = _localSpace.MultiplyPoint(newPosition);
            this.transform.position = transformPosition;
            this.transform.LookAt(this.lookAtPosition);
        }

        private float CalcAlpha(float alpha, float offset)
        {
            float minAlpha = _alphaOffset + 2 * Mathf.PI + _xMinInRadians;
            float maxAlpha = _alphaOffset + 2 * Mathf.PI + _xMaxInRadians;
            alpha = Mathf.Clamp(alpha + 2 * Mathf.PI + offset, minAlpha, maxAlpha);
            return alpha - 2 * Mathf.PI;
        }
    }
}
