namespace BRITEVEX.Leprechaun.View.Interface
{
    /// <summary>The Leprechaun views' role: the Leprechaun widget's tutorial tooltip. Nothing in the tree calls it through this role yet.</summary>
    public interface ILeprechaunWidgetTooltipView
    {
    }
}
