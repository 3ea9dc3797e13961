/*
 * Adds spring-bone physics to a role GameObject from HeroSpringBoneObj config, unless role physics
 * is set to close. It first builds named SpringCollider objects under child transforms, then adds
 * a SpringBone to each configured bone. Each bone is linked to colliders by name through the
 * shared dictionary and registered with the SpringManager added to the role.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using game.modules.performance;
using UnityChan;
using UnityEngine;

namespace game.common.manager
{
    public class RoleSpringBoneManager
    {
        private static RoleSpringBoneManager _instance;

        public static RoleSpringBoneManager Instance
        {
            get
            {
                return _instance ?? (_instance = new RoleSpringBoneManager());
            }
        }

        /// <summary>
        /// Collider name to component for the current AddSpringBone call only. It is cleared at the
        /// start of each call, so bone entries can name only colliders from the same config.
        /// </summary>
        private Dictionary<string, SpringCollider> _colliders; 

        public RoleSpringBoneManager()
        {
            _colliders = new Dictionary<string, SpringCollider>();
        }

        public void AddSpringBone(GameObject role, ModelObj modelObj)
        {
            if (DOAPerformance.Instance.RolePhysics == DOAPerformance.RolePhysicsType.close)
            {
                return;
            }

            // A Spring_bone_id of 0 or below means the model has no spring bones.
            if (modelObj.Spring_bone_id > 0)
            {
                _colliders.Clear();

                SpringManager sm = role.AddComponent<SpringManager>();
                HeroSpringBoneObj heroSpringBoneObj = StaticData.GetData<HeroSpringBoneObj>(modelObj.Spring_bone_id);

                for (int i = 0; i < heroSpringBoneObj.collider.Length; i++)
                {
                    // A collider entry is "name%childPath"; the new object is parented under the
                    // child that PublicTools.FindChild locates on the role.
                    string[] s = heroSpringBoneObj.collider[i].Split('%');
                    GameObject o = new GameObject(s[0],typeof(SpringCollider));
                    GameObject father = PublicTools.FindChild(role, s[1]);
                    o.transform.SetParent(father.transform, false);
                    // collider_pos is read by the same index as collider and holds "x%y%z%radius";
                    // the first three set the local position and the fourth sets the collider
                    // radius.
                    string[] s1 = heroSpringBoneObj.collider_pos[i].Split('%');
                    o.transform.localPosition = new Vector3(
                        (float)System.Convert.ToDouble(s1[0]), 
                        (float)System.Convert.ToDouble(s1[1]), 
                        (float)System.Convert.ToDouble(s1[2]));
                    SpringCollider sc = o.GetComponent<SpringCollider>();
                    sc.radius = (float) System.Convert.ToDouble(s1[3]);
                    // Dictionary.Add throws if two colliders in one config share a name.
                    _colliders.Add(s[0],sc);
                }

                for (int i = 0; i < heroSpringBoneObj.all_bones.Length; i++)
                {
                    string[] s = heroSpringBoneObj.all_bones[i].Split('%');
                    GameObject boneObj = PublicTools.FindChild(role, s[0]);
                    SpringBone sb = boneObj.AddComponent<SpringBone>();
                    // bone_content is read by the same index as all_bones and holds
                    // "radius%stiffness%axisX"; only the x component of boneAxis comes from
                    // config.
                    string[] s1 = heroSpringBoneObj.bone_content[i].Split('%');
                    sb.boneAxis = new Vector3((float) System.Convert.ToDouble(s1[2]), 0, 0);
                    sb.radius = (float) System.Convert.ToDouble(s1[0]);
                    sb.stiffnessForce = (float) System.Convert.ToDouble(s1[1]);
                    sb.child = PublicTools.FindChild(role, s[1]).transform;

                    // bone_collider lists collider names separated by '%'; the entry "0" stands
                    // for no collider and is skipped.
                    string[] s2 = heroSpringBoneObj.bone_collider[i].Split('%');
                    for (int j = 0; j < s2.Length; j++)
                    {
                        if (s2[j].Equals("0"))
                            continue;
                        sb.colliders.Add(_colliders[s2[j]]);
                    }
                    sm.springBones.Add(sb);
                }
            }
        }
    }
}
