/*
 * Registers two bonus game configurations with Autofac under IBonusGameConfiguration, and passes
 * each its constructor arguments by parameter name. The "types" metadata lists the bonus type
 * names each registration serves. Each registration supplies its own constants class for resource
 * ids, resource paths, jackpot panel info and end-popup data. The RapidChili registration passes
 * null for personalJackpotPanelInfo, while SmokinRapid passes its JackpotPanelInfo.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer;

namespace BRITEVEX.MatchThreeRapidChili.Registration
{
    public class MatchThreeRapidChiliModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RapidChiliBonusConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] { "RapidChili", "RapidChiliSlotoquest" })
                .WithParameter("bonusResourceIdMapping", RapidChiliConstants.BonusResourceIdMapping)
                .WithParameter("bonusResourcePaths", RapidChiliConstants.BonusResourcePaths)
                .WithParameter("personalJackpotPanelInfo", null)
                .WithParameter("mapRewardIndexToEndPopupData", RapidChiliConstants.MapRewardIndexToEndPopupData);

            builder.RegisterType<SmokinRapidBonusConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] { "SmokinRapid", "SmokinRapidSlotoQuest" })
                .WithParameter("bonusResourceIdMapping", SmokinRapidConstants.BonusResourceIdMapping)
                .WithParameter("bonusResourcePaths", SmokinRapidConstants.BonusResourcePaths)
                .WithParameter("personalJackpotPanelInfo", SmokinRapidConstants.JackpotPanelInfo)
                .WithParameter("mapRewardIndexToEndPopupData", SmokinRapidConstants.MapRewardIndexToEndPopupData);
        }
    }
}
