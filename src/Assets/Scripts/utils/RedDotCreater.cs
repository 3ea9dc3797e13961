/*
 * Lazily created singleton that pools red-dot badges per RedDotType and keeps at most one visible
 * dot for each type and carrier pair. A show request returns early if that pair already has a dot;
 * otherwise it takes a pooled dot or loads the prefab through a callback, and re-checks inside the
 * callback because another request may have filled the pair meanwhile. A hide moves the dot from
 * the visible map into the pool list under an inactive container. Loaded dots report their own
 * destruction so both maps drop them, and Dispose destroys every tracked dot and empties both
 * maps.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;

namespace Assets.Scripts.utils
{
    public class RedDotCreater : IDisposable
    {
        private static RedDotCreater _instance;
        public static RedDotCreater Instance
        {
            // Built on first access; Dispose empties its maps but leaves this instance in place
            // for later calls.
            get { return _instance ?? (_instance = new RedDotCreater()); }
        }

        /// <summary>
        /// Parent of all pooled dots; being inactive, it hides them without touching each dot's own
        /// active flag.
        /// </summary>
        private GameObject m_goContainer;
        /// <summary>
        /// Type, then carrier, then dot. The inner Dictionary.Add throws on a repeated carrier, so
        /// every add is preceded by a lookup.
        /// </summary>
        private Dictionary<RedDotType, Dictionary<GameObject, RedDot>> m_showRedDotDic;
        /// <summary>
        /// Idle dots per type; entries are taken from the front.
        /// </summary>
        private Dictionary<RedDotType, List<RedDot>> m_hideRedDotList;
        /// <summary>
        /// Indexed by the integer value of RedDotType, so order must follow the enum, with null for
        /// a type without a prefab.
        /// </summary>
        private string[] m_redDotPaths;

        private GameObject goContainer
        {
            get
            {
                if(m_goContainer == null)
                {
                    // Unity's overloaded == also treats a destroyed object as null, so the
                    // container is rebuilt if something destroyed it.
                    m_goContainer = new GameObject("RedDotPool");
                    m_goContainer.SetActive(false);
                }
                return m_goContainer;
            }
        }

        private RedDotCreater()
        {
            // 需要根据RedDotType的类型顺序填入红点路径（没有设置则给null）
            m_redDotPaths = new string[2]{"Assets/Prefabs/GUI/UINormalRedDotPrefab.prefab","Assets/Prefabs/GUI/UINormalGreenDotPrefab.prefab"};
            
            m_showRedDotDic = new Dictionary<RedDotType, Dictionary<GameObject, RedDot>>();
            m_hideRedDotList = new Dictionary<RedDotType, List<RedDot>>();
        }

        private string GetRedPath(RedDotType redDotType)
        {
            // A type at or past the array end logs an error and returns null; AsyncLoadRedDot then
            // loads nothing, and the caller's callback never runs.
            if (m_redDotPaths.Length > (int)redDotType)
            {
                return m_redDotPaths[(int)redDotType];
            }

            SuperDebug.LogErrorFormat( "红点类型对应的路径不存在");
            return null;
        }


        /// <summary>
        /// 获得红点（从对象池）
        /// </summary>
        /// <param name="redDotType">红点类型</param>
        private void GetRedDot(RedDotType redDotType, Action<RedDot> callback)
        {
            if(m_hideRedDotList.ContainsKey(redDotType) && m_hideRedDotList[redDotType].Count > 0)
            {
                // With no callback the pooled dot stays in the list rather than being taken and
                // lost.
                if (callback != null)
                {
                    RedDot redDot = m_hideRedDotList[redDotType][0];
                    m_hideRedDotList[redDotType].RemoveAt(0);
                    callback(redDot);
                }
            }
            else
            {
                // Only freshly loaded dots get the destroy hook; pooled dots already carry it from
                // their own load.
                AsyncLoadRedDot(redDotType, redDot =>
                {
                    redDot.onDestroy = OnDestroyRedDot;
                    if(callback != null)
                    {
                        callback(redDot);
                    }
                });
            }
        }

        private void AsyncLoadRedDot(RedDotType redDotType, Action<RedDot> callback)
        {
            string redDotPath = GetRedPath(redDotType);
            if (string.IsNullOrEmpty(redDotPath))
            {
                return;
            }
            GameObjectFactory.Instance.GetGameObject(redDotPath, (go) =>
            {
                var redDot = go.GetComponent<RedDot>();
                // The RedDot component is added at runtime when the prefab lacks one, so any
                // prefab with an Image works.
                if (redDot == null)
                {
                    redDot = go.AddComponent<RedDot>();
                }
                redDot.redDotType = redDotType;
                if (callback != null)
                {
                    callback(redDot);
                }
            }, true, true);
        }


        /// <summary>
        /// 回收红点
        /// </summary>
        private void RecycleRedDot(RedDot redDot)
        {
            // The list for a type is created on its first recycle.
            if (!m_hideRedDotList.ContainsKey(redDot.redDotType))
            {
                m_hideRedDotList.Add(redDot.redDotType, new List<RedDot>());
            }
            m_hideRedDotList[redDot.redDotType].Add(redDot);

            // Passing false keeps the dot's local layout values instead of converting to world
            // space; the next Show reparents it and sets fresh anchors.
            redDot.transform.SetParent(goContainer.transform, false);
            // Clearing the carrier makes OnDestroyRedDot skip the visible-map lookup for a pooled
            // dot.
            redDot.Hide();
        }

        /// <summary>
        /// 添加显示红点
        /// </summary>
        private void AddShowRedDot(GameObject carrier, RedDot redDot)
        {
            if (redDot == null || carrier == null)
                return;

            if (!m_showRedDotDic.ContainsKey(redDot.redDotType))
            {
                m_showRedDotDic.Add(redDot.redDotType, new Dictionary<GameObject, RedDot>());
            }
            // Throws if the carrier already has a dot of this type; both show paths check
            // GetShowRedDot just before this.
            m_showRedDotDic[redDot.redDotType].Add(carrier, redDot);
        }

        /// <summary>
        /// 获取宿主显示的红点
        /// </summary>
        private RedDot GetShowRedDot(RedDotType redDotType, GameObject carrier)
        {
            // A null carrier would make ContainsKey throw, which is why the public methods reject
            // null first.
            if (m_showRedDotDic.ContainsKey(redDotType) && m_showRedDotDic[redDotType].ContainsKey(carrier))
            {
                return m_showRedDotDic[redDotType][carrier];
            }

            return null;
        }

        /// <summary>
        /// 移除宿主显示的红点
        /// </summary>
        private bool RemoveShowRedDot(RedDotType redDotType, GameObject carrier)
        {
            if (m_showRedDotDic.ContainsKey(redDotType) && m_showRedDotDic[redDotType].ContainsKey(carrier))
            {
                m_showRedDotDic[redDotType].Remove(carrier);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 红点销毁回调
        /// </summary>
        private void OnDestroyRedDot(RedDot redDot)
        {
            // A pooled dot has no carrier, and a null key would throw in the lookup.
            if (!ReferenceEquals(redDot.carrier, null))
            {
                RemoveShowRedDot(redDot.redDotType, redDot.carrier);
            }

            // For a visible dot this Remove finds nothing; for a pooled dot it keeps GetRedDot
            // from handing out a destroyed object.
            if (m_hideRedDotList.ContainsKey(redDot.redDotType))
            {
                m_hideRedDotList[redDot.redDotType].Remove(redDot);
            }
        }

        //-------------公共方法---------------
        /// <summary>
        /// 可显示或隐藏红点
        /// </summary>
        public void SetRedDotState(bool value, GameObject carrier, Vector3 localPosition, RedDotType redDotType = RedDotType.NormalRed)
        {
            if (value)
                ShowRedDot(carrier, localPosition, redDotType);
            else
                HideRedDot(carrier, redDotType);
        }

        /// <summary>
        /// 可显示或隐藏红点
        /// </summary>
        public void SetRedDotState(bool value, GameObject carrier, RedPosition redPosition = RedPosition.Top_Right, RedDotType redDotType = RedDotType.NormalRed)
        {
            // A zero offset leaves the dot flush against the chosen anchor point.
            SetRedDotState(value, carrier, redPosition, Vector2.zero, redDotType);
        }

        /// <summary>
        /// 可显示或隐藏红点
        /// </summary>
        public void SetRedDotState(bool value, GameObject carrier, RedPosition redPosition, Vector2 toCenterOffesetValue, RedDotType redDotType = RedDotType.NormalRed)
        {
            if (value)
                ShowRedDot(carrier, redPosition, toCenterOffesetValue, redDotType);
            else
                HideRedDot(carrier, redDotType);
        }

        // 显示红点（坐标）
        public void ShowRedDot(GameObject carrier, Vector3 localPosition, RedDotType redDotType = RedDotType.NormalRed)
        {
            if (carrier == null)
            {
                SuperDebug.LogErrorFormat("carrier不能为空");
                return;
            }

            // An existing dot is left as it is, so a new position has no effect until the dot is
            // hidden and shown again.
            if (GetShowRedDot(redDotType, carrier) != null)
            {
                return;
            }

            GetRedDot(redDotType, redDot =>
            {
                // The lookup is repeated because loading may complete after another request has
                // already placed a dot on this carrier.
                if (GetShowRedDot(redDotType, carrier) != null)
                {
                    // The surplus dot goes to the pool instead of being destroyed, so a later show
                    // can reuse it.
                    RecycleRedDot(redDot);
                    return;
                }
                redDot.Show(carrier, localPosition);
                AddShowRedDot(carrier, redDot);
            });

        }

        // 显示红点（位置）
        public void ShowRedDot(GameObject carrier, RedPosition redPosition = RedPosition.Top_Right, RedDotType redDotType = RedDotType.NormalRed)
        {
            ShowRedDot(carrier, redPosition, Vector2.zero, redDotType);
        }

        // 显示红点（位置，偏移）
        public void ShowRedDot(GameObject carrier, RedPosition redPosition, Vector2 toCenterOffesetValue, RedDotType redDotType = RedDotType.NormalRed)
        {
            if (carrier == null)
            {
                SuperDebug.LogErrorFormat("carrier不能为空");
                return;
            }

            if (GetShowRedDot(redDotType, carrier) != null)
            {
                return;
            }

            GetRedDot(redDotType, redDot =>
            {
                if (GetShowRedDot(redDotType, carrier) != null)
                {
                    RecycleRedDot(redDot);
                    return;
                }
                redDot.Show(carrier, redPosition, toCenterOffesetValue);
                AddShowRedDot(carrier, redDot);
            });
        }

        // 隐藏红点
        public void HideRedDot(GameObject carrier, RedDotType redDotType = RedDotType.NormalRed)
        {
            if (carrier == null)
            {
                SuperDebug.LogErrorFormat("carrier参数不能为空");
                return;
            }

            // Only dots already placed are found here; a show still waiting on the loader is not
            // tracked, so a hide issued before it completes does not stop that dot appearing.
            RedDot redDot = GetShowRedDot(redDotType, carrier);
            if (redDot != null)
            {
                RemoveShowRedDot(redDotType, carrier);
                RecycleRedDot(redDot);
            }
        }


        /// <summary>
        /// Each dot's Dispose sets its flag before Destroy, so no onDestroy callback changes these
        /// dictionaries while they are enumerated. The pool container object is not destroyed here.
        /// </summary>
        public void Dispose()
        {
            //销毁显示中的红点
            var showRedDotEnumerator = m_showRedDotDic.GetEnumerator();
            while (showRedDotEnumerator.MoveNext())
            {
                var enumerator = showRedDotEnumerator.Current.Value.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Value.Dispose();
                }
            }
            m_showRedDotDic.Clear();

            //销毁隐藏中的红点
            var hideRedDotEnumerator = m_hideRedDotList.GetEnumerator();
            while(hideRedDotEnumerator.MoveNext())
            {
                for(int i=0; i<hideRedDotEnumerator.Current.Value.Count; i++)
                {
                    hideRedDotEnumerator.Current.Value[i].Dispose();
                }
            }
            m_hideRedDotList.Clear();
        }
    }
}
