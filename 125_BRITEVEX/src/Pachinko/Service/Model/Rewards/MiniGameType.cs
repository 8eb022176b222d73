/*
 * Unknown is 0, so an unset MiniGameType field reads as Unknown.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public enum MiniGameType
    {
        Unknown = 0000,
        WildCard = 0001,
    }
}
