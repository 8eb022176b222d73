// Stand-in for BRITEVEX.Contracts.Common.ITouchHook (the framework's touch contract): watches the screen's touches;
// a touch on none of its nodes cancels it.
using System;
using Monosyne.Scene.V3;
using SF.Common;

namespace BRITEVEX.Contracts.Common
{
    public interface ITouchHook : IDisposable
    {
        /// <summary>Starts watching the touches (a hook watches from its making; Add after Remove watches again).</summary>
        void Add();

        event Action Canceled;

        void AddIgnoredObjects(params ContainerNode[] nodes);

        /// <summary>The same, for the container nodes among those given (125/Saga's tooltips).</summary>
        void AddIgnoredObjects(AbstractNode[] nodes) => AddIgnoredObjects(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<ContainerNode>(nodes)));

        /// <summary>Watches with the nodes given, as AddCumulative (125/Saga's tooltips, 125/Dashes' bank info): a touch on them does not cancel.</summary>
        void Add(params AbstractNode[] nodes) => AddCumulative(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<ContainerNode>(nodes)));

        void AddCumulative(params ContainerNode[] nodes);

        /// <summary>Watches with the given exclusivity; a touch on the nodes does not cancel (123's album set tooltip).</summary>
        void Add(ExclusivityState exclusivity, params ContainerNode[] nodes);

        /// <summary>Cancels the hook as a touch outside it would (123's album set tooltip closing on its timer; 125's jackpot
        /// panel closing its tooltips) and takes it off the screen's input.</summary>
        void Cancel();

        void Remove();

        /// <summary>Puts the hook on the screen's input; the exclusivity names how the real input ranks it.</summary>
        void Add(SF.Common.ExclusivityState exclusivity);
    }
}
