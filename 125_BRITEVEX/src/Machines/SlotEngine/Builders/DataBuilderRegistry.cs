/*
 * Static lookup tables, one per game, that map a builder name to a builder class. In every entry
 * the key is the simple name of its type. Each table has the Dictionary<string, Type> shape taken
 * by the customBuilders parameter of SlotEngine.Execute. The fields are public, static and
 * writable, so any change to a table is seen by every reader in the process.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.SlotEngine.Builders.Calavera;
using BRITEVEX.Machines.SlotEngine.Builders.CubsAndJoyes;
using BRITEVEX.Machines.SlotEngine.Builders.HappyPaws;
using BRITEVEX.Machines.SlotEngine.Builders.IndianEagleDataBuilders;
using BRITEVEX.Machines.SlotEngine.Builders.KingOfTheNorth;
using BRITEVEX.Machines.SlotEngine.Builders.MirrorMe;

namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class DataBuilderRegistry
    {
        public static Dictionary<string, Type> IndianEagleDataBuilder = new Dictionary<string, Type>
        {
            {"IndianEagleProgressiveDataBuilder", typeof(IndianEagleProgressiveDataBuilder)},
            {"IndianEagleJackpotIconsSoundFeatureDataBuilder", typeof(IndianEagleJackpotIconsSoundFeatureDataBuilder)},
        };

        public static Dictionary<string, Type> CalaveraExpressDataBuilder = new Dictionary<string, Type>
        {
            {"CalaveraProgressiveDataBuilder", typeof(CalaveraProgressiveDataBuilder)},
        };

        public static Dictionary<string, Type> HappyPawsProgressiveDataBuilder = new Dictionary<string, Type>
        {
            {"HappyPawsProgressiveDataBuilder", typeof(HappyPawsProgressiveDataBuilder)},
            {"HappyPawsFreeSpinsDataBuilder", typeof(HappyPawsFreeSpinsDataBuilder)}
        };

        /// <summary>
        /// This table is the only one that lists BonusGameDataBuilder from this namespace, whose
        /// constructor takes an IBonusGameStorage.
        /// </summary>
        public static Dictionary<string, Type> MirrorMeDataBuilder = new Dictionary<string, Type>
        {
            {"GameFieldsSwitcherDataBuilder", typeof(GameFieldsSwitcherDataBuilder)},
            {"MirrorMeExpandingWildsDataBuilder", typeof(MirrorMeExpandingWildsDataBuilder)},
            {"BonusGameDataBuilder", typeof(BonusGameDataBuilder)}
        };

        public static Dictionary<string, Type> CubsAndJoeysDataBuilder = new Dictionary<string, Type>
        {
            {"CubsAndJoeysProgressiveDataBuilder", typeof(CubsAndJoeysProgressiveDataBuilder)},
            {"CubsAndJoeysFreeSpinsDataBuilder", typeof(CubsAndJoeysFreeSpinsDataBuilder)}
        };

        public static Dictionary<string, Type> KingOfTheNorthDataBuilder = new Dictionary<string, Type>
        {
           { "KingOfTheNorthCashIconsDataBuilder", typeof(KingOfTheNorthCashIconsDataBuilder)},
        };
    }
}
