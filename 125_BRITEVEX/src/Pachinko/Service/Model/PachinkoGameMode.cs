/*
 * Two game modes with implicit values Regular 0 and Deluxe 1, so the default value is Regular.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public enum PachinkoGameMode
    {
        Regular,
        Deluxe,
    }
}
