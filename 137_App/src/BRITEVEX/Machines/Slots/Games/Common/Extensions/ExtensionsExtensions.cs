// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Extensions.ExtensionsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Extensions
{
    public static partial class ExtensionsExtensions
    {
        public static global::System.Threading.Tasks.Task DoBeforeShowFreeSpinsEndPopup(this global::BRITEVEX.Machines.Slots.Games.Common.CustomPathEndFreespinsPopupComponent self) => default;
        public static void OnInitialize(this global::BRITEVEX.Machines.Slots.Games.Common.CustomPathEndFreespinsPopupComponent self) { }
    }
}
