/*
 * Reads session statistics: show-only-chosen selection and deselection counts, chosen
 * deselections, choose-for-me selections, and whether choose-for-me was used.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics
{
    internal interface IWOSStatisticsProvider
    {
        int ShowOnlyChosenSelectedCount { get; }
        int ShowOnlyChosenDeselectedCount { get; }
        int DeselectChosenCount { get; }
        int ChooseForMeSelectedCount { get; }
        bool IsPlayedWithChooseForMe { get; }
    }
}
