/*
 * Raises Shake when accelerometer readings sampled more than 100 ms apart change enough, and
 * ignores readings for a cooldown period after each shake.
 */
using System;
using Core.Device.Sensors;

namespace BRITEVEX.PiggyBank.View.Utils
{
	public class ShakeDetector
	{
		public event Action Shake = () => { };

		private readonly int         _shakeThresholdMs;
		private          long        _lastTime;
		private          AccelerometerReading _lastReading;
		private          long        _lastShake;

		public ShakeDetector(int shakeThresholdMs = 300)
		{
			_shakeThresholdMs = shakeThresholdMs;
		}

		public void ProcessReading(AccelerometerReading r)
		{
			var now = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;

			// The first reading, and every reading inside the cooldown, only becomes the new
			// baseline.
			if (_lastReading == null || now - _lastShake < (long) _shakeThresholdMs)
			{
				_lastTime = now;
				_lastReading = r;

				return;
			}

			if (now - _lastTime > 100)
			{
				var diffTime  = now - _lastTime;
				_lastTime = now;

				// For example, axis changes of 0.5 each over 150 ms give 1.5 × 150 / 2 = 112.5,
				// which is above 100, so Shake fires.
				var speed = (Math.Abs(r.X - _lastReading.X) + Math.Abs(r.Y - _lastReading.Y) +
				            Math.Abs(r.Z - _lastReading.Z))*diffTime/2f;

				if (speed > 100)
				{
					_lastShake = now;
					Shake();
				}

				_lastReading = r;
			}
		}
	}
}
