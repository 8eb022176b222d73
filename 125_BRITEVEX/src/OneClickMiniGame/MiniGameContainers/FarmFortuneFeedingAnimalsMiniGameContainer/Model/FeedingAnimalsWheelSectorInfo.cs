/*
 * Holds one wheel sector's wedge id, color state name (red, white or black) and coin value, which
 * is rounded and formatted when shown.
 */
namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model
{
    public class FeedingAnimalsWheelSectorInfo
    {
        public readonly int Id;
        public readonly string Color;
        public readonly double SectorValue;

        public FeedingAnimalsWheelSectorInfo(
            int id,
            string color,
            double sectorValue)
        {
            Id = id;
            Color = color;
            SectorValue = sectorValue;
        }
    }
}
