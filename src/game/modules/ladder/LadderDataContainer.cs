using System.Collections.Generic;
using UnityEngine;

namespace game.modules.ladder
{
    /// <summary>
    /// Data kept on a ladder icon by key, so that a dragged icon carries its hero to the slot it
    /// is dropped on.
    /// </summary>
    public class LadderDataContainer : MonoBehaviour
    {
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        public void SetData(string key, object value)
        {
            _data[key] = value;
        }

        /// <summary>
        /// Null for a key never set.
        /// </summary>
        public object GetData(string key)
        {
            object value;
            _data.TryGetValue(key, out value);
            return value;
        }
    }
}
