using UnityEngine;

namespace game.modules.avg
{
    /// <summary>
    /// Anchors where the stories place their 3D characters (left, middle, right for each kind of
    /// story) and the two lights that light them. They live under the scene object
    /// "AvgUICharaPos"; Init finds them by name, making any that the scene lacks. The login sets
    /// Instance to null so the next story finds the new scene's anchors.
    /// </summary>
    public class AvgUICharaPos
    {
        private static AvgUICharaPos _instance;

        public static AvgUICharaPos Instance
        {
            get { return _instance ?? (_instance = new AvgUICharaPos()); }
            set { _instance = value; }
        }

        private GameObject _root;
        private GameObject _light;
        private GameObject _plotLight;

        public Transform Chara3DPosLeft { get; private set; }
        public Transform Chara3DPosMiddle { get; private set; }
        public Transform Chara3DPosRight { get; private set; }
        public Transform SelectChara3DPosLeft { get; private set; }
        public Transform SelectChara3DPosMiddle { get; private set; }
        public Transform SelectChara3DPosRight { get; private set; }
        public Transform PlotChara3DPosLeft { get; private set; }
        public Transform PlotChara3DPosMiddle { get; private set; }
        public Transform PlotChara3DPosRight { get; private set; }
        public Transform CommonChara3DPosLeft { get; private set; }
        public Transform CommonChara3DPosMiddle { get; private set; }
        public Transform CommonChara3DPosRight { get; private set; }
        public Transform CommonSelectChara3DPosLeft { get; private set; }
        public Transform CommonSelectChara3DPosMiddle { get; private set; }
        public Transform CommonSelectChara3DPosRight { get; private set; }

        /// <summary>
        /// Runs again on each story open; once the anchors are found it does nothing.
        /// </summary>
        public void Init()
        {
            if (_root != null)
            {
                return;
            }
            _root = GameObject.Find("AvgUICharaPos") ?? new GameObject("AvgUICharaPos");
            Chara3DPosLeft = GetChild("Chara3DPosLeft");
            Chara3DPosMiddle = GetChild("Chara3DPosMiddle");
            Chara3DPosRight = GetChild("Chara3DPosRight");
            SelectChara3DPosLeft = GetChild("SelectChara3DPosLeft");
            SelectChara3DPosMiddle = GetChild("SelectChara3DPosMiddle");
            SelectChara3DPosRight = GetChild("SelectChara3DPosRight");
            PlotChara3DPosLeft = GetChild("PlotChara3DPosLeft");
            PlotChara3DPosMiddle = GetChild("PlotChara3DPosMiddle");
            PlotChara3DPosRight = GetChild("PlotChara3DPosRight");
            CommonChara3DPosLeft = GetChild("CommonChara3DPosLeft");
            CommonChara3DPosMiddle = GetChild("CommonChara3DPosMiddle");
            CommonChara3DPosRight = GetChild("CommonChara3DPosRight");
            CommonSelectChara3DPosLeft = GetChild("CommonSelectChara3DPosLeft");
            CommonSelectChara3DPosMiddle = GetChild("CommonSelectChara3DPosMiddle");
            CommonSelectChara3DPosRight = GetChild("CommonSelectChara3DPosRight");
            _light = GetChild("Light").gameObject;
            _plotLight = GetChild("PlotLight").gameObject;
            _light.SetActive(false);
            _plotLight.SetActive(false);
        }

        private Transform GetChild(string name)
        {
            Transform child = _root.transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(_root.transform, false);
            }
            return child;
        }

        /// <summary>
        /// Light of the AVG and common story characters.
        /// </summary>
        public void SetLightState(bool isOn)
        {
            Init();
            _light.SetActive(isOn);
        }

        /// <summary>
        /// Light of the battle plot characters.
        /// </summary>
        public void SetPlotLightState(bool isOn)
        {
            Init();
            _plotLight.SetActive(isOn);
        }
    }
}
