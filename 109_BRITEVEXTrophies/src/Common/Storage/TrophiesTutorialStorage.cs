/*
 * Holds a reactive flag for whether a trophies tutorial is available; only SetTutorialAvailability
 * changes it.
 */
using SF.Common;

namespace BRITEVEX.Trophies.Common.Storage
{
    public class TrophiesTutorialStorage: ITrophiesTutorialStorage
    {
        private readonly ReactiveProperty<bool> _hasTutorial = new ReactiveProperty<bool>();
        public IReadOnlyProperty<bool> HasTutorial => _hasTutorial;

        public void SetTutorialAvailability(bool hasTutorial)
        {
            _hasTutorial.Set(hasTutorial);
        }
    }
}
