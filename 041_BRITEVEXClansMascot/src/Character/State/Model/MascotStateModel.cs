/*
 * Immutable wrapper around a MascotState value, with a shared Empty instance that holds
 * MascotState.Unknown when there is no data.
 */
namespace BRITEVEX.ClansMascot.Character.State.Model
{
    internal class MascotStateModel
    {
        public static readonly MascotStateModel Empty = new MascotStateModel(MascotState.Unknown);


        public MascotState State { get; }

        public MascotStateModel(MascotState state)
        {
            State = state;
        }
    }
}
