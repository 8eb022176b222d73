// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.GetReelLinePositionIconInfosByIconIdFromWinLinesCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class GetReelLinePositionIconInfosByIconIdFromWinLinesCommand
    {
        /// <summary>
        /// Does nothing, so an instance built this way holds no response or icon ids.
        /// </summary>
        public GetReelLinePositionIconInfosByIconIdFromWinLinesCommand() { }
        /// <summary>
        /// Returns default, which for this list type is null rather than an empty list, so a caller
        /// that iterates the result must check for null first.
        /// </summary>
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> GetCommandResult() => default;
        /// <summary>
        /// Returns default(T): null for reference types, and zero or the equivalent for value
        /// types.
        /// </summary>
        public virtual T GetCommandResult<T>() => default;
        /// <summary>
        /// Neither the response nor the icon ids are kept, so both GetCommandResult forms return
        /// their defaults whatever is passed.
        /// </summary>
        public GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::System.Collections.Generic.List<int> multiplierAnticipatorIconIds) { }
    }
}
