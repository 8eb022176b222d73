// Stand-in for the in-app API's view factory contract (BRITEVEX.InApp.API.Factory.IInAppViewFactory), implemented by 056.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.View;

namespace BRITEVEX.InApp.API.Factory
{
    public interface IInAppViewFactory
    {
        Task<IInAppCoinsContainerItem> CreateCoinsContainerItem();
    }
}
