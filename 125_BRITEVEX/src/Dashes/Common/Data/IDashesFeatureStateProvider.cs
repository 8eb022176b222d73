/*
 * Exposes availability, priority and a progress provider, offers StateChanged for listeners, and
 * has an Initialize that returns a Task to await.
 */
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Dashes.Common.Data
{
	public interface IDashesFeatureStateProvider
	{
		event Action StateChanged;
		bool IsAvailable { get; }
		DashesFeaturePriority Priority { get; }
		IDashesFeatureProgressProvider ProgressProvider { get; }
		Task Initialize();
	}
}
