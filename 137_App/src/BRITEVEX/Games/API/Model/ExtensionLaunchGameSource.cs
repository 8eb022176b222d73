namespace BRITEVEX.Games.API.Model
{
    /// <summary>
    /// Where a game's launch came from: the source and the machine it was launched from, with the source's additional id
    /// and the origin id, over the launch source the game had before (107's social room sets it before a switch).
    /// </summary>
    public class ExtensionLaunchGameSource
    {
        private ExtensionLaunchGameSource(ExtensionLaunchGameSource previous, int fromMachineId, GameLaunchSource source,
            string additionalId, string originId)
        {
            Previous = previous;
            FromMachineId = fromMachineId;
            Source = source;
            AdditionalId = additionalId;
            OriginId = originId;
        }

        public ExtensionLaunchGameSource Previous { get; }

        public int FromMachineId { get; }

        public GameLaunchSource Source { get; }

        public string AdditionalId { get; }

        public string OriginId { get; }

        public static ExtensionLaunchGameSource Create(ExtensionLaunchGameSource previous, int fromMachineId, GameLaunchSource source,
            string additionalId, string originId)
        {
            return new ExtensionLaunchGameSource(previous, fromMachineId, source, additionalId, originId);
        }
    }
}
