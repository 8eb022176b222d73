/*
 * A disposable listener that raises one event when a game loads, carrying its view context, and
 * another when it unloads.
 */
using System;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners
{
	public interface IMachineListener : IDisposable
	{
		event Action<IViewContext> GameLoaded;
		event Action GameUnLoaded;
	}

}
