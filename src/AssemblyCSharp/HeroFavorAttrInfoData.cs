namespace AssemblyCSharp
{
    /// <summary>
    /// One favour attribute of a hero: the attribute id with its percent and flat values.
    /// </summary>
    public class HeroFavorAttrInfoData
    {
        public int AttrId;
        public double PercentValue;
        public double Value;
    }
}
