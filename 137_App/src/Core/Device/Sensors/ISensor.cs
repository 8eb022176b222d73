namespace Core.Device.Sensors
{
    /// <summary>
    /// A device sensor that reports readings while started.
    /// </summary>
    public interface ISensor
    {
        bool IsSupported { get; }
        void Start();
        void Stop();
    }
}
