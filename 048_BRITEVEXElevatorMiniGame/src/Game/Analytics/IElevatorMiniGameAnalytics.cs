/*
 * Analytics logging calls; every call except the Grab and Go click takes a source string.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Analytics
{
    internal interface IElevatorMiniGameAnalytics
    {
        void LogGrabAndGoClicked();

        void LogGrabAndGoKeepPlaying(string source);

        void LogLeaveSlotoShow(string source);

        void LogBuyExtraPick(string source);
    }
}
