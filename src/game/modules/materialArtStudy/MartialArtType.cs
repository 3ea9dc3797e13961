namespace game.modules.materialArtStudy
{
    public enum MartialArtType
    {
        /// <summary>
        /// Martial art kinds, implicit from 0 in this order.
        /// </summary>
        fistfight,//武术
        karate,//截拳道
        ninjutsu,//忍术
        eightExtremes,//八极拳
        shadowboxing//格斗
    }
}
