namespace BRITEVEX.Leprechaun.View.Interface
{
    /// <summary>The Leprechaun views' role: a view that shows how many Leprechauns are queued (the widget). Nothing in the tree calls it through this role yet.</summary>
    public interface ILeprechaunQueueView
    {
    }
}
