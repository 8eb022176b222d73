namespace BRITEVEX.Widgets.API
{
    /// <summary>Whether widgets may ask for the player's attention (the panel's green dot).</summary>
    public interface IWidgetNotificationStatus
    {
        bool AreNotificationsEnabled { get; }
    }
}
