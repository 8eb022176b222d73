// Stand-in for the framework's device services (Core.Network, Core.Device, Core.Settings): network status,
// proxy, accelerometer, vibrator and secure storage of this host; the network status is read, the secure storage keeps
// values in memory.
using Core.Threading;

namespace Core.Network
{
    public class NetworkStatus
    {
        public NetworkStatus(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }

        /// <summary>Whether there is a connection.</summary>
        public NetworkConnection Connection => IsConnected ? NetworkConnection.Connected : NetworkConnection.None;

        /// <summary>The kind of network (as analytics name it).</summary>
        public string Type => IsConnected ? "Connected" : "None";
    }

    public interface INetworkStatusMonitor
    {
        NetworkStatus Status { get; }

        /// <summary>Raised with the previous and the new status when the network changes.</summary>
        event System.Action<NetworkStatus, NetworkStatus> InfoChanged;
    }

    /// <summary>This host is always online.</summary>
    public class NetworkStatusMonitor : INetworkStatusMonitor
    {
        public NetworkStatusMonitor(IThreadEnvironment mainThreadEnvironment) { }

        public NetworkStatus Status { get; } = new NetworkStatus(true);

        /// <summary>This host's network never changes, so it is never raised.</summary>
        public event System.Action<NetworkStatus, NetworkStatus> InfoChanged;
    }

    public interface IProxyStatusMonitor
    {
    }

    /// <summary>No proxy is set on this host.</summary>
    public class ProxyStatusMonitor : IProxyStatusMonitor
    {
        public ProxyStatusMonitor(IThreadEnvironment mainThreadEnvironment) { }
    }

    public interface IProxyConfigurator
    {
    }

    public class ProxyConfigurator : IProxyConfigurator
    {
    }
}

namespace Core.Device.Sensors
{
    public interface IAccelerometerFactory
    {
        System.Threading.Tasks.Task<IAccelerometer> Create();
    }

    /// <summary>This host has no accelerometer: the one made is not supported and never reads.</summary>
    public class AccelerometerFactory : IAccelerometerFactory
    {
        public AccelerometerFactory(IThreadEnvironment mainThreadEnvironment) { }

        public System.Threading.Tasks.Task<IAccelerometer> Create() =>
            System.Threading.Tasks.Task.FromResult<IAccelerometer>(new AccelerometerStub());
    }
}

namespace Core.Device
{
    public interface IVibrator
    {
        void Vibrate(System.TimeSpan duration);

        void Cancel();
    }

    /// <summary>This host has no vibrator: a vibration ends as it starts.</summary>
    public class Vibrator : IVibrator
    {
        public Vibrator(IThreadEnvironment mainThreadEnvironment) { }

        public void Vibrate(System.TimeSpan duration) { }

        public void Cancel() { }
    }
}

namespace Core.Settings
{
    public interface ISecureKeyValueStorage
    {
        /// <summary>The value under the key; default(T) when there is none.</summary>
        T Get<T>(string key);

        void Put<T>(string key, T value);

        void Remove(string key);
    }

    /// <summary>The device's secure store, kept in memory for the app's life.</summary>
    public class SecuredStorageStub : ISecureKeyValueStorage
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        public T Get<T>(string key)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) ? (T)value : default(T);
        }

        public void Put<T>(string key, T value)
        {
            lock (_values)
                _values[key] = value;
        }

        public void Remove(string key)
        {
            lock (_values)
                _values.Remove(key);
        }
    }
}
