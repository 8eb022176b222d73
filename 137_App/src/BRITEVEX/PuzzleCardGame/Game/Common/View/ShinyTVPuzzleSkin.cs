namespace BRITEVEX.PuzzleCardGame.Game.Common.View
{
    using API;
    using BRITEVEX.TextResources;

    /// <summary>
    /// The look of the ShinyTV hero's puzzle game. Its scene indices, delays and flags are not in the tree: the plainest
    /// ones are used (the first scene of each view, no delays, the plain layout) and its texts are plain ones. Its type
    /// is the plain puzzle game's (FortuneGlam), the one whose extra picks are sold on the puzzle game's own payment page
    /// (PuzzlegamePicks): the payment pages know no other for it.
    /// </summary>
    public class ShinyTVPuzzleSkin : IPuzzleGameSkin
    {
        public PuzzleGameSkinType SkinType => PuzzleGameSkinType.FortuneGlam;
        public int IntroSceneIndex => 0;
        public int GameSceneIndex => 0;
        public int CellSceneIndex => 0;
        public int CellHolderSceneIndex => 0;
        public int OutOfPicksSceneIndex => 0;
        public int BenefitsIndex => 0;
        public int WinActionDelay => 0;
        public int ShuffleInterAnimationDelay => 0;
        public bool IntroWithRewards => false;
        public bool SupportDynamicBenefits => false;
        public string OutOfPicksCollect => "COLLECT";
        public string ErrorMessage => AppResources.SomethingWentWrong;
        public string GetStarted => "GET STARTED";
        public string CollectButtonText => "COLLECT";
        public bool IsRewardWithSeparator => false;
        public bool IsRoundsLeftLabelAailableForPaidROOP => false;
    }
}
