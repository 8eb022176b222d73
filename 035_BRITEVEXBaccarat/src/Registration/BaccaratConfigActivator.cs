/*
 * Holds a delegate that resolves an IBaccaratConfig by integer key; BaccaratModule registers it.
 */
using System;
using BRITEVEX.Baccarat.Config;

namespace BRITEVEX.Baccarat.Registration
{
	public class BaccaratConfigActivator
	{
		public readonly Func<int, IBaccaratConfig> Activator;

		public BaccaratConfigActivator(Func<int, IBaccaratConfig> activator)
		{
			Activator = activator;
		}
	}
}
