/*
 * Moves the pet book setup values both ways through the EventBus dictionary format. Serialize
 * writes every field under its own name, and Deserialize reads the same keys back. Because the key
 * names and boxed types match, a dictionary made by Serialize round-trips through Deserialize.
 * Deserialize needs every key to be present, except the store-close flag, and each value must be
 * boxed as exactly its field's type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.API.Dto
{
    public class PetBookInitDataDto : IFastDeserializable, IFastSerializable
    {
        public string PetBookResourceTag;
        public string PetBookResourcePath;
        public string PetBookInfoResourcePath;

        public string AverageBetKey;

        public int AverageBetMachineId;
        public int MinPageCount;
        public int MaxPageCount;

        public string FreeSpinCountKeyFormat;

        public string DuplicateCountKeyFormat;

        public int SecondCurrencyKey;

        public int ItemsPerPageCount;
        public string PageItemsKeyFormat;

        public int LinesCount;

        public string[] BookComponents;

        public string[] ServerPageIds;

        public string BonusGameType;

        public string PageCompleteCountKey;

        public bool IsNeedToUpdatePagesOnStoreClose;

        /// <summary>Sent under the keys Deserialize reads, as the machine's pet book component publishes it.</summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"PetBookResourceTag", PetBookResourceTag},
                {"PetBookResourcePath", PetBookResourcePath},
                {"PetBookInfoResourcePath", PetBookInfoResourcePath},
                {"AverageBetKey", AverageBetKey},
                {"AverageBetMachineId", AverageBetMachineId},
                {"MinPageCount", MinPageCount},
                {"MaxPageCount", MaxPageCount},
                {"FreeSpinCountKeyFormat", FreeSpinCountKeyFormat},
                {"DuplicateCountKeyFormat", DuplicateCountKeyFormat},
                {"SecondCurrencyKey", SecondCurrencyKey},
                {"ItemsPerPageCount", ItemsPerPageCount},
                {"PageItemsKeyFormat", PageItemsKeyFormat},
                {"ServerPageIds", ServerPageIds},
                {"LinesCount", LinesCount},
                {"BookComponents", BookComponents},
                {"BonusGameType", BonusGameType},
                {"PageCompleteCountKey", PageCompleteCountKey},
                {"IsNeedToUpdatePagesOnStoreClose", IsNeedToUpdatePagesOnStoreClose}
            };
        }

        /// <summary>
        /// Reads each value by direct indexing, so any missing key other than the last one throws
        /// KeyNotFoundException. Fields are assigned in order, so a failure leaves the object
        /// partly filled, holding only the values read before the failing key.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            PetBookResourceTag     = (string) data["PetBookResourceTag"];
            PetBookResourcePath    = (string) data["PetBookResourcePath"];
            PetBookInfoResourcePath = (string)data["PetBookInfoResourcePath"];
            AverageBetKey          = (string) data["AverageBetKey"];
            // Each int cast is an unboxing cast, so it needs a boxed int exactly. A long or double
            // under these keys throws InvalidCastException even when the number would fit, and a
            // null value throws NullReferenceException.
            AverageBetMachineId    = (int) data["AverageBetMachineId"];
            MinPageCount           = (int) data["MinPageCount"];
            MaxPageCount           = (int) data["MaxPageCount"];
            FreeSpinCountKeyFormat = (string) data["FreeSpinCountKeyFormat"];
            DuplicateCountKeyFormat = (string) data["DuplicateCountKeyFormat"];
            SecondCurrencyKey = (int) data["SecondCurrencyKey"];
            ItemsPerPageCount      = (int) data["ItemsPerPageCount"];
            PageItemsKeyFormat     = (string) data["PageItemsKeyFormat"];
            // These array casts succeed only for an actual string[] or null. An object[] that
            // holds strings throws InvalidCastException.
            ServerPageIds         = (string[]) data["ServerPageIds"];
            LinesCount             = (int) data["LinesCount"];
            BookComponents         = (string[]) data["BookComponents"];
            BonusGameType           = (string) data["BonusGameType"];
            PageCompleteCountKey          = (string) data["PageCompleteCountKey"];
            // This is the only optional key. When it is absent the flag defaults to true. When it
            // is present but not a boxed bool, the cast throws.
            IsNeedToUpdatePagesOnStoreClose = data.ContainsKey("IsNeedToUpdatePagesOnStoreClose") ? (bool) data["IsNeedToUpdatePagesOnStoreClose"] : true;
        }
    }
}
