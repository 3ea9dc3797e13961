using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using UnityEngine;

namespace Assets.Scripts.lib.gameObjectFactory
{
    /// <summary>
    /// Holds one prefab and the requests waiting for it. type is -1 before the first request, 0
    /// while loading and 1 once loaded. useNum counts the holders of the prefab: every counted copy
    /// (and every counted plain request) adds one, and a counted copy gives its one back when it is
    /// destroyed (through GameObjectControl).
    /// </summary>
    public class GameObjectFactoryUnit
    {
        private class Request
        {
            public Action<GameObject> callBack;
            public bool isCreate;
            public bool addUseNum;
        }

        string name;
        GameObject data;
        public int useNum = 0;
        List<Request> requestList = new List<Request>();
        int type = -1;
        bool _isDispose = false;

        public GameObjectFactoryUnit(string _name)
        {
            name = _name;
        }

        /// <summary>
        /// With _isCreate a new copy of the prefab, else the prefab itself; given back at once when
        /// the prefab is loaded, else null, and handed to _callBack once it is there.
        /// </summary>
        public GameObject GetGameObject(Action<GameObject> _callBack, bool _isCreate, bool _addUseNum)
        {
            Request request = new Request();
            request.callBack = _callBack;
            request.isCreate = _isCreate;
            request.addUseNum = _addUseNum;
            if (type == -1)
            {
                type = 0;
                requestList.Add(request);
                AssetManager.Instance.GetAsset<GameObject>(name, GetAsset);
                return null;
            }
            else if (type == 0)
            {
                requestList.Add(request);
                return null;
            }
            else
            {
                return Answer(request);
            }
        }

        private GameObject Answer(Request _request)
        {
            GameObject result = data;
            if (_request.isCreate)
            {
                result = UnityEngine.Object.Instantiate(data);
                if (_request.addUseNum)
                {
                    GameObjectControl control = result.GetComponent<GameObjectControl>();
                    if (control == null)
                    {
                        control = result.AddComponent<GameObjectControl>();
                    }
                    control.delUseNum = DelUseNum;
                }
            }
            if (_request.addUseNum)
            {
                AddUseNum();
            }
            if (null != _request.callBack)
            {
                _request.callBack(result);
            }
            return result;
        }

        private void GetAsset(GameObject _data)
        {
            data = _data;
            // A unit disposed while loading throws the prefab away and answers no request.
            if (_isDispose)
            {
                Dispose();
                return;
            }
            type = 1;
            List<Request> list = new List<Request>(requestList);
            requestList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                Answer(list[i]);
            }
        }

        public void DelUseNum()
        {
            useNum--;
        }

        public void AddUseNum()
        {
            useNum++;
        }

        public void Dispose()
        {
            _isDispose = true;
            requestList.Clear();
            data = null;
        }
    }
}
