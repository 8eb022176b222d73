namespace BRITEVEX.DynamicFont.API
{
    /// <summary>
    /// The downloadable fonts the views name.
    /// </summary>
    public enum DynamicFontType
    {
        NotoSansRegular,
        NotoSansBold,
        Root,
        DefaultText,
        Bold,
        ArialBold,
        DFT,
        FoundersRoundedSlotomaniaCommon,
        Galdeano,
        NewsFeed,
        RenvatraDemiboldItalic,
        WheelOfStars,
        DFT_BOLD
    }
}
