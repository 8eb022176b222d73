/*
 * Base for story popups: a container node plus a cancellable Show.
 */
using Monosyne.Scene.V3;
using System.Threading;

namespace BRITEVEX.Stories.Views.Common
{
    public interface IStoriesPopup
    {
        ContainerNode ViewContainer { get; }
        void Show(CancellationToken cancellationToken);
    }
}
