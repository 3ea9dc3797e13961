/*
 * Moves the main camera in its X/Y plane from the gyroscope's rotation rate, keeping the
 * accumulated offset inside a width-by-height ellipse and bouncing off its edge. OnEnable enables
 * the gyro, finds the "MainCamLookAt" target, places it, and resets the motion state. FixedUpdate
 * then integrates a damped speed, mapping the ellipse to a unit circle for the boundary test.
 * LateUpdate keeps the camera looking at the target.
 */
using UnityEngine;

namespace utils
{
	// 用持有陀螺仪设备的移动，旋转一个受约束的锚点
	// 以此为轴心，移动相机，在有限旋转角度的情况下模拟 全X，全Z的角度范围

	public class CamGyroscope : MonoBehaviour
	{
		// 陀螺仪是否有效
		public bool GyroEnabled { get { return SystemInfo.supportsGyroscope;} }

		//锚点大小
		public float width = 1.0f;
		/// <summary>
		/// Half-axes of the ellipse. They must be non-zero because ElipseToCircle divides by them.
		/// </summary>
		public float height = 0.5f;

		/// <summary>
		/// Speed is multiplied by this every fixed step. At 0.9, ten steps without input leave
		/// about 35%.
		/// </summary>
		public float falloff = 0.9f;
		//衰减系数

		public float bounceFalloff = 0.6f;
		//碰撞衰减系数

		public float inputScaleX = 1.0f;
		public float inputScaleY = 1.0f;
		//输入的系数

		public Vector2 pos = Vector2.zero;

		// 瞄准目标
		public Transform Target;
        /// <summary>
        /// Local position given to the target each time RecalcPosition runs.
        /// </summary>
        public Vector3 TargetPos;
		public Transform Control;

		//速度
		public Vector2 speed;

		public Vector2 DebugOffset;

		private bool canUpdate = false;
		void Awake ()
		{

		}
	
		void OnEnable ()
		{
			if(GyroEnabled)
			{
				Input.gyro.enabled = true;
			}

			// 计算下实时位置
			RecalcPosition();
		}

		// 计算下实时位置
		void RecalcPosition()
		{
			GameObject go = GameObject.FindWithTag("MainCamLookAt");
			// Without a tagged object, canUpdate keeps its previous value and the camera is not
			// driven.
			if (go == null)
				return;
			Target = go.transform;
			Target.localPosition = TargetPos;
			Control = Camera.main.transform;

			// pos is the offset accumulated since enabling. The camera's own position is not
			// reset.
			pos = Vector2.zero;
			speed = Vector2.zero;

			DebugOffset = Vector2.zero;

			canUpdate = true;
		}
	
		void OnDisable ()
		{
			if(GyroEnabled)
			{
				Input.gyro.enabled = false;
			}

			canUpdate = false;
		}

		void FixedUpdate ()
		{
			if(canUpdate && Control != null && Target != null)
			{
				UpdateMove();
			}
		}

		void LateUpdate ()
		{
			if (Control != null && Target != null)
			{
				// Runs after movement so the camera faces the target in the same frame, using its
				// current up vector.
				Control.LookAt(Target, Control.transform.up);
			}
		}
	
