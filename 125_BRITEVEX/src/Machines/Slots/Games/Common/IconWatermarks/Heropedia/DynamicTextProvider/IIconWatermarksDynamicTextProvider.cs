namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider {
    public interface IIconWatermarksDynamicTextProvider {
        // 0 - active gameField index
        // -1 - game Field is not found
        string GetWatermarkValue(int gameFieldIndex, int reelIndex, int lineIndex);
        /// <summary>
        /// A property despite the Get prefix.
        /// </summary>
        string GetWatermarksGuid { get; }
    }
}
