namespace Core.Device.Sensors
{
    /// <summary>
    /// A device sensor that reports readings while started; disposed when no longer used.
    /// </summary>
    public interface ISensor : System.IDisposable
    {
        bool IsSupported { get; }
        void Start();
        void Stop();
    }
}
