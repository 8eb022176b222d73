using System.Linq;
using Autofac;
using Autofac.Core;
using BRITEVEX.Adventures;
using BRITEVEX.AgeConsent.Registration;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Registration;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Machines.Registration;
using BRITEVEX.ModulesRegistrator;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Snakes.Registration;
using BRITEVEX.SocialLift.Launch;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's ModulesRegistratorCommand in charge of the feature modules: the container built at the start holds each module
    /// it lists once, in its order, and the modules the start's scan finds that it does not list beside them.
    /// </summary>
    [Collection("App")]
    public sealed class ModulesRegistratorTests
    {
        [Fact]
        public void The_start_registers_each_listed_module_once_in_the_lists_order_and_the_scans_others_beside_them()
        {
            using var app = TestApp.Start();
            var listing = new ContainerBuilder();
            new ModulesRegistratorCommand().RegisterModules(listing);
            var listed = listing.ComposedModules();
            Assert.Contains(typeof(AgeConsentModule), listed);
            var scanned = app.Application.ModulesBootstrapper.Modules.Select(m => m.GetType()).ToList();
            Assert.DoesNotContain(scanned, listed.Contains);

            // The registry gives a service's registrations newest first.
            var starters = app.Container.ComponentRegistry.RegistrationsFor(new TypedService(typeof(IFeatureModuleStartable)))
                .Select(r => r.Activator.LimitType).Reverse().ToList();
            Assert.Equal(starters.Count, starters.Distinct().Count());
            Assert.True(starters.IndexOf(typeof(AdventureModuleStarter)) < starters.IndexOf(typeof(BonusGameModuleStarter)));
            Assert.True(starters.IndexOf(typeof(BonusGameModuleStarter)) < starters.IndexOf(typeof(SnakeModuleStarter)));
            Assert.Contains(typeof(MachinesHostStarter), starters);

            // AdventuresModule and the later SocialLiftModule both register an arena component: the later one's is the default.
            Assert.True(app.Container.ComponentRegistry.TryGetRegistration(new TypedService(typeof(IArenaComponent)), out var arena));
            Assert.Equal(typeof(SocialLiftArenaComponent), arena.Activator.LimitType);
        }
    }
}
