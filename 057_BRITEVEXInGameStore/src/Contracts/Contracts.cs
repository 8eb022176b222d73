/*
 * Data contracts for store setup and loot boxes, each filled from or written to a string-keyed
 * object dictionary by hand-written Deserialize and Serialize methods. Nested contracts are read
 * by creating the child object and passing it the nested dictionary, so reading a
 * LootBoxContentDto also fills one LootBoxAdditionalInfoDto and one LootBoxItemDto per entry. Keys
 * match the field names exactly. Every Deserialize indexes and casts without checks, so a missing
 * key or a value of another type throws rather than leaving a default.
 */
using EventBus;
using EventBus.Events.Data;

namespace BRITEVEX.InGameStore.Contracts {
    
    public class InGameStoreInitDto : IFastDeserializable {
        
        /// <summary>
        /// StoreControllerBase uses this only as the prefix of its error log lines.
        /// </summary>
        public string StoreId;
        /// <summary>
        /// StoreControllerBase passes this to the remote assets handler and waits for that request
        /// before it builds the store model.
        /// </summary>
        public string AssetsTag;

        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data) {
            StoreId = (string)data["StoreId"];
            AssetsTag = (string)data["AssetsTag"];
        }
    }
    
    public class LootBoxAdditionalInfoDto : IFastDeserializable, IFastSerializable {
        public string[] CompletedSets;

        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data) {
            // The stored value must really be a string[]; an object[] that only holds strings
            // fails this cast with InvalidCastException.
            CompletedSets = (string[]) data["CompletedSets"];
        }

        /// <summary>
        /// Writes the same array reference under the same key, so the result can be passed straight
        /// back to Deserialize.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> Serialize() {
            return new System.Collections.Generic.Dictionary<string, object> {
                { "CompletedSets", CompletedSets }
            };
        }
    }

    public class LootBoxContentDto : IFastDeserializable {
        public LootBoxItemDto[] Contents;
        public LootBoxAdditionalInfoDto AdditionalInfo;

        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data) {
            // AdditionalInfo is read before Contents, so a missing or malformed "AdditionalInfo"
            // throws before any item is built.
            AdditionalInfo = new LootBoxAdditionalInfoDto();
            AdditionalInfo.Deserialize((System.Collections.Generic.IDictionary<string, object>) data["AdditionalInfo"]);
            // The value must be an array whose element type converts to IDictionary<string,
            // object>; a list fails this cast. Item i of the input becomes Contents[i], so order
            // is kept.
            var contentsArray = (System.Collections.Generic.IDictionary<string, object>[]) data["Contents"];
            Contents = new LootBoxItemDto[contentsArray.Length];
            for (int i = 0; i < contentsArray.Length; i++) {
                var pageConfigDto = new LootBoxItemDto();
                pageConfigDto.Deserialize(contentsArray[i]);
                Contents[i] = pageConfigDto;
            }
        }
    }

    public class LootBoxesInfoDto : IFastDeserializable {
        public LootBoxInfoDto[] BoxesInfo;

        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data) {
            // Same rules as in LootBoxContentDto: the value must be an array of dictionaries, a
            // null value throws on Length, and order is kept.
            var infoArray = (System.Collections.Generic.IDictionary<string, object>[]) data["BoxesInfo"];
            BoxesInfo = new LootBoxInfoDto[infoArray.Length];
            for (int i = 0; i < infoArray.Length; i++) {
                var infoDto = new LootBoxInfoDto();
                infoDto.Deserialize(infoArray[i]);
                BoxesInfo[i] = infoDto;
            }
        }
    }

    public class LootBoxesInfoRequestArgsDto : IFastSerializable {
        
        public string FeatureId;

        /// <summary>
        /// Produces a single-entry dictionary; a null FeatureId is written as a null value, not
        /// left out.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> Serialize() {
            return new System.Collections.Generic.Dictionary<string, object> {
                {"FeatureId", FeatureId},
            };
        }
    }

    public class LootBoxInfoDto : IFastDeserializable, IFastSerializable {
        public string Guid;
        public string Type;

        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data) {
            Guid = (string) data["Guid"];
            Type = (string) data["Type"];
        }

        /// <summary>
        /// Uses the same keys Deserialize reads, so the output reads back into an equal pair of
        /// strings.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> Serialize() {
            return new System.Collections.Generic.Dictionary<string, object> {
                { "Guid", Guid },
                { "Type", Type }
            };
        }
    }
}
