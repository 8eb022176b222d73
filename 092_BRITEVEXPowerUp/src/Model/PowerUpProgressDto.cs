/*
 * Progress value holding the number of spins left, fixed at construction and read-only afterwards.
 */
using BRITEVEX.PowerUp.API.Contract;

namespace BRITEVEX.PowerUp.Model
{
    public class PowerUpProgressDto : IPowerUpProgress
    {
        public PowerUpProgressDto(int spinsLeft)
        {
            SpinsLeft = spinsLeft;
        }
        public int SpinsLeft { get; }
    }
}
