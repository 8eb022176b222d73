namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    /// <summary>
    /// A view of the Inbox's collect page (a group or an item row) that the presenters update; each presenter sets the
    /// part of it that it knows (texts, buttons, state, timer, ...), through the view's other interfaces.
    /// </summary>
    public interface IInboxView
    {
    }
}
