/*
 * HeroCount payload: int lists keyed by hero ID string; it starts empty and is sent only once
 * filled.
 */
using System.Collections.Generic;
using game.modules.phpcount;


namespace game.modules.phpcount.data
{
    public class PhpHeroCountData : PhpCountCommonData
    {
        public Dictionary<string, List<int>> data = new Dictionary<string, List<int>>();
    }

}
