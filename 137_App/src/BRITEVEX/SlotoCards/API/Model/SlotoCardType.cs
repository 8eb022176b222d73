namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// The kinds of collectible cards, as the features that show cards name them; a card's artwork is named after its
    /// kind ("card_" and the kind's name in lower case).
    /// </summary>
    public enum SlotoCardType
    {
        Empty,
        Standart,
        Regular,
        SlotoCard,
        CommonCard,
        PhotoCard,
        New,
        SyslovNew,
        Ace,
        Gold,
        GoldCard,
        Golden,
        GoldenNew,
        GoldTourCard,
        JackpotGold,
        Diamond,
        Shiny,
        Puzzle,
        Wild,
        Avatar,
        AvatarWithFrame,
        Playmat,
        Quest
    }
}
