// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BpEventBusEvents is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BpEventBusEvents
    {
        public static string CheatAreaLockByManager { get; set; }
        public static string CheatAreaUnLockByManager { get; set; }
    }
}
