// Stand-in written from the program's callers: BRITEVEX.Games.API.Model.MachineUnlockedNotificationController is used here but not held by this program.

namespace BRITEVEX.Games.API.Model
{
    public partial class MachineUnlockedNotificationController
    {
        public partial class Parameters
        {
            public Parameters() { }
            public Parameters(global::BRITEVEX.Games.API.Model.GameModel[] games) { }
        }
    }
}
