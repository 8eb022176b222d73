using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.UI;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.View
{
    [MachinesSceneResource]
    public class PrecogAnimationView : UIControlV3, IPrecogAnimationView
    {
        private readonly ControlNode _precogControl;

        public PrecogAnimationView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The scene must contain a control named "precog"; otherwise PrecogControl is null and
            // no state can be chosen.
            _precogControl = rootNode.BfSearch<ControlNode>("precog");
        }

        /// <summary>
        /// Корневой контрол заранее созданной фигуры, которую планируется использовать для анимации.
        /// </summary>
        public ControlNode PrecogControl => _precogControl;

        /// <summary>
        /// Готованя для чаботы с вьюха.
        /// </summary>
        public AbstractNode PrecogView => this;

        /// <summary>
        /// Переход в состояние и запуск анимации.
        /// </summary>
        /// <param name="state">Состояние, запускающее анимацию.</param>
        public Task ShowAnimation(string state)
        {   
            // The returned task completes when the state machine reaches the posted state, which
            // is how the caller knows to remove the view.
            return _precogControl.PostStateMachineEventAsync(state);
        }
    }
}
