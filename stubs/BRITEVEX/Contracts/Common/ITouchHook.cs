// Stand-in for BRITEVEX.Contracts.Common.ITouchHook (the framework's touch contract): watches the screen's touches;
// a touch on none of its nodes cancels it.
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Contracts.Common
{
    public interface ITouchHook : IDisposable
    {
        /// <summary>Starts watching the touches (a hook watches from its making; Add after Remove watches again).</summary>
        void Add();

        event Action Canceled;

        void AddIgnoredObjects(params ContainerNode[] nodes);

        void AddCumulative(params ContainerNode[] nodes);

        void Remove();

        /// <summary>Puts the hook on the screen's input; the exclusivity names how the real input ranks it.</summary>
        void Add(SF.Common.ExclusivityState exclusivity);

        /// <summary>Takes the hook off the screen's input without raising Canceled.</summary>
        void Cancel();
    }
}
