/*
 * Two ball colours with implicit values Green 0 and Red 1, so default(BallType) is Green.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public enum BallType
    {
        Green,
        Red
    }
}
