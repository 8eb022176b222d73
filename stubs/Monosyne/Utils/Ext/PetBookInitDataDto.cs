// Stand-in written from the program's callers: Monosyne.Utils.Ext.PetBookInitDataDto is used here but not held by this program.

namespace Monosyne.Utils.Ext
{
    public partial class PetBookInitDataDto : global::EventBus.Events.Data.IFastSerializable
    {
        public virtual string AverageBetKey { get; set; }
        public virtual int AverageBetMachineId { get; set; }
        public virtual string BonusGameType { get; set; }
        public virtual string[] BookComponents { get; set; }
        public virtual string DuplicateCountKeyFormat { get; set; }
        public virtual string FreeSpinCountKeyFormat { get; set; }
        public virtual int ItemsPerPageCount { get; set; }
        public virtual int LinesCount { get; set; }
        public virtual int MaxPageCount { get; set; }
        public virtual int MinPageCount { get; set; }
        public virtual string PageCompleteCountKey { get; set; }
        public virtual string PageItemsKeyFormat { get; set; }
        public virtual string PetBookInfoResourcePath { get; set; }
        public virtual string PetBookResourcePath { get; set; }
        public virtual string PetBookResourceTag { get; set; }
        public virtual dynamic SecondCurrencyKey { get; set; }
        public virtual string[] ServerPageIds { get; set; }

        public global::System.Collections.Generic.IDictionary<string, object> Serialize()
        {
            return new global::System.Collections.Generic.Dictionary<string, object>
            {
                ["AverageBetKey"] = AverageBetKey,
                ["AverageBetMachineId"] = AverageBetMachineId,
                ["BonusGameType"] = BonusGameType,
                ["BookComponents"] = BookComponents,
                ["DuplicateCountKeyFormat"] = DuplicateCountKeyFormat,
                ["FreeSpinCountKeyFormat"] = FreeSpinCountKeyFormat,
                ["ItemsPerPageCount"] = ItemsPerPageCount,
                ["LinesCount"] = LinesCount,
                ["MaxPageCount"] = MaxPageCount,
                ["MinPageCount"] = MinPageCount,
                ["PageCompleteCountKey"] = PageCompleteCountKey,
                ["PageItemsKeyFormat"] = PageItemsKeyFormat,
                ["PetBookInfoResourcePath"] = PetBookInfoResourcePath,
                ["PetBookResourcePath"] = PetBookResourcePath,
                ["PetBookResourceTag"] = PetBookResourceTag,
                ["SecondCurrencyKey"] = SecondCurrencyKey,
                ["ServerPageIds"] = ServerPageIds,
            };
        }
    }
}
