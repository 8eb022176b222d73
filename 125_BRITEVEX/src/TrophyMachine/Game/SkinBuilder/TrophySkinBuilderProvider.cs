/*
 * Exposes the injected skin builders through the shared base provider under the trophy interface,
 * and adds no logic of its own.
 */
using System.Collections.Generic;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.TrophyMachine.Game.SkinBuilder
{
    public class TrophySkinBuilderProvider : SkinBuilderProviderBase, ITrophySkinBuilderProvider
    {
        public TrophySkinBuilderProvider(IEnumerable<ISkinBuilder> featureInfoSkins) : base(featureInfoSkins)
        {
        }
    }
}
