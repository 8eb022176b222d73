/*
 * Holds the asset key names that dynamic-asset customization looks up, and groups them into image
 * and text key lists for each screen: chapter select, map, difficulty select, chest and a
 * logo-only list. TimerBackground is shared by the chapter-select and map image lists, and Logo
 * appears in both the map list and LogoOnlyAssetsList.
 */
namespace BRITEVEX.Adventures
{
  public static class AdventuresDynamicAssetsComposer
  {
    public const string ChapterSelectBackground      = "chapterSelect";
    public const string ChapterSelectRewardText      = "chapterSelect_rewardText";
    public const string ChapterSelectLogo            = "chapterSelect_logo";
    public const string MapBackground                = "background";
    public const string MapHeaderBackground          = "header_background";
    public const string MapHeaderText                = "header_text";
    public const string TimerBackground              = "timer_background";
    public const string Logo                         = "header_logo";
    public const string DifficultySelectEasy         = "difficultySelect_easy";
    public const string DifficultySelectMedium       = "difficultySelect_medium";
    public const string DifficultySelectHard         = "difficultySelect_hard";
    public const string CYPIcon                      = "CYP_icon";
    public static readonly string[] ChapterSelectImageAssetsList   = { ChapterSelectBackground, ChapterSelectLogo, TimerBackground };
    public static readonly string[] ChapterSelectTextAssetsList    = { ChapterSelectRewardText };
    public static readonly string[] MapAssetsImageAssetsList       = { MapHeaderBackground, TimerBackground, Logo };
    public static readonly string[] MapAssetsTextAssetsList        = { MapHeaderText };
    public static readonly string[] DifficultySelectImageAssetsList = { DifficultySelectEasy, DifficultySelectMedium, DifficultySelectHard };
    public static readonly string[] ChestImageAssetsList           = { CYPIcon };
    /// <summary>
    /// The widget controller passes this list when customizing its view, and the widget view
    /// handles exactly this key by placing the image in its logo container.
    /// </summary>
    public static readonly string[] LogoOnlyAssetsList             = { Logo };
  }
}
