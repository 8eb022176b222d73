// Stand-in written from the program's callers: Monosyne.Scene.V3.Storage.StorageExtensions is used here but not held by this program.

namespace Monosyne.Scene.V3.Storage
{
    public static partial class StorageExtensions
    {
        public static bool TryCreateAndInitializeWithPath(this global::BRITEVEX.Machines.Resources.MachinesUIFactory self, string bigWinPopupPath, out global::BRITEVEX.Machines.Slots.Components.CustomWinPopup.Popups.CustomMegaWinPopupBase popup) { popup = default; return default; }
    }
}
