/*
 * Fills one set's id, name and missing card ids from a string-keyed map by casting each entry
 * found under the field's name; a missing key or a mismatched type throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Contracts {
    public class AbsentCardsSetDto : IFastDeserializable {
        public int SetId;
        public string SetName;
        public int[] AbsentCardIds;

        public void Deserialize(IDictionary<string, object> data) {
            SetId = (int) data[nameof(SetId)];
            SetName = (string) data[nameof(SetName)];
            AbsentCardIds = (int[]) data[nameof(AbsentCardIds)];
        }
    }
}