		void UpdateMove()
		{
			Vector2 input = Vector2.zero;

			// 如果是设备
			if(GyroEnabled)
			{
				Vector3 v = Input.gyro.rotationRateUnbiased;
				
				// Rotation around the device Y axis drives horizontal motion, and rotation around
				// X drives vertical motion. Without a gyro, input stays zero and speed only
				// decays.
				input.x = v.y;
				input.y = Input.gyro.rotationRateUnbiased.x;
			}

			input.x *= inputScaleX;
			input.y *= inputScaleY;

			speed += input;
			speed *= falloff;

			// Small speeds snap to zero and skip the move, so motion stops completely.
			if(speed.magnitude < 0.01f)
			{
				speed = Vector2.zero;
				return;
			}

			Vector2 tmppos = speed * Time.deltaTime + pos;
			
			// Scaling to a unit circle turns the boundary test into length ≤ 1. For example, with
			// width 1 and height 0.5, (0.5, 0.25) becomes (0.5, 0.5).
			Vector2 p1 = ElipseToCircle(tmppos);
			Vector2 p2 = ElipseToCircle(pos);
			
			Vector2 hitpoint;
			
			//是否与边界相交
			if (CircleLinesegmentInteract(p2, p1, out hitpoint))
			{
				// 计算碰撞面的法向和反射向量，以此速度衰减，反射
				Vector2 line = hitpoint - p1;
				// Points from the hit point toward the origin, which is the inward normal of the
				// circle.
				Vector2 na = - hitpoint;
				Vector2 normal = na.normalized;

				line = CalcReflect(line, normal);
				line *= bounceFalloff;

				// The new direction is the damped, reflected overshoot plus the inward normal, at
				// the old magnitude. It is then scaled by bounceFalloff again.
				speed = (line + normal).normalized * speed.magnitude;
				speed *= bounceFalloff;
				
				// The new point is the hit point moved by the reflected overshoot, in circle
				// space.
				p1 = hitpoint + line;
			}
			
			tmppos = CircleToElipse(p1);
			
			Vector2 offset = tmppos - pos;
			pos += offset;
			
			//改变相机位置
			Control.position = Control.position + new Vector3(offset.x, offset.y, 0);
		}

		// 计算圆内的线段与圆边的交点
		bool CircleLinesegmentInteract(Vector2 p1, Vector2 p2, out Vector2 pos)
		{
			//已经在圆内了, 不相交
			if (p2.magnitude <= 1.0f)
			{
				pos = Vector2.zero;
				return false;
			}
			
			float x1 = p1.x;
			float y1 = p1.y;

			float x2 = p2.x;
			float y2 = p2.y;

			float dx = x2 - x1;
			float dy = y2 - y1;
			
			float dr = Mathf.Sqrt(dx * dx + dy * dy);
			// Line–unit-circle intersection: D is the cross product of the endpoints, and the
			// discriminant is dr² − D².
			float d = x1 * y2 - x2 * y1;

			float r2r2 = dr * dr - d * d;
			
			if (r2r2 < 0)
			{
				// 说明不相交，指圆内的直线，不需要计算
				pos = Vector2.zero;
				return false;
			}
			
			r2r2 = Mathf.Sqrt(r2r2);
			
			if (r2r2 > 0)
			{
				int juge = dy < 0 ? -1 : 1;

				//有2交点，任选一个
				pos.x = (d * dy + juge*dx * r2r2) / (dr * dr);
				pos.y = ( - d * dx + Mathf.Abs(dy) * r2r2) / (dr * dr);
				
				//大于90度
				if( Vector2.Dot(pos - p1, p2 - p1) < 0)
				{
					pos.x = (d * dy - juge*dx * r2r2) / (dr * dr);
					pos.y = ( - d * dx - Mathf.Abs(dy) * r2r2) / (dr * dr);
				}
				
				return true;
			}
			else
			{
				//相切, 原点开始
				pos = p1;
				
				return true;
			}
		}

		// 计算反射方向
		public Vector2 CalcReflect(Vector2 v, Vector2 n)
		{
			// Equals 2(v·n)n − v, which mirrors v about the normal. For example, v=(1,0) and
			// n=(0,1) give (−1,0).
			return v + 2*(Vector2.Dot(v, n) * n - v);
		}

		// 将eclipse投影到单位圆
		private Vector2 ElipseToCircle(Vector2 pos)
		{
			pos.x *= 1 / width;
			pos.y *= 1 / height;
			return pos;
		}
		
		// 将单位圆投影到eclipse
		private Vector2 CircleToElipse(Vector2 pos)
		{
			pos.x *= width;
			pos.y *= height;
			return pos;
		}
	}
}
