// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public static partial class ModelExtensions
    {
        public static void Execute<TT>(this global::BRITEVEX.Machines.Slots.Games.Common.Commands.Base.ICommandWithResult<TT> self) { }
    }
}
