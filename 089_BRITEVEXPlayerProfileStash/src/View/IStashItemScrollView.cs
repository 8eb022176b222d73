/*
 * Lets a stash scroll item show either a custom image loaded from a URL or a regular item built
 * from its model.
 */
namespace BRITEVEX.PlayerProfile.Stash.View
{
    using Model;
    using Monosyne.Scene.V3;

    public interface IStashItemScrollView
    {
        void SetCustomItem(string url, ControlNode node);
        void ShowRegularItem(ControlNode node, StashItemModel model);
    }
}
