// Unity's script for handling spring bones and colliders.
using UnityEngine;
using System.Collections.Generic;

namespace UnityChan
{
	public class SpringManager : MonoBehaviour
	{
	
		public float dynamicRatio = 1.0f;
		public List<SpringBone> springBones = new List<SpringBone> ();

		// Use this for initialization
		void Start ()
		{
		}
	
		// LateUpdate is called once per frame
		void LateUpdate ()
		{
			// LateUpdate runs after animation, so the springs act on this frame's pose. Bones
			// update in list order.
			for (int i = 0; i < springBones.Count; ++i) {
				springBones [i].UpdateSpring ();	
			}
		}
	}
} //UnityChan
