// Unity's script for handling spring bone collider.
using UnityEngine;

namespace UnityChan
{
	public class SpringCollider : MonoBehaviour
	{

		public float radius = 0.5f;

		/// <summary>
		/// Editor-only: shows the collider's radius when the object is selected.
		/// </summary>
		void OnDrawGizmosSelected ()
		{
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere (transform.position, radius);
		}
	}
}//UnityChan
