namespace BRITEVEX.SlotoCardsBingo.Bingo.Expired.Presenter
{
    /// <summary>
    /// Whether the new-board notice comes on a board opened after the welcome screen was seen before.
    /// </summary>
    public class BingoExpiredPresenterParams
    {
        public bool IsIntroductionScreenSeen { get; set; }
    }
}
