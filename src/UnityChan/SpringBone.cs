// The bone SpringManager drives and SpringCollider pushes (written from their callers): each
// UpdateSpring moves a simulated tip toward where the bone points at rest (stiffness), keeps it at
// the bone's length, pushes it out of the colliders, and turns the bone toward it.
using UnityEngine;
using System.Collections.Generic;

namespace UnityChan
{
	public class SpringBone : MonoBehaviour
	{
		public Transform child;
		public Vector3 boneAxis = new Vector3 (-1.0f, 0.0f, 0.0f);
		public float radius = 0.05f;
		public float stiffnessForce = 0.01f;
		public List<SpringCollider> colliders = new List<SpringCollider> ();

		private Quaternion restRotation;
		private Vector3 tip;
		private bool started;

		void Start ()
		{
			Begin ();
		}

		private void Begin ()
		{
			started = true;
			restRotation = transform.localRotation;
			tip = child != null ? child.position : transform.position + transform.rotation * boneAxis;
		}

		public void UpdateSpring ()
		{
			if (child == null)
				return;
			if (!started)
				Begin ();

			transform.localRotation = restRotation;
			Vector3 origin = transform.position;
			float length = Vector3.Distance (origin, child.position);
			if (length <= 0f)
				return;

			Vector3 restTip = origin + (transform.rotation * boneAxis).normalized * length;
			tip = tip + (restTip - tip) * Mathf.Clamp01 (stiffnessForce);
			tip = origin + (tip - origin).normalized * length;

			for (int i = 0; i < colliders.Count; ++i) {
				SpringCollider collider = colliders [i];
				if (collider == null)
					continue;
				Vector3 away = tip - collider.transform.position;
				float minDistance = radius + collider.radius;
				if (away.magnitude > 0f && away.magnitude < minDistance)
					tip = origin + (collider.transform.position + away.normalized * minDistance - origin).normalized * length;
			}

			transform.rotation = Quaternion.FromToRotation (transform.rotation * boneAxis, tip - origin) * transform.rotation;
		}
	}
}//UnityChan
