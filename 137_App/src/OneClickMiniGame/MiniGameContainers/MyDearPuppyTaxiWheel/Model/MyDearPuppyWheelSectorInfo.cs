// The puppy taxi wheel's sector (no file holds it; written from its callers, 125/WheelLucyCasinoMap's data builder).
namespace OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model
{
    /// <summary>
    /// One wheel sector: its id (the combination's id in the preview, its index in a play answer), the steps it moves
    /// on the map (0 for a last-level sector that skips the step) and whether it skips the step.
    /// </summary>
    public class MyDearPuppyWheelSectorInfo
    {
        public readonly int Id;
        public readonly int Value;
        public readonly bool SkipStep;

        public MyDearPuppyWheelSectorInfo(int id, int value, bool skipStep)
        {
            Id = id;
            Value = value;
            SkipStep = skipStep;
        }
    }
}
