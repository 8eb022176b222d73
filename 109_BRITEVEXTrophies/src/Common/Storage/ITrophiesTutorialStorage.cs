/*
 * Contract exposing a read-only tutorial flag that is written only through
 * SetTutorialAvailability.
 */
using SF.Common;

namespace BRITEVEX.Trophies.Common.Storage
{
    public interface ITrophiesTutorialStorage
    {
        void SetTutorialAvailability(bool hasTutorial);

        IReadOnlyProperty<bool> HasTutorial { get; }
    }
}
