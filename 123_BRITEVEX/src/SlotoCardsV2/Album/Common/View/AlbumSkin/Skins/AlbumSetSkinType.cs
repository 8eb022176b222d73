namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    /// <summary>
    /// Color scheme types.
    /// </summary>
    public enum AlbumSetSkinType
    {
        /// <summary>
        /// Values are fixed numbers; keep them unchanged, since each maps to one skin.
        /// </summary>
        Legacy = 0,
        
        /// <summary>
        /// Событийные.
        /// </summary>
        Worldwide = 1,
        
        /// <summary>
        /// Shiny.
        /// </summary>
        Shiny = 2,
        
        /// <summary>
        /// КлановыеАльбомы.
        /// </summary>
        Clans = 3,
        
        /// <summary>
        /// Город.
        /// </summary>
        SlotoCity = 4,
        
        /// <summary>
        /// Time Traveling.
        /// </summary>
        TimeTraveling = 5,
        
        /// <summary>
        /// TV.
        /// </summary>
        TV = 6,
        
        /// <summary>
        /// В эфире.
        /// </summary>
        PrimeTime = 7,

        /// <summary>
        /// Celebration
        /// </summary>
        Celebrations = 8,
        
        /// <summary>
        /// Зодиак.
        /// </summary>
        Zodiac = 9,
        
        /// <summary>
        /// Атлантида.
        /// </summary>
        Atlantis = 10,
        
        /// <summary>
        /// Джунгли.
        /// </summary>
        Jungle = 11,
        /// <summary>
        /// New skins get the next unused number; never reuse an old one.
        /// </summary>
        Castle = 12,
        Shinyland = 13
    }
}
