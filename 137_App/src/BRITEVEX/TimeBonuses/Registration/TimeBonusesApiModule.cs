using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.MegaBonus.Controller;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.TimeBonuses.RemoteApi;
using BRITEVEX.TimeBonuses.RemoteApi.Contracts;
using BRITEVEX.Trs.API.Settings;

namespace BRITEVEX.TimeBonuses.Registration
{
    /// <summary>
    /// The time bonuses (written here; no file holds them): their server calls and service for the signed-in session (and the special bonus settings the level-up popup reads),
    /// with the legacy mega bonus and star dice server calls (the star dice's played for show too) and the golden spin offer that 125/MegaBonus's controller runs, and the
    /// player's last known status that it shows.
    /// </summary>
    public class TimeBonusesApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TimeBonusesRemoteApi>().As<ITimeBonusesRemoteApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TimeBonusesService>().As<ITimeBonusesService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<SpecialBonusService>().As<BRITEVEX.Boosters.API.Model.ISpecialBonusService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MegaBonusApi>().As<IMegaBonusApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<StarDiceBonusApi>().As<IStarDiceBonusApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BRITEVEX.Bonuses.API.FakeStarDiceBonusApi>().AsSelf();
            builder.RegisterType<BuyGoldenSpinController>().ExternallyOwned();
            builder.RegisterType<LoyaltySettings>().AsSelf().SingleInstance();
        }
    }
}
