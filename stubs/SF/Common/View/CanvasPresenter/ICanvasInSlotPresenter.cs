// Stand-in for the framework's slot canvas presenter contract (SF.Common.View.CanvasPresenter.ICanvasInSlotPresenter):
// a feature asks for a place on the slot's screen, on a layer, and then puts its view there through the token.
using BRITEVEX.Segmentation.API;
using SF.Common.View.CanvasPresenter.Token;

namespace SF.Common.View.CanvasPresenter
{
    public interface ICanvasInSlotPresenter
    {
        IRequestToShowViewToken RequestToShowView(ViewLayer layer, GameFeature feature);

        /// <summary>A view of a feature, by its priority on the slot's screen.</summary>
        IRequestToShowViewToken RequestToShowView(int priority, GameFeatureString feature);
    }
}
