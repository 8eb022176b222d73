/*
 * Read-only flag that tells whether the hunt tutorial is available.
 */
namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntTutorialStorage
    {
        bool IsTutorialAvailable { get; }
    }
}
