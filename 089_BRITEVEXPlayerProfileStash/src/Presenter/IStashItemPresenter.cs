/*
 * Contract for filling one stash scroll item's view and node from a model and an integer id.
 */
namespace BRITEVEX.PlayerProfile.Stash.Presenter
{
    using Model;
    using Monosyne.Scene.V3;
    using View;

    public interface IStashItemPresenter
    {
        void UpdateView(ControlNode node, IStashItemScrollView view, StashItemModel model, int id);

    }
}
