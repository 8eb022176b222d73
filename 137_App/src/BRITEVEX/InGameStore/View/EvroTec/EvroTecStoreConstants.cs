using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.InGameStore.View.StarPointsStore;

namespace BRITEVEX.InGameStore.View.EvroTec
{
    /// <summary>
    /// The EvroTec (and star-points) store scene's resource mapping: each node id the store's
    /// animations name (the page, dialogue, button and text ids of PageOfferConstants and
    /// AstrologyStoreConstants, the balance and page switches) found in the "main" provider
    /// under the same id.
    /// </summary>
    public static class EvroTecStoreConstants
    {
        private const string MainProvider = "main";

        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            typeof(PageOfferConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Concat(typeof(AstrologyStoreConstants).GetFields(BindingFlags.Public | BindingFlags.Static))
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue())
                .Concat(new[] { EvroTecStorePopup.FunPointsBalance, "FT_pages", "GM_pages" })
                .Distinct()
                .ToDictionary(id => id, id => new ObjectPath(MainProvider, id));
    }
}
