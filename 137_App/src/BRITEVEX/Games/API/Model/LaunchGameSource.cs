using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Games.API.Model
{
    /// <summary>
    /// Where a game's launch came from: the source and the machine it was launched from, with the source's additional id
    /// and the origin id, over the launch source the game had before (107's social room sets it before a switch). The
    /// launch stack holds the launches that led to this one, the oldest first (ExtensionLaunchGameSource makes and
    /// extends it).
    /// </summary>
    public class LaunchGameSource
    {
        internal LaunchGameSource(LaunchGameSource previous, int fromMachineId, GameLaunchSource source,
            string additionalId, string originId)
        {
            Previous = previous;
            FromMachineId = fromMachineId;
            Source = source;
            AdditionalId = additionalId;
            OriginId = originId;
            LaunchStack = previous == null
                ? new List<LaunchGameSource>()
                : previous.LaunchStack.Concat(new[] { previous }).ToList();
        }

        public LaunchGameSource Previous { get; }

        /// <summary>The machine the game was launched from (0 from outside a machine).</summary>
        public int FromMachineId { get; }

        public GameLaunchSource Source { get; }

        public string AdditionalId { get; }

        public string OriginId { get; }

        public List<LaunchGameSource> LaunchStack { get; set; }

        /// <summary>The last machine a launch on the stack (this one included) came from; -1 if none came from one.</summary>
        public int GetLastOpenSlotId()
        {
            var fromMachine = LaunchStack.Concat(new[] { this }).LastOrDefault(l => l.FromMachineId > 0);
            return fromMachine?.FromMachineId ?? -1;
        }

        /// <summary>The origin id, as the game's protocol reports it.</summary>
        public override string ToString() => OriginId ?? string.Empty;
    }
}
