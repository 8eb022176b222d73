/*
 * Reel cheat settings as a map from int keys to SpinCheat entries.
 */
using System.Collections.Generic;
using SF.Common.Model.Game;

namespace BRITEVEX.Machines.UI.Controls
{
	public interface IReelCheatConfig
	{
		Dictionary<int, SpinCheat> ReelCheatList { get; }
	}
}
