/*
 * Shared scene paths, node ids, page state names and composite format key templates for the
 * mini-game intro and win screens. The templates take a round, or a level and a round, e.g.
 * BonusLevelAndRoundKeyTemplate with 2 and 5 gives "bonusLevel_2_bonusRound_5".
 */
namespace BRITEVEX.Machines.MiniGames.Common
{
  public class CommonMiniGameConstants
  {
    public const int BigWin = 2;
    public const string IntroScene_Path = "bonus/intro/scene.object";
    public const string IntroScene_StartId = "btn_start";

    public const string WinScene_Path = "bonus/win/scene.object";
    public const string WinScene_BackToGameId = "btn_backToGame";

    public const string WinScene_ShareId = "ckx_share";
    public const string WinScene_PagesId = "pages";
    public const string WinScene_Pages_SmallWinState = "small_win";
    public const string WinScene_Pages_BigWinState = "big_win";
    public const string WinScene_Pages_LoseState = "lose";
    public const string WinScene_Pages_WinState = "win";
    public const string BonusRoundKeyTemplate = "bonusRound_{0}";
    public const string BonusLevelAndRoundKeyTemplate = "bonusLevel_{0}_bonusRound_{1}";
  }
}
