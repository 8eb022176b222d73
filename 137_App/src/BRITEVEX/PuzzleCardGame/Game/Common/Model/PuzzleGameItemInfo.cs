namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// An item's info as the server gives it: whether it is picked, the feature (combination) it shows and whether it was
    /// a free or a paid pick.
    /// </summary>
    public class PuzzleGameItemInfo
    {
        public PuzzleGameItemInfo(bool selected, int featureId, PuzzleGameItemKind itemKind)
        {
            Selected = selected;
            FeatureId = featureId;
            ItemKind = itemKind;
        }

        public bool Selected { get; }
        public int FeatureId { get; }
        public PuzzleGameItemKind ItemKind { get; }
    }
}
