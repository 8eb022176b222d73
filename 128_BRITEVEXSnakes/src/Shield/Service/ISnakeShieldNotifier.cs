/*
 * ActivateShield returns a success flag, and Activated is the event that announces activation.
 */
using System;

namespace BRITEVEX.Snakes.Shield.Service
{
	public interface ISnakeShieldNotifier
	{
		event Action Activated;

		bool ActivateShield();
	}
}
