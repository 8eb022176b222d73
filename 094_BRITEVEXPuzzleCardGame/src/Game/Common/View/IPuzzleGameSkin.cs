/*
 * Settings for each skin: scene indices, two delays, behaviour flags and display strings. The skin
 * builders register a ShinyCelebrations, ShinySlotoCity or ShinyTV skin instance as this
 * interface.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Common.View
{
    using API;
    
    public interface IPuzzleGameSkin
    {
        PuzzleGameSkinType SkinType { get; }

        int IntroSceneIndex { get; }
        
        int GameSceneIndex { get; }

        int CellSceneIndex { get; }

        int CellHolderSceneIndex { get; }

        int OutOfPicksSceneIndex { get; }

        int BenefitsIndex { get; }
        
        /// <summary>
        /// Both delays are plain ints, and their unit is not set by this contract.
        /// </summary>
        int WinActionDelay { get; }

        int ShuffleInterAnimationDelay { get; }

        bool IntroWithRewards { get; }

        bool SupportDynamicBenefits { get; }

        string OutOfPicksCollect { get; }

        string ErrorMessage { get; }

        string GetStarted { get; }

        string CollectButtonText { get; }

        bool IsRewardWithSeparator { get; }

        bool IsRoundsLeftLabelAailableForPaidROOP { get; }
    }
}
