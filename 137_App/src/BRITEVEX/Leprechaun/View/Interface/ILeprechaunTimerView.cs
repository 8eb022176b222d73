namespace BRITEVEX.Leprechaun.View.Interface
{
    /// <summary>The Leprechaun views' role: a view that shows the time the Leprechaun has left (the widget, the start popup). Nothing in the tree calls it through this role yet.</summary>
    public interface ILeprechaunTimerView
    {
    }
}
