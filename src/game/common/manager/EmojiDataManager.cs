/*
 * Loads emoji layout data and sprites, and handles bracketed emoji signs in chat text. The
 * constructor runs Init once per instance. Init fills EmojiIndex from the "emoji" text resource
 * and builds the set of allowed signs. It loads sprites into a static table that all instances
 * share, and installs GetSprite as LinkImageText's sprite loader. The query and conversion helpers
 * then read only this prepared state.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;

namespace game.common.manager
{
    public class EmojiDataManager
    {
        private static EmojiDataManager _instance;
        /// <summary>
        /// Static, so it is loaded by the first instance only, and later instances reuse it.
        /// </summary>
        private static Dictionary<string,Sprite> sprites;

        public EmojiDataManager()
        {
            Init();
        }
        
        public static EmojiDataManager Instance
        {
            get { return _instance ?? (_instance = new EmojiDataManager()); }
        }

        public HashSet<string> EmojiSigns { get; private set; }

        public Dictionary<string, EmojiInfo> EmojiIndex { get; private set; }

       
        public void Eanble()
        {
        }

        private void Init()
        {
            EmojiIndex = new Dictionary<string, EmojiInfo>();
            TextAsset text = Resources.Load<TextAsset>("emoji");
            // The first line is a header, so the headRemoved flag skips it. Each later
            // tab-separated line takes its key from column 1 and x, y and size from columns 3 to
            // 5. A repeated key makes Dictionary.Add throw.
            string[] lines = text.text.Split(new string[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);

            string line;
            bool headRemoved = true;
            for (int i = 0; i < lines.Length; i++)
            {
                line = lines[i];
                if (headRemoved)
                {
                    headRemoved = false;
                    continue;
                }

                string[] args = line.Split('\t');
                EmojiInfo eInfo;
                eInfo.x = float.Parse(args[3]);
                eInfo.y = float.Parse(args[4]);
                eInfo.size = float.Parse(args[5]);
                eInfo.len = 0;
                EmojiIndex.Add(args[1], eInfo);
            }
            
            EmojiSigns = new HashSet<string>();

            // These three ranges add "[0]" to "[9]", "[A]" to "[Z]" and "[a]" to "[z]", which
            // gives 62 single-character signs.
            for (int i = 0x30; i <= 0x39; i++)
            {
                EmojiSigns.Add("[" + Convert.ToChar(i) + "]");
            }

            for (int i = 0x41; i <= 0x5a; i++)
            {
                EmojiSigns.Add("[" + Convert.ToChar(i) + "]");
            }

            for (int i = 0x61; i <= 0x7a; i++)
            {
                EmojiSigns.Add("[" + Convert.ToChar(i) + "]");
            }


            if (sprites == null)
            {
                SuperDebug.LogWarning("加载图片");
                sprites = new Dictionary<string, Sprite>();
                var list = StaticData.GetList<EmojiObj>();
                for (int i = 0; i < list.Count; i++)
                {
                    sprites.Add(list[i].name, Resources.Load<Sprite>(list[i].name));
                }
            }

            // From here on LinkImageText resolves sprite names through this manager's table.
            LinkImageText.funLoadSprite = GetSprite;
        }

        /// <summary>
        /// Returns null, with a warning, when the table has not been built or the name has no
        /// sprite.
        /// </summary>
        private Sprite GetSprite(string name)
        {
           
            if (sprites == null)
            {
                SuperDebug.LogWarning("图片未加载");
                return null;
            }

            if (sprites.ContainsKey(name))
            {
                return sprites[name];
            }
            SuperDebug.LogWarning("图片不存在");
            return null;
        }

        public bool IsEmojiSign(string str)
        {
            return EmojiSigns.Contains(str);
        }

        /// <summary>
        /// Returns the first sign found while enumerating the HashSet. That order is not defined,
        /// so with several signs in the text the one reported can be any of them.
        /// </summary>
        public bool IsContainEmojiSign(string str, out string emojiSign)
        {
            var enumerator = EmojiSigns.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (str.Contains(enumerator.Current))
                {
                    emojiSign = enumerator.Current;
                    return true;
                }
            }
            emojiSign = string.Empty;
            return false;
        }

        /// <summary>
        /// For each bracketed alphanumeric run, the character just after '[' is passed through
        /// StringUtil.ToSBC. For example, in "hi[a]" only the 'a' is converted. Inputs shorter than
        /// three characters, which is the size of the shortest sign, come back unchanged.
        /// </summary>
        public string EmojiSignToSBC(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            if (source.Length < 3) //[x] 三个最小长度
            {
                return source;
            }

            StringBuilder sb = new StringBuilder(source);
            MatchCollection mc = Regex.Matches(source, @"\[[a-z0-9A-Z]+\]");
            for (int i = 0; i < mc.Count; i++)
            {
                sb[mc[i].Index + 1] = StringUtil.ToSBC(sb[mc[i].Index + 1]);
            }
            return sb.ToString();
        }
    }
}
