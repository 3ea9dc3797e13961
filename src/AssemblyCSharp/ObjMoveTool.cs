/*
 * Tweens transforms through SuperTween. The id/posId overloads read a saved position and rotation
 * from the hero's current fashion, scale them and pass them to the Vector3 overload. That overload
 * cancels any move it started earlier, tweens position and rotation together, and runs the
 * callback when the position tween ends. Because the ids are static, this cancel-and-replace
 * applies across all objects moved this way.
 */
using System;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using game.modules.fashion;
namespace AssemblyCSharp
{
	public class ObjMoveTool
	{
		/// <summary>
		/// id1 and id2 hold the ids of the running position and rotation tweens from the last move;
		/// both are zero when idle.
		/// </summary>
		static int id1 = 0;
		static int id2 = 0;
		static int id3 = 0;

		public ObjMoveTool()
		{
		}

		/// <summary>
		/// 摄像机移动到设置位置
		/// </summary>
		/// <param name="tran">摄像机Transform </param>
		/// <param name="time">移动时间 </param>
		/// <param name="id">英雄id宝宝id</param>
		/// <param name="posId">位置id</param>
		public static void GameObjectMoveRotation (Transform tran, float time, int id, int posId)
		{
			// The array holds fixed-point thousandths, x, y, z position followed by x, y, z Euler
			// rotation, so 1500 becomes 1.5. The rotation is unwrapped against the current Euler
			// angles so the turn takes the short way.
			int[] _posArr = FashionManager.Instance.GetHeroCurrentFashion(id).GetSelectPostionByID (posId);
			Vector3 pos = new Vector3 (_posArr [0] / 1.0f, _posArr [1] / 1.0f, _posArr [2] / 1.0f);
			Vector3 rot = new Vector3 (_posArr [3] / 1.0f, _posArr [4] / 1.0f, _posArr [5] / 1.0f);
			Vector3 roTemp = MathTool.getMinRoate (tran.eulerAngles, rot / 1000.0f);
			GameObjectMoveRotation (tran, time, pos / 1000.0f, roTemp,null);
		}

		public static void GameObjectMoveRotation (Transform tran, float time, int id, int posId, System.Action backCall)
		{
			int[] _posArr = FashionManager.Instance.GetHeroCurrentFashion(id).GetSelectPostionByID (posId);
			Vector3 pos = new Vector3 (_posArr [0] / 1.0f, _posArr [1] / 1.0f, _posArr [2] / 1.0f);
			Vector3 rot = new Vector3 (_posArr [3] / 1.0f, _posArr [4] / 1.0f, _posArr [5] / 1.0f);
			Vector3 roTemp = MathTool.getMinRoate (tran.eulerAngles, rot / 1000.0f);
			GameObjectMoveRotation (tran, time, pos / 1000.0f, roTemp, backCall);
		}

		/**
		 * 摄像机移动
		 * @param tran
		 * @param time
		 * @param pos
		 * @param lookAtTransform
		 * @param field
		 */
		public static void GameObjectMoveRotation(Transform tran, float time, Vector3 pos, Vector3 lookAtTransform, float field)
		{
			Action<Vector3> move = delegate(Vector3 v3) {
				tran.position = v3;
				tran.LookAt(lookAtTransform);
			};
			// Starts from Camera.main's position rather than tran's, and isn't tracked in id1, so
			// the cancel-and-replace in the callback overload doesn't stop it. lookAtTransform is
			// a point that tran is aimed at on every step.
			SuperTween.Instance.To (Camera.main.transform.position, pos, time, move, null);
		}

		/// <summary>
		/// 场景物体移动
		/// </summary>
		/// <param name="tran">tran</param>
		/// <param name="time">time</param>
		/// <param name="pos">pos</param>
		/// <param name="rot">rot</param>
		/// <param name="backCall">backCall</param>
		public static void GameObjectMoveRotation(Transform tran,float time,Vector3 pos,Vector3 rot,System.Action backCall)
		{
			//清除还在执行的动作
			if (id1 > 0) {
				SuperTween.Instance.Remove (id1);
				SuperTween.Instance.Remove (id2);
				SuperTween.Instance.Remove (id3);
				id1 = 0;
				id2 = 0;
				id3 = 0;
			}
			// Attached to the position tween only; both tweens share the same duration, so this
			// callback marks the end of the whole move.
			Action complete = delegate() {
				id1 = 0;
				id2 = 0;
				id3 = 0;
				if(backCall != null)
				{
					backCall();
				}
			};
			Action<Vector3>move = delegate(Vector3 v3) {
				tran.position = v3;
			};
			//启动位置动作
			id1 = SuperTween.Instance.To(tran.position, pos , time, move, complete);
			Action<Vector3>moveRot = delegate(Vector3 v3) {
				tran.eulerAngles = v3;
			};
			//启动旋转动作
			id2 = SuperTween.Instance.To(tran.eulerAngles, rot, time, moveRot, null);
		}
	}
}
