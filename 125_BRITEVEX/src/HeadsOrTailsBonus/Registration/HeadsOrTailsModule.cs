/*
 * Registers the heads-or-tails bonus configuration with Autofac as an IBonusGameConfiguration,
 * filling four of its constructor parameters, matched by name, with fixed strings.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.HeadsOrTailsBonus.BonusGameContainer;

namespace BRITEVEX.HeadsOrTailsBonus.Registration
{
    public class HeadsOrTailsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<HeadsOrTailsConfiguration>()
                .WithParameter((pi, c) => pi.Name == "bonusResourcePath", (pi, c) => "game")
                .WithParameter((pi, c) => pi.Name == "startPopupResourcePath", (pi, c) => "start_popup")
                .WithParameter((pi, c) => pi.Name == "endPopupResourcePath", (pi, c) => "end_popup")
                .WithParameter((pi, c) => pi.Name == "assetTag", (pi, c) => "heads_or_tails_flippin_naughty")
                .As<BonusGame.Contracts.IBonusGameConfiguration>()
                .WithMetadata("types",
                    new[] {"HeadsOrTails", "HeadsOrTails_mfe", "HeadsOrTailsEvteriaQuest"});
        }
    }
}
