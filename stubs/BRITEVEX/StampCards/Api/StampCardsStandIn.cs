// Stand-in for the stamp cards (BRITEVEX.StampCards.Api: IStampCardsStarter, IStampCardsIndicationService) while 125's
// StampCards is not in the build: the player has no stamp card, so a purchase earns no stamp; 125's own services take
// their place once it is in (PreserveExistingDefaults).
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.StampCards.Api
{
    public class StampCardsStandIn : IStampCardsStarter, IStampCardsIndicationService
    {
        public bool IsIndicationEnabled => false;

        public Task UpdateExpirationTime() => Task.CompletedTask;
    }

    public class StampCardsStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StampCardsStandIn>().As<IStampCardsStarter>().As<IStampCardsIndicationService>().PreserveExistingDefaults();
        }
    }
}
