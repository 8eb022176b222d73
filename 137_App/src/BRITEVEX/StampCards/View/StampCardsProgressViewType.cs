namespace BRITEVEX.StampCards.View
{
    /// <summary>
    /// Which of the stamp card progress view's scenes is shown (the index of the path in its MultiSceneResource):
    /// the extra benefits box's, or the regular bonus page's.
    /// </summary>
    public enum StampCardsProgressViewType
    {
        ExtraBenefitsBox = 0,
        RegularBonus = 1
    }
}
