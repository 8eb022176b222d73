/*
 * Holds a delegate that resolves an IBaccaratGameResourceProvider by integer key, such as 242 in
 * BaccaratModule.
 */
using System;
using BRITEVEX.Baccarat.UI;

namespace BRITEVEX.Baccarat.Registration
{
	public class BaccaratResourceActivator
	{
		public readonly Func<int, IBaccaratGameResourceProvider> Activator;

		public BaccaratResourceActivator(Func<int, IBaccaratGameResourceProvider> activator)
		{
			Activator = activator;
		}
	}
}
