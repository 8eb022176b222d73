// Stand-in for the in-app API's coins field view contract (BRITEVEX.InApp.API.View.IInAppCoinsContainerItem),
// implemented by 056: the coins amount an in-app message shows.
using Monosyne.Scene.V3;

namespace BRITEVEX.InApp.API.View
{
    public interface IInAppCoinsContainerItem
    {
        AbstractNode View { get; }

        void SetCoinsAmount(double coinsAmount);
    }
}
