/*
 * Board setup data: gravity, simulation width and the placed pins.
 */
namespace BRITEVEX.Pachinko.Model.Config
{
    public class PachinkoBoardConfigDto
    {
        public float gravity;
        public float simulationWidth;
        public PachinkoPinDto[] pins;
    }
}
