/*
 * Wraps one scene item node: it exposes the node's itemHolder child as a container, carries an Id
 * set by the caller, and plays the node's win animation.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils
{
    public class WhammyMinigameItemPlaceholder
    {
        private const int TopDrawOrder = 999;
        
        private readonly ControlNode _node;
        
        public int Id { get; private set; }
        
        public WhammyMinigameItemPlaceholder(ControlNode node)
        {
            _node = node;
        }
        
        public ContainerNode Container => _node.FindById<ContainerNode>("itemHolder");

        public Task AnimateWin()
        {
            // The draw order is raised to 999 first, so the animating holder is drawn above its
            // neighbours.
            _node.DrawOrder = TopDrawOrder;
            return _node.PostStateMachineEventAsync("holderAnim");
        }

        public void SetId(int id)
        {
            Id = id;
        }
    }
}
