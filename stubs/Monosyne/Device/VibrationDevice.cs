// Stand-in for the Monosyne engine's Android vibration motor: this host has none; it keeps the vibrations asked for,
// in order, and logs each.
using System;
using System.Collections.Generic;

namespace Monosyne.Device
{
    public class VibrationDevice : IVibrationDevice
    {
        public List<VibrateType> Vibrations { get; } = new List<VibrateType>();

        public void Vibrate(VibrateType type)
        {
            Vibrations.Add(type);
            Console.WriteLine("[Vibration] " + type);
        }
    }
}
