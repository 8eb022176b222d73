// The puppy taxi wheel's spin result (no file holds it; written from its callers, 125/WheelLucyCasinoMap's data builder).
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model
{
    /// <summary>The sector the wheel stops on.</summary>
    public class MyDearPuppyTaxiWheelClickModel : MiniGameClickModel
    {
        public readonly MyDearPuppyWheelSectorInfo Sector;

        public MyDearPuppyTaxiWheelClickModel(MiniGameClickState state, MyDearPuppyWheelSectorInfo sector) : base(state)
        {
            Sector = sector;
        }
    }
}
