/*
 * Maps builder names to builder types in four static lookups, one per game: Calavera,
 * SilverLionCG, FarmInvaders and ZeusCash. A caller can pick a table, look a type up by its string
 * key and create that type itself, since the tables hold only Type objects and no instances.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.MAAS.Machines.DataBuilder.FarmInvaders;
using BRITEVEX.MAAS.Machines.DataBuilder.Mariachi;
using BRITEVEX.MAAS.Machines.DataBuilder.SilverLionCG;
using BRITEVEX.MAAS.Machines.DataBuilder.ZeusCash;

namespace BRITEVEX.MAAS.Machines.DataBuilder
{
    public static class MaasDataBuilderRegistry
    {
        /// <summary>
        /// Holds one entry, keyed by the same name as the type it points to.
        /// </summary>
        public static readonly Dictionary<string, Type> CalaveraExpressDataBuilder = new Dictionary<string, Type>
            {{"MaasCalaveraProgressiveDataBuilder", typeof(MaasCalaveraProgressiveDataBuilder)}};

        /// <summary>
        /// Holds two SilverLionCG builders, the super stacks builder and the win tally builder,
        /// each keyed by its own type name.
        /// </summary>
        public static readonly Dictionary<string, Type> MaasSilverLionCGSuperStacksDataBuilder = new Dictionary<string, Type>
            {{"MaasSilverLionCGSuperStacksDataBuilder", typeof(MaasSilverLionCGSuperStacksDataBuilder)},
                {"MaasSilverLionCGWinTallyDataBuilder",typeof(MaasSilverLionCGWinTallyDataBuilder)}};

        /// <summary>
        /// Holds four FarmInvaders builders, covering free spins, start game, royal replacement and
        /// pay lines.
        /// </summary>
        public static readonly Dictionary<string, Type> MaasFarmInvadersDataBuilder = new Dictionary<string, Type>
            {{"MaasFarmInvadersFreeSpinsDataBuilder", typeof(MaasFarmInvadersFreeSpinsDataBuilder)},
            { "MaasFarmInvadersStartGameDataBuilder", typeof(MaasFarmInvadersStartGameDataBuilder)},
        { "MaasFarmInvadersRoyalReplacementDataBuilder", typeof(MaasFarmInvadersRoyalReplacementDataBuilder)},
        { "MaasFarmInvadersPayLinesDataBuilder", typeof(MaasFarmInvadersPayLinesDataBuilder)}   };

        /// <summary>
        /// The key "ZeusCashIconsDataBuilder" differs from the type name MaasZeusCashDataBuilder,
        /// so a lookup must use the key exactly as written here.
        /// </summary>
        public static readonly Dictionary<string, Type> ZeusCashDataBuilder = new Dictionary<string, Type>
            {{"ZeusCashIconsDataBuilder", typeof(MaasZeusCashDataBuilder)}};
    }
}
