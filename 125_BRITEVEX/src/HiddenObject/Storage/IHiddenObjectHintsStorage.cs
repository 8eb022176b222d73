/*
 * Hint count store: the count is set through SetHintsCount and read through a read-only property.
 */
using SF.Common;

namespace BRITEVEX.HiddenObject.Storage {
    public interface IHiddenObjectHintsStorage {
        void SetHintsCount(int hintsCount);
        IReadOnlyProperty<int> HintsCount { get; }
    }
}
