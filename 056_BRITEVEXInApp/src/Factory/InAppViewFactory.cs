/*
 * Creates the in-app coins field view through the UI factory, which builds and initializes it
 * asynchronously, and returns the view behind its interface.
 */
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.Client.Core.Unity;
using BRITEVEX.InApp.API.Factory;
using BRITEVEX.InApp.API.View;
using BRITEVEX.InApp.View;

namespace BRITEVEX.InApp.Factory
{
    public class InAppViewFactory : IInAppViewFactory
    {
        private readonly IUIFactory _uiFactory;

        public InAppViewFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<IInAppCoinsContainerItem> CreateCoinsContainerItem()
        {
            return await _uiFactory.CreateAndInitializeAsync<InAppCoinsContainerItem>();
        }
    }
}
