namespace BRITEVEX.Games.API.Model
{
    /// <summary>
    /// Makes a game's launch source (LaunchGameSource) over the one it had before, and puts a launch on its stack.
    /// </summary>
    public static class ExtensionLaunchGameSource
    {
        public static LaunchGameSource Create(LaunchGameSource previous, int fromMachineId, GameLaunchSource source,
            string additionalId, string originId)
        {
            return new LaunchGameSource(previous, fromMachineId, source, additionalId, originId);
        }

        /// <summary>Puts a launch from the source (with its additional id) on the launch source's stack; nothing without one.</summary>
        public static void AddItemInLaunchStack(LaunchGameSource launchSource, GameLaunchSource source, string additionalId)
        {
            launchSource?.LaunchStack.Add(new LaunchGameSource(null, 0, source, additionalId, launchSource.OriginId));
        }
    }
}
