/*
 * Shifts the popup's root scene node sideways by a stored offset and can force a chosen view to a
 * fixed scale until the popup is disposed. WithOffset stores the offset and adds it to the root
 * position. WithParams with isAdditional true subtracts it again, and so does the start of the
 * "freespins_loop" state's enter action. Because WithParams reads the stored offset, WithOffset
 * has to be called before it. FixScale keeps the view's previous scale so Dispose can put it back.
 */
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Games.Game335.Slot
{
	public class CashCowsStartFreeSpinPopup : StartFreeSpinPopup
	{
        private readonly ContainerNode _rootSceneObject;

        private AbstractNode _view;
        private Monosyne.Vector2D _prevScale;
        private float _offset;

        public CashCowsStartFreeSpinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
            : base(rootSceneObject, contentManager)
        {
            _rootSceneObject = rootSceneObject;
            _view = null;
        }

        protected override void InitializeComponents()
        {
            // If the scene has no "freespins_loop" state, no handler is attached and the offset is
            // not taken back on that state.
            var state = _sceneObject.StateMachine.FindStateById<BaseState>("freespins_loop");
            if (state != null)
                state.EnterAction.Beginning += OnBullsEnd;
        }

        protected void OnBullsEnd()
        {
            _rootSceneObject.TransformModel.Position -= new Monosyne.Vector2D(_offset, 0);
        }

        public override StartFreeSpinPopup WithParams(bool isAdditional)
        {
            if (isAdditional)
                _rootSceneObject.TransformModel.Position -= new Monosyne.Vector2D(_offset, 0);
            return base.WithParams(isAdditional);
        }

        public StartFreeSpinPopup WithOffset(float offset)
        {
            // The shift adds to the current position: an offset of 20 moves the root 20 units
            // along x, and each undo subtracts the same 20.
            _offset = offset;
            _rootSceneObject.TransformModel.Position += new Monosyne.Vector2D(offset, 0);
            return this;
        }

	    public void FixScale(AbstractNode view, float newScale)
	    {
	        _view = view;
	        // The scale is captured before it is overwritten, so a second FixScale call would
	        // record the forced scale rather than the first one.
	        _prevScale = _view.TransformModel.Scale;
	        _view.TransformModel.Scale = new Monosyne.Vector2D(newScale, newScale);
	    }

	    protected override void Dispose(bool disposing)
	    {
            // The scale is restored once, only on an explicit dispose, and only if FixScale set a
            // view.
            if (!IsDisposed && disposing)
            {
                if (_view != null)
                {
                    _view.TransformModel.Scale = _prevScale;
                    _view = null;
                }
            }

            base.Dispose(disposing);
	    }
	}
}
