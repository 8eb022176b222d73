using Monosyne.Scene.V3;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.View;

namespace BRITEVEX.PlayerProfile.Stash.Presenter
{
    /// <summary>Shows an item by its SKU's own look (the slot's state named after the SKU) and its count.</summary>
    public class StashRegularItemPresenter : IStashItemPresenter
    {
        public void UpdateView(ControlNode node, IStashItemScrollView view, StashItemModel model, int id)
        {
            if (model.AssetId == null)
                view.ShowRegularItem(node, model);
        }
    }
}
