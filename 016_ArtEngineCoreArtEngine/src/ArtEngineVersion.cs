/*
 * Holds one integer version per engine subsystem, each starting at 1, and renders them as name and
 * value lines; a shared static instance supplies the base set.
 */
namespace ArtEngine.Core.ArtEngine
{
    public class ArtEngineVersion
    {
        public int MathVersion = 1;
        public int MessengerVersion = 1;
        public int CrashSenderVersion = 1;
        public int ResourceVersion = 1; 
        public int AnimationVersion = 1;
        public int ExecutorVersion = 1;
        public int MachineExecutorVersion = 1;
        public int ConfAnimationParserVersion = 1;
        public int FeatureMatrixVersion = 1;
        public int FeatureMatrixAddedVersion = 1;
        
        /// <summary>
        /// Emits one "Name:value" line per field in declaration order, each ending in '\n', so the
        /// text always ends with a newline.
        /// </summary>
        public override string ToString()
        {
            return 
                "MathVersion:" + MathVersion + '\n' +
                "MessengerVersion:" + MessengerVersion + '\n' +
                "CrashSenderVersion:" + CrashSenderVersion + '\n' +
                "ResourceVersion:" + ResourceVersion + '\n' +
                "AnimationVersion:" + AnimationVersion + '\n' +
                "ExecutorVersion:" + ExecutorVersion + '\n' +
                "MachineExecutorVersion:" + MachineExecutorVersion + '\n' +
                "ConfAnimationParserVersion:" + ConfAnimationParserVersion + '\n' +
                "FeatureMatrixVersion:" + FeatureMatrixVersion + '\n' +
                "FeatureMatrixAddedVersion:" + FeatureMatrixAddedVersion + '\n';
        }
        
        public static int DefaultVersion = 1; 
        /// <summary>
        /// A single shared instance whose fields are public and writable, so a change made through
        /// it is seen by every user of BaseVersion.
        /// </summary>
        public static ArtEngineVersion BaseVersion = new ArtEngineVersion();

    }
}
