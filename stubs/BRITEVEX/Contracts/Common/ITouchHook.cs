// Stand-in for BRITEVEX.Contracts.Common.ITouchHook (the framework's touch contract): watches the screen's touches;
// a touch on none of its nodes cancels it.
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Contracts.Common
{
    public interface ITouchHook
    {
        event Action Canceled;

        void AddIgnoredObjects(params ContainerNode[] nodes);

        void AddCumulative(params ContainerNode[] nodes);

        void Remove();
    }
}
