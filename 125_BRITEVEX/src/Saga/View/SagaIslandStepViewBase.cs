/*
 * Base for one step on a saga island. It stores the step id and reads and moves the node through
 * its transform. Subclasses supply the clickable nodes and load custom graphics from a stream.
 */
using System;
using System.IO;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface.Step;

namespace BRITEVEX.Saga.View
{
	public abstract class SagaIslandStepViewBase : SagaViewBase, ISagaIslandStepView
	{
		public abstract Monosyne.Scene.V3.AbstractNode[] ClickableObjects { get; }
		public abstract void CustomizeGraphicAssets(Stream stream);

		public Monosyne.Vector2D Position
		{
			get { return TransformModel.Position; }
		}

		public string StepId
		{
			get { return _stepId; }
		}

		/// <summary>
		/// Defaults to an empty lambda, so invoking it before any handler is assigned does nothing.
		/// </summary>
		public Action<string> StepClicked = s => { };

		protected string _stepId = string.Empty;

		protected SagaIslandStepViewBase(Monosyne.Scene.V3.ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public void SetPosition(float x, float y)
		{
			TransformModel.Position = new Monosyne.Vector2D(x, y);
		}

		public void SetStepId( string id )
		{
			_stepId = id;
		}
	}
}
