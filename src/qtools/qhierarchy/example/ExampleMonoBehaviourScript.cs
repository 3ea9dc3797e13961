/*
 * Holds three serialized fields, a GameObject, a Transform and a string, with no behaviour.
 */
using UnityEngine;

namespace qtools.qhierarchy.example
{
    public class ExampleMonoBehaviourScript : MonoBehaviour
    {
        public GameObject gameObjectProperty;
        public Transform transformProperty;

        public string stringProperty;
    }
}
