/*
 * Read-only context for one mascot character: clan, view type, presentation and view-context ids,
 * and a CancellationTokenSource.
 */
using System.Threading;

namespace BRITEVEX.ClansMascot.Character.Context
{
	public interface IClansMascotCharacterContext
	{
		string ClanId { get; }
		string ViewType { get; }
		CancellationTokenSource CancellationTokenSource { get; }
		string PresentationId { get; }
		string ViewContextId { get; }
	}
}
