/*
 * Builder contract that produces the navigation bar model asynchronously and takes no arguments.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces
{
    public interface ISlotoStoreNavigationBarModelBuilder
    {
        Task<SlotoStoreNavigationBarModel> Build();
    }
}
