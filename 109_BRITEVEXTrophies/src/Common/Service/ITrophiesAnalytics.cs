/*
 * Contract for sending trophy analytics events, with one parameterless method per event.
 */
namespace BRITEVEX.Trophies.Common.Service
{
    public interface ITrophiesAnalytics
    {
        void SendWidgetClicked();
        
        void SendNotificationClosed();
        
        void SendNotificationSpinNow();
        
        void SendTrophiesMedalsToProfileButtonClicked();
    }
}
