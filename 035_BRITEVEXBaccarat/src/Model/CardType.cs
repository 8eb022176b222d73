namespace BRITEVEX.Baccarat.Model
{
    /// <summary>
    /// 牌型
    /// </summary>
    public enum CardType
    {
        /// <summary>
        /// 普通牌
        /// </summary>
        Simple = 10,

        /// <summary>
        /// J 牌
        /// </summary>
        Jack = 11,

        /// <summary>
        /// Q 牌
        /// </summary>
        Queen = 12,

        /// <summary>
        /// K 牌
        /// </summary>
        King = 13,

        /// <summary>
        /// A 牌
        /// </summary>
        Ace = 14,
    }
}
