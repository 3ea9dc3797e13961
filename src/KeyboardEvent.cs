/*
 * Invokes callbacks when a registered string is typed as consecutive characters. Instance is
 * created lazily. KeyDown passes each character to every registration, and each registration
 * tracks how far its own string has matched. Dispose only drops the singleton, so the next
 * Instance access starts with no registrations.
 */
using System;
using System.Collections.Generic;

    public class KeyboardEvent : IDisposable
    {
        #region Fields
        private static KeyboardEvent _instance;
        private readonly List<KeyboardEventData> m_events = new List<KeyboardEventData>();
        #endregion

        public static KeyboardEvent Instance { get { return _instance ?? (_instance = new KeyboardEvent()); } }

        #region Public Methods
        public bool Register(string key, Action triggerCallback)
        {
            // Rejecting empty keys keeps key[index] in range in KeyboardEventData.
            if (string.IsNullOrEmpty(key))
                return false;

            var ke = new KeyboardEventData(key, triggerCallback);
            // Duplicate keys each fire, and no method removes a registration.
            m_events.Add(ke);
            return true;
        }

        //注意空格问题
        public void KeyDown(char key)
        {
            for (int i = 0; i < m_events.Count; i++)
                m_events[i].KeyDown(key);
        }

        public void Dispose()
        {
            _instance = null;
        }
        #endregion

        class KeyboardEventData
        {
            #region Fields
            public int index;
            public string key;
            public Action callback;
            #endregion

            public KeyboardEventData(string key, Action callback)
            {
                this.index = 0;
                this.key = key;
                this.callback = callback;
            }

            #region Public Methods
            public void KeyDown(char _key)
            {
                // A mismatch resets to 0 without retesting the character against key[0]. For
                // example, with key "ab", typing "a", "a", "b" does not fire.
                if (key[index].Equals(_key))
                {
                    index++;
                    if (index > key.Length - 1)
                    {
                        index = 0;
                        // The index is reset before the callback runs. A null callback, which
                        // Register accepts, throws here.
                        callback();
                    }
                }
                else
                {
                    index = 0;
                }
            }
            #endregion
        }
    }
