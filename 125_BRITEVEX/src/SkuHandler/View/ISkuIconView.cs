/*
 * SKU icon view: available state names, SKU id, icon chosen by state name, and a default reset.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SkuHandler.View
{
    public interface ISkuIconView : IPresenterView
    {
        string[] AvailableStates { get; }
        void SetSkuId(string id);
        void SetSkuIcon(string stateName);
        void SetDefault();
    }
}
