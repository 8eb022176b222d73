/*
 * Starts a scene action on a node through an injectable interface, returning the node call's task
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Baccarat.ActionStarter
{
    public class BaccaratActionStarter : IBaccaratActionStarter
    {
        public Task<bool> StartActionAsync(AbstractNode node, AbstractAction abstractAction, CancellationToken cancellationToken)
        {
            return node.StartActionAsync(abstractAction, cancellationToken);
        }
    }
}
