// The multi-engine win line mapping (BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping), written from its
// callers: the first line id of an engine's lines and their count (125's win line data builder reads it as an optional
// value and numbers a win's line from its starting index).
namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public struct WinLinesMapping
    {
        public WinLinesMapping(int initialLines, int correctedLines)
        {
            SequentialStartingIndex = initialLines;
            LinesCount = correctedLines;
        }

        /// <summary>The same, under the names machine 490 gives them. The count is unsigned only to set this form apart
        /// from the other (the two differ in their names alone).</summary>
        public WinLinesMapping(int primaryEngineIdx, uint primaryEngineLinesCount)
            : this(primaryEngineIdx, (int)primaryEngineLinesCount)
        {
        }

        public int SequentialStartingIndex { get; }

        public int LinesCount { get; }
    }
}
