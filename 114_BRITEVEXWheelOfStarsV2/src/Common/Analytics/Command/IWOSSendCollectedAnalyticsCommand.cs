/*
 * Parameterless command that sends the collected wheel game analytics.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics.Command
{
    internal interface IWOSSendCollectedAnalyticsCommand
    {
        void Execute();
    }
}
