// The puppy taxi wheel's preview model (no file holds it; written from its callers, 125/WheelLucyCasinoMap's data builder).
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model
{
    /// <summary>The wheel's sectors, in the server's order (the order of the segments on the wheel).</summary>
    public class MyDearPuppyTaxiWheelStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<MyDearPuppyWheelSectorInfo> Sectors;

        public MyDearPuppyTaxiWheelStartModel(MiniGameStartState state, IReadOnlyList<MyDearPuppyWheelSectorInfo> sectors) : base(state)
        {
            Sectors = sectors;
        }
    }
}
