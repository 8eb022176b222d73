/*
 * Full raid popup contract: sets the previous coins as preformatted text and takes three separate
 * lists of SKU icon nodes, for before rewards, after the raid and stolen.
 */
namespace BRITEVEX.CasinoGuard.Raid.Presenter.Interface
{
    using System.Collections.Generic;
    using Monosyne.Scene.V3;
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardFullRaidPopup : IPresenterView
    {
        void ClosePopup();

        void SetWasCoins(string text);

        void AddBeforeRewardsSkuIcons(List<AbstractNode> skuIcons);
        void AddAfterRaidSkuIcons(List<AbstractNode> skuIcons);
        void AddStolenSkuIcons(List<AbstractNode> skuIcons);
    }
}
