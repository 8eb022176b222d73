/*
 * Supplies the common arena popup view through the generic view provider, resolved from the
 * Autofac component context.
 */
using Autofac;
using global::BRITEVEX.LevelRushRally.API.ViewContracts;
using global::BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    public class LevelRushRallyCommonViewProvider :  ViewProvider<ILevelRushRallyCommonView, LevelRushRallyCommonView>, ILevelRushRallyCommonViewProvider
    {
        public LevelRushRallyCommonViewProvider(IComponentContext context) : base(context)
        {
        }
    }
}
