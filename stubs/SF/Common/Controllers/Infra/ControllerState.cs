// Stand-in for the framework's controller states (SF.Common.Controllers.Infra.ControllerState): made, initialized,
// started, stopping (while its children and it stop) and stopped (stopped or disposed).
namespace SF.Common.Controllers.Infra
{
    public enum ControllerState
    {
        Created,
        Initialized,
        Started,
        Stopping,
        Stopped,
        Disposing,
        /// <summary>As Started (064's slot root).</summary>
        Running = Started,
        Starting,
        Working
    }
}
