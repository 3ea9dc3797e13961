/*
 * Plays one configured effect, possibly several times. PlayEffect reads the effect's static
 * config, then LoadEffect requests its prefab from GameObjectFactory. In the load callback, the
 * instance is placed, its sequence index is recorded and it is subscribed to its effect_hit,
 * effect_start and effect_stop events. With a SkillObj, one instance is loaded per injure point,
 * and each further load is scheduled gap later through SuperTween. Hit events report the instance
 * index through the caller's callback. A stop event destroys that instance, and the stop of the
 * instance indexed _num - 1 or higher removes the whole unit from EffectManager, which then calls
 * Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.superFunction;
using game.modules.performance;
using Assets.Scripts.lib.publicTools;

namespace game.common.effect
{
    public class EffectUnit
    {

        private EffectObj _effectObj;
        private GameObject _carrierGo;
        private GameObject _cameraObj;
        private Action<int> _callBack;

        private string _path;
        /// <summary>
        /// Counts the loads already started, which is also the index the next load will get.
        /// </summary>
        private int _effectIndex = 0;
        /// <summary>
        /// Maps each live instance to the index of the load that created it, so hit and stop events
        /// can report and check which instance they came from.
        /// </summary>
        private Dictionary<GameObject, int> _effectDic;
        private SkillObj _skillObj;
        /// <summary>
        /// Number of instances to load. It stays 0 without a SkillObj, and a single instance is
        /// still loaded in that case.
        /// </summary>
        private int _num;
        public GameObject EffectObj;
        private Action<EffectUnit> _loadEffectOk;
        public bool MyDestroy;

        public EffectObj EffectConfig
        {
            get
            {
                return _effectObj;
            }
        }

        public void PlayEffect(int eid, GameObject go, Action<int> callBack, SkillObj skillObj, Action<EffectUnit> loadEffectOk)
        {
            _effectObj = StaticData.GetData<EffectObj>(eid);

            _carrierGo = go;
            _callBack = callBack;
            _loadEffectOk = loadEffectOk;
            _path = "Assets/Prefabs/Effect/" + _effectObj.name + ".prefab";
            _effectDic = new Dictionary<GameObject, int>();
            _skillObj = skillObj;
            if (_skillObj != null)
            {
                _num = _skillObj.injure_point_list.Length;
            }
            LoadEffect();
        }

        private void LoadEffect()
        {
            // The index is copied before incrementing, so each load callback records its own index
            // even if it runs after later loads have started.
            int tempIndex = _effectIndex;
            _effectIndex++;
            Action<GameObject> fun = (go) =>
            {
                EffectObj = go;

                if (_effectObj.place_type == 0)
                {
                    go.transform.SetParent(DOALayerManager.Instance.EffectLayer.transform, false);
                    Vector3 pos = _carrierGo.transform.position;
                    Vector3 angles = _carrierGo.transform.eulerAngles;
                    // eff_offset holds six values in thousandths: three for a position in the
                    // carrier's local space and three Euler angles. For example, 1500 becomes 1.5
                    // units or 1.5 degrees. With fewer than six entries, the carrier's own pose is
                    // used.
                    if (_effectObj.eff_offset.Length >= 6)
                    {
                        pos = _carrierGo.transform.TransformPoint(new Vector3(_effectObj.eff_offset[0] / 1000f, _effectObj.eff_offset[1] / 1000f, _effectObj.eff_offset[2] / 1000f));
                        angles = (_carrierGo.transform.rotation * Quaternion.Euler(_effectObj.eff_offset[3] / 1000f, _effectObj.eff_offset[4] / 1000f, _effectObj.eff_offset[5] / 1000f)).eulerAngles;
                    }
                    if (_effectObj.radios > 0)
                    {
                        // Random.value lies in [0, 1], so x and z each move by a uniform amount in
                        // [-radios, radios]. With radios 2, the shift is anywhere from -2 to 2.
                        pos.x = pos.x + (_effectObj.radios - 2 * UnityEngine.Random.value * _effectObj.radios);
                        pos.z = pos.z + (_effectObj.radios - 2 * UnityEngine.Random.value * _effectObj.radios);
                    }
                    go.transform.position = pos;
                    go.transform.eulerAngles = angles;
                }
                else if (_effectObj.place_type == 1)
                {
                    // Type 1 passes the carrier, the instance and the joint name to
                    // PublicTools.AddChild, then applies the offset as a local pose.
                    PublicTools.AddChild(_carrierGo, go, _effectObj.joint_name);
                    if (_effectObj.eff_offset.Length >= 6)
                    {
                        go.transform.localPosition = new Vector3(_effectObj.eff_offset[0] / 1000f, _effectObj.eff_offset[1] / 1000f, _effectObj.eff_offset[2] / 1000f);
                        go.transform.localEulerAngles = new Vector3(_effectObj.eff_offset[3] / 1000f, _effectObj.eff_offset[4] / 1000f, _effectObj.eff_offset[5] / 1000f);
                    }
                }
                else if (_effectObj.place_type == 2)
                {
                    go.transform.SetParent(DOALayerManager.Instance.EffectLayer.transform, false);
                    // Type 2 places the effect at the named joint's world position. The rotation
                    // comes from the carrier unless an offset is set, in which case both position
                    // and rotation are taken relative to the joint.
                    GameObject joint = PublicTools.FindChild(_carrierGo, _effectObj.joint_name);
                    Vector3 pos = joint.transform.position;
                    Vector3 angles = _carrierGo.transform.eulerAngles;
                    if (_effectObj.eff_offset.Length >= 6)
                    {
                        pos = joint.transform.TransformPoint(new Vector3(_effectObj.eff_offset[0] / 1000f, _effectObj.eff_offset[1] / 1000f, _effectObj.eff_offset[2] / 1000f));
                        angles = (joint.transform.rotation * Quaternion.Euler(_effectObj.eff_offset[3] / 1000f, _effectObj.eff_offset[4] / 1000f, _effectObj.eff_offset[5] / 1000f)).eulerAngles;
                    }
                    go.transform.position = pos;
                    go.transform.eulerAngles = angles;
                }
                else if (_effectObj.place_type == 3)
                {
                    go.transform.SetParent(DOALayerManager.Instance.EffectLayer.transform, false);
                    Vector3 pos = _carrierGo.transform.position;
                    Vector3 angles = _carrierGo.transform.eulerAngles;
                    if (_effectObj.eff_offset.Length >= 6)
                    {
                        pos = _carrierGo.transform.TransformPoint(new Vector3(_effectObj.eff_offset[0] / 1000f, _effectObj.eff_offset[1] / 1000f, _effectObj.eff_offset[2] / 1000f));
                        angles = (_carrierGo.transform.rotation * Quaternion.Euler(_effectObj.eff_offset[3] / 1000f, _effectObj.eff_offset[4] / 1000f, _effectObj.eff_offset[5] / 1000f)).eulerAngles;
                    }

                    // Type 3 keeps the carrier-based pose but fixes the world height at 1.8,
                    // without the random spread used by type 0.
                    pos.y = 1.8f;
                    go.transform.position = pos;
                    go.transform.eulerAngles = angles;
                }
                else if (_effectObj.place_type == 4)
                {
                    // Type 4 parents the effect straight to the carrier with worldPositionStays
                    // false, so it follows the carrier. Other place_type values get no parenting
                    // or placement here.
                    go.transform.SetParent(_carrierGo.transform, false);
                    if (_effectObj.eff_offset.Length >= 6)
                    {
                        go.transform.localPosition = new Vector3(_effectObj.eff_offset[0] / 1000f, _effectObj.eff_offset[1] / 1000f, _effectObj.eff_offset[2] / 1000f);
                        go.transform.localEulerAngles = new Vector3(_effectObj.eff_offset[3] / 1000f, _effectObj.eff_offset[4] / 1000f, _effectObj.eff_offset[5] / 1000f);
                    }
                }
                if (_effectObj.joint_sub != null && _effectObj.joint_sub.Length > 0)
                {
                    for (int i = 0; i < _effectObj.joint_sub.Length; i++)
                    {
                        // Each joint_sub entry reads "effectChild%carrierNode". The named part of
                        // the effect is moved under the named carrier node and keeps its local
                        // transform.
                        string[] data = _effectObj.joint_sub[i].Split('%');
                        GameObject elemGo = PublicTools.FindChild(go, data[0]);
                        GameObject parentGo = PublicTools.FindChild(_carrierGo, data[1]);
                        elemGo.transform.SetParent(parentGo.transform, false);
                    }
                }
                _effectDic.Add(go, tempIndex);
                // The load notification fires at most once, for the first instance that finishes
                // loading.
                if (_loadEffectOk != null)
                {
                    _loadEffectOk(this);
                    _loadEffectOk = null;
                }
                AddEventListener(go);
            };
            GameObjectFactory.Instance.GetGameObject(_path, fun, true);
            if (!string.IsNullOrEmpty(_effectObj.camera_effect))
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/" + _effectObj.camera_effect + ".prefab", (cameraObj) =>
                {
                    // Each load brings its own camera effect, and a newer one destroys the
                    // previous one, so at most one is held. It sits under the main camera's parent
                    // with the camera's local pose.
                    if (_cameraObj != null)
                    {
                        UnityEngine.Object.Destroy(_cameraObj);
                    }
                    _cameraObj = cameraObj;
                    _cameraObj.transform.SetParent(Camera.main.transform.parent, false);
                    _cameraObj.transform.localPosition = Camera.main.transform.localPosition;
                    _cameraObj.transform.localEulerAngles = Camera.main.transform.localEulerAngles;
                }, true);
            }
            // After the first call, _effectIndex is 1, so _num 3 schedules two more loads and _num
            // 0 or 1 schedules none.
            if (_num > _effectIndex)
            {
                Action funNext = LoadEffect;
                int id = SuperTween.Instance.DelayCall(_effectObj.gap, funNext);
                SuperTween.Instance.SetTag(id, "Battle_tag");
            }

        }

        private void AddEventListener(GameObject go)
        {

            SuperFunction.Instance.AddEventListener(go, "effect_hit", effectHitHandler);
            SuperFunction.Instance.AddEventListener(go, "effect_start", effectStartHandler);
            SuperFunction.Instance.AddEventListener(go, "effect_stop", effectStopHandler);

        }

        private void effectHitHandler(SuperEvent e)
        {

            // Reports the index of the instance that raised the hit, for example 1 for the second
            // loaded instance.
            _callBack(_effectDic[e.target]);
        }

        private void effectStartHandler(SuperEvent e)
        {
        }

        private void effectStopHandler(SuperEvent e)
        {
            GameObject go = e.target;
            if (_effectObj.joint_sub != null && _effectObj.joint_sub.Length > 0)
            {
                for (int i = 0; i < _effectObj.joint_sub.Length; i++)
                {
                    string[] data = _effectObj.joint_sub[i].Split('%');
                    // Moves the re-parented parts back under the stopped instance
                    // before destroying it, since they would otherwise stay on the carrier.
                    GameObject elemGo = PublicTools.FindChild(_carrierGo, data[0]);
                    elemGo.transform.SetParent(go.transform, false);

                }
            }
            // The index is read before the entry is removed. With _num 3, the stop of index 2
            // deletes the unit. With _num 0, the test is against -1, so the first stop deletes it.
            int index = _effectDic[go];
            SuperFunction.Instance.RemoveEventListener(go);
            _effectDic.Remove(go);
            UnityEngine.Object.Destroy(go);
            if (_cameraObj != null)
            {
                UnityEngine.Object.Destroy(_cameraObj);
            }
            if (index >= _num - 1)
            {
                EffectManager.Instance.DeleteEffect(this);
            }
        }

        public void Destroy()
        {
            // Removes listeners from every instance still in the dictionary and destroys it, along
            // with the camera effect.
            foreach (GameObject go in _effectDic.Keys)
            {
                SuperFunction.Instance.RemoveEventListener(go);
                UnityEngine.Object.Destroy(go);
                if (_cameraObj != null)
                {
                    UnityEngine.Object.Destroy(_cameraObj);
                }
            }
            _effectDic.Clear();
        }
    }
}
