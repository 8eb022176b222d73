/*
 * Reports power-up progress as the number of spins left.
 */
namespace BRITEVEX.PowerUp.API.Contract
{
    public interface IPowerUpProgress
    {
        int SpinsLeft { get; }
    }
}
