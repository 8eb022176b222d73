// How far a game's remote resources download has come (RemoteGameAssetsProgressReporter.GetProgress).
namespace BRITEVEX.MfeSlot.Util
{
    public class RemoteGameAssetsProgress
    {
        public RemoteGameAssetsProgress(float value)
        {
            Value = value;
        }

        /// <summary>From 0 to 1.</summary>
        public float Value { get; }
    }
}
