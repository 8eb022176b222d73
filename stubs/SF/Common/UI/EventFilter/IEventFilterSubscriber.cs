// Stand-in for the framework's scene event filter contract (SF.Common.UI.EventFilter.IEventFilterSubscriber): OnEvent is
// raised when a node it is subscribed to raises the named scene event (as a scene's animation does at its markers).
using System;
using Monosyne.Scene.V3;

namespace SF.Common.UI.EventFilter
{
    public interface IEventFilterSubscriber
    {
        event Action OnEvent;

        /// <summary>Listens to the node's event of that name; disposing the token stops it.</summary>
        IDisposable Subscribe(string eventName, object tag, AbstractNode node);
    }
}
