/*
 * Defines an accelerometer that reports X, Y and Z readings through CurrentValueChanged, plus a
 * stub that reports itself unsupported, never raises the event, and whose Start, Stop and Dispose
 * do nothing.
 */
using Core.Events;
using System;

namespace Core.Device.Sensors
{
    public interface IAccelerometer : ISensor
    {
        event Action<AccelerometerReading> CurrentValueChanged;
    }

    public class AccelerometerReading
    {
        public float X;
        public float Y; 
        public float Z;
    }

    public class AccelerometerStub : IAccelerometer
    {
        public event Action<AccelerometerReading> CurrentValueChanged;

        public void Start()
        {

        }

        public void Stop()
        {
            
        }

        public bool IsSupported { get { return false; } }
        public void Dispose()
        {
            
        }
    }
}
