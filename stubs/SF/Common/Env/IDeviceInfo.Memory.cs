// Stand-in for the framework's device description contract (SF.Common.Env.IDeviceInfo): the memory the app uses.
namespace SF.Common.Env
{
    public partial interface IDeviceInfo
    {
        /// <summary>The bytes the app uses now.</summary>
        long MemoryUsage { get; }
    }
}
