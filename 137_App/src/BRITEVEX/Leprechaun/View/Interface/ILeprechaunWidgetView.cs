namespace BRITEVEX.Leprechaun.View.Interface
{
    /// <summary>The Leprechaun views' role: the Leprechaun's widget in a machine's widgets panel. Nothing in the tree calls it through this role yet.</summary>
    public interface ILeprechaunWidgetView
    {
    }
}
