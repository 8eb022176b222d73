namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter.Dto
{
    /// <summary>
    /// Whether the board opens after the welcome screen was seen before (false right after a first welcome).
    /// </summary>
    public class BingoInfoPresenterParams
    {
        public bool IsIntroductionScreenSeen { get; set; }
    }
}
