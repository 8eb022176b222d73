// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeatureTriggerConversionTable is used here but not held by this program.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.GameNRE.Model
{
    /// <summary>
    /// The item type each feature trigger's values are read as, with the function that turns the array of items read
    /// into the trigger's values (an object[]). A win type not listed here keeps its values as plain JSON objects.
    /// </summary>
    public partial class NreFeatureTriggerConversionTable
    {
        public static Dictionary<FeaturesType, KeyValuePair<Type, Func<object, object>>> ValuesItemTypes { get; set; } =
            new Dictionary<FeaturesType, KeyValuePair<Type, Func<object, object>>>
            {
                // The start-game config's available total bets: each item is a total bets config.
                { FeaturesType.TotalBets, Items<NreTotalBets>() },
            };

        private static KeyValuePair<Type, Func<object, object>> Items<T>() =>
            new KeyValuePair<Type, Func<object, object>>(typeof(T), items => ((IEnumerable<object>)items).ToArray());
    }
}
