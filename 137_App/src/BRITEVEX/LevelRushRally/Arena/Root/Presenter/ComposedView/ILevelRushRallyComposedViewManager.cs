namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    /// <summary>
    /// The arena screens' one entry (125's LevelRushRallyComposedViewManager): the shared view, the partial views by type
    /// and the moves between them.
    /// </summary>
    public interface ILevelRushRallyComposedViewManager : ILevelRushRallyComposedViewProvider, ILevelRushRallyComposedViewTransitor
    {
    }
}
