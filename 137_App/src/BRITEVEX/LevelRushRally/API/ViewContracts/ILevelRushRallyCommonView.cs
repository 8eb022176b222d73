namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The rally's root popup, which holds its screens (each shown in its place on it).
    /// </summary>
    public interface ILevelRushRallyCommonView : SF.Common.UI.IContentViewWithResult<bool, Monosyne.Scene.V3.AbstractNode>
    {
        void SetActive(bool active);

        void ShowView<T>(T partialView) where T : class;

        void HideView<T>(T partialView) where T : class;
    }
}
