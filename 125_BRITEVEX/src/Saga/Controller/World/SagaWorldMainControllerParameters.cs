/*
 * Carries the navigation type the world map applies after loading: reopening the last visited or
 * last available island, or nothing for other values.
 */
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Controller.World
{
    public class SagaWorldMainControllerParameters
    {
        public SagaNavigationType NavigationDeeplink;

        public SagaWorldMainControllerParameters(SagaNavigationType navigationDeeplink)
        {
            NavigationDeeplink = navigationDeeplink;
        }
    }
}
