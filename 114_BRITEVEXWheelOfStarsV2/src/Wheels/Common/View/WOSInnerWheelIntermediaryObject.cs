/*
 * Wraps a scene object that can take over another node's place on screen, and whose state machine
 * is driven by the "transitionAnim" and "static" events. SetPosition moves this control to a given
 * node's position, then moves that node into the reward placeholder. InitializeComponents fills
 * both fields, so the other methods need it to have run first.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.View
{
	[SceneResource("WheelOfStarsVer2/WheelScreen/sceneIntermediary.object", ScreenConstructor.Manual, SceneVersion.V3)]
	public class WOSInnerWheelIntermediaryObject : UIControlV3, IWOSInnerWheelIntermediaryObjectView
	{
		public ControlNode _intermediaryObject;
		public ContainerNode _rewardPlaceholder;
		
		public WOSInnerWheelIntermediaryObject(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public void SetPosition(ControlNode nodeWithPosition)
		{
			// The position is read before the node is detached, so this control lands where the
			// node was.
			Vector2D nodePosition = nodeWithPosition.TransformModel.Position;
			this.TransformModel.Position = nodePosition;
			ContainerNode sourceNode = nodeWithPosition.Parent as ContainerNode;
			sourceNode?.RemoveChild(nodeWithPosition);
			_rewardPlaceholder.AddChild(nodeWithPosition);
			// Zeroing the position after reparenting places the node at the placeholder's origin
			// rather than at its old offset.
			nodeWithPosition.TransformModel.Position = Vector2D.Zero;
		}

		public void IntermediaryObject_TransitionAnim()
		{
			_intermediaryObject.PostStateMachineEvent("transitionAnim");
		}

		public void IntermediaryObject_Static()
		{
			_intermediaryObject.PostStateMachineEvent("static");
		}

		protected override void InitializeComponents()
		{
			_intermediaryObject = _sceneObject.FindById<ControlNode>("intermediaryObject");
			_rewardPlaceholder = _intermediaryObject.FindById<ContainerNode>("rewardPlaceholder");

			base.InitializeComponents();
		}
	}
}
