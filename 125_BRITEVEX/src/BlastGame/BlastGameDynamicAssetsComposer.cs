/*
 * Defines the string keys used to look up blast game dynamic assets and groups them into arrays
 * for each screen or popup: tutorial, progress panel, main board, go-next-cycle, grand win, super
 * win, go-back, welcome, jackpot and additional. The widget controller in this document passes
 * ProgressIcon to GetMediaAssetWithCache to fetch the progress icon stream. Some keys, such as
 * Logo, ExtraPickIcon and ProgressIcon, appear in more than one array, so one asset can serve
 * several screens.
 */
using RemoteResources;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame
{
    public static class BlastGameDynamicAssetsComposer
    {
        /// <summary>
        /// Key for the game's display name. It is the only entry of GrandWinPopupTestAssets.
        /// </summary>
        public const string Name = "blastGameName";
        public const string BoardPreviewTooltipText = "boardPreviewTooltipText";
        public const string SuperWinDescriptionText = "superWinDescriptionText";
        public const string GoNextCycleLine1 = "goNextCycleLine1";
        /// <summary>
        /// Outside the jackpot group, each key whose value ends in Url appears only in arrays named
        /// for images. Each other listed key appears only in arrays named Text or Test.
        /// </summary>
        public const string GrandWinIcon = "grandWinIconUrl";
        public const string Background = "backgroundUrl";
        public const string Logo = "logoUrl";
        public const string ExtraPickIcon = "extraPickIconUrl";
        /// <summary>
        /// This key is not placed in any array in this class.
        /// </summary>
        public const string CoversConfig = "coversConfig";
        public const string ProgressIcon = "progressIconUrl";

        public const string LastBoardPrize = "lastBoardPrizeUrl";

        public const string LobbyIcon = "lobbyIconUrl";
        public const string ProgressPanelTooltip = "progressPanelTooltipUrl";
        public const string WelcomeScreen = "welcomeScreenUrl";
        public const string TutorialPage0CollectItemsName = "tutorialPage0CollectItemsName";
        public const string TutorialPage2ExtraPicks = "tutorialPage2ExtraPicksUrl";
        public const string TutorialPage3PrizeName = "tutorialPage3PrizeName";
        public const string TutorialPage3PrizeInBoardsProgress = "tutorialPage3PrizeInBoardsProgressUrl";
        public const string TutorialPage3Prize = "tutorialPage3PrizeUrl";
        public const string TutorialPage3BoardsProgress = "tutorialPage3BoardsProgress";
        /// <summary>
        /// Jackpot keys are bare words without the Url suffix. JackpotBackground ("background") is
        /// therefore a different key from Background ("backgroundUrl").
        /// </summary>
        public const string JackpotBackground = "background";
        public const string JackpotName = "name";
        
        public const string JackpotColorState = "colorState";
        
        /// <summary>
        /// None of the four color words is in an array here. Only the JackpotColorState key is
        /// listed, in JackpotTextAssets.
        /// </summary>
        public const string JackpotBlueColor = "blue";
        public const string JackpotVioletColor = "violet";
        public const string JackpotGreenColor = "green";
        public const string JackpotRedColor = "red";

        /// <summary>
        /// static readonly fixes the array reference but not its elements. Every caller shares
        /// these instances, so entries should only be read.
        /// </summary>
        public static readonly string[] TutorialImageAssetsList =
        {
            ProgressIcon,
            GrandWinIcon,
            ExtraPickIcon,
            TutorialPage2ExtraPicks,
            TutorialPage3PrizeInBoardsProgress,
            TutorialPage3Prize
        };

        public static readonly string[] TutorialTextAssetsList =
        {
            TutorialPage0CollectItemsName,
            TutorialPage3PrizeName,
            TutorialPage3BoardsProgress
        };
        
        public static readonly string[] ProgressPanelImageAssets =
        {
            Logo,
            ExtraPickIcon,
            ProgressIcon,
            ProgressPanelTooltip
        };
        
        public static readonly string[] MainBoardImageAssetsList =
        {
            Logo,
            Background,
            ExtraPickIcon,
            GrandWinIcon,
            WelcomeScreen
        };

        public static readonly string[] GoNextCycleTestAssets =
        {
            GoNextCycleLine1
        };
        
        public static readonly string[] GrandWinPopupTestAssets =
        {
            Name
        };

        public static readonly string[] GrandWinPopupImageAssets =
        {
            Logo
        };

        public static readonly string[] SuperWinPopupTextAssets =
        {
            SuperWinDescriptionText
        };

        public static readonly string[] GoBackPopupTextAssets =
        {
            BoardPreviewTooltipText
        };

        public static readonly string[] WelcomePopupImageAssets =
        {
            WelcomeScreen
        };

        public static readonly string[] AdditionalImageAssets =
        {
            LastBoardPrize
        };

        public static readonly string[] JackpotTextAssets =
        {
            JackpotName,
            JackpotColorState
        };

        public static readonly string[] JackpotImageAssets =
        {
            JackpotBackground
        };
    }
}
