/*
 * Small numeric helpers: angle unwrapping for tweens, percentage rolls on UnityEngine.Random, and
 * truncation to one decimal place.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
	public class MathTool
	{
		public MathTool ()
		{
		}

		public static Vector3 getMinRoate(Vector3 startRotate, Vector3 endRotate)
		{
			Vector3 lookRotation;
			double initR;
			// For each axis, shifts end by the multiple of 360 nearest to start: start 350 and end
			// 10 give 370, a 20-degree turn instead of 340.
			initR = (startRotate.x - endRotate.x) / 360.0;
			initR = Math.Round (initR);
			lookRotation.x = ((float)(endRotate.x + initR * 360));
			initR = (startRotate.y - endRotate.y) / 360.0;
			initR = Math.Round (initR);
			lookRotation.y = ((float)(endRotate.y + initR * 360));
			initR = (startRotate.z - endRotate.z) / 360.0;
			initR = Math.Round (initR);
			lookRotation.z = ((float)(endRotate.z + initR * 360));

			return lookRotation;
		}


		/// <summary>
		/// 触发概率判定 发动概率
		/// </summary>
		public static bool canTrigger(double firstValue, double secondValue)
		{

			firstValue = (firstValue > 0) ? firstValue : 0;
			secondValue = (secondValue > 0) ? secondValue : 1;
			// Two rolls: first Random.value×100 <= first, then a draw in [0, first+second] <=
			// first. With first 20 and second 80 the chance is 0.2 × 0.2 = 4%.
			float  randomFloat = UnityEngine.Random.value * 100;
			if (randomFloat <= firstValue)
			{
				randomFloat = (float)(UnityEngine.Random.value * (firstValue + secondValue));
				if (randomFloat <= firstValue)
				{
					return true;
				}
				return false;
			}
			return false;
		}
		
		/// <summary>
		/// 触发概率判定
		/// </summary>
		public static bool canTrigger(double rate)
		{
			
			float  randomFloat = UnityEngine.Random.value * 100;
			
			// rate is a percentage: 100 or more always passes, and a negative rate never does.
			return randomFloat <= rate;
		}

		public static double GetPointOneNum(double num)
		{
			// Truncates toward zero: 3.27 gives 3.2 and -3.27 gives -3.2.
			return (int)( num * 10) / 10.0;
		}
	}
}
