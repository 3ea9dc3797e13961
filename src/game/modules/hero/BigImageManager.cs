/*
 * A lazily created singleton that holds a list of names without duplicates. AddWillDisposeImage
 * appends a name only when it is absent, and TempSpriteList hands out the same list object, so
 * callers see and can change its contents directly.
 */
using System.Collections.Generic;

namespace game.modules.hero
{
    public class BigImageManager
    {
        private static BigImageManager _instance;

        private List<string> _tempSpriteList = new List<string>();

        public static BigImageManager Instance
        {
            get { return _instance ?? (_instance = new BigImageManager()); }
        }

        public List<string> TempSpriteList
        {
            get { return _tempSpriteList; }
        }

        public void AddWillDisposeImage(string name)
        {
            // Contains is a linear scan, so each add costs time in proportion to the list length.
            if (_tempSpriteList.Contains(name) == false)
            {
                _tempSpriteList.Add(name);
            }
        }

        public void Dispose()
        {
        }

        public void DisposeByNum(int num)
        {
        }
    }
}
