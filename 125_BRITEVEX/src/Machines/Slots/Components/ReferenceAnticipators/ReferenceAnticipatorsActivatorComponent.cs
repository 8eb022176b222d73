/*
 * Builds the border and background anticipator activators from a shared anticipator scene and
 * connects them to the reels. For each configured anticipation icon, CreateAnticipatorActivator
 * looks up nodes named by the two templates and may hand them to the optimizer. It then attaches a
 * render object to each container it finds and wraps one activator per container in a composite.
 * OnStart gives each activator the reel engine, free spins entry and exit add and remove both
 * render objects on the tickable object, and InitData decides whether activators created later use
 * the icon mapping.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Utils;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	public class ReferenceAnticipatorsActivatorComponent : AnticipatorActivatorComponent, IFeatureCore
	{
		public IAnticipatorOptimizer Optimizer;

		public IReelAnimationActivator AnticipatorsActivator { get; protected set; }
		public IReelAnimationActivator AnticipatorsBgActivator { get; protected set; }

		protected const string AnticipatorTemplate = "anticipator_{0}";
		protected const string AnticipatorBgTemplate = "anticipator_bg_{0}";

		private ReferenceAnticipatorsRenderObject _anticipatorsRender;
		private ReferenceAnticipatorsRenderObject _anticipatorsBgRender;

		private bool _isConfigInit;
		private List<KeyValuePair<int, int>> _iconIndexMapping;

		protected override void OnLoad()
		{
			// Registers a builder for the anticipator scene; CreateAnticipatorActivatorInternal
			// later fetches it under the same key.
			Resources.Build("slot/anticipators/scene.object", () => ResourceUtils.CreateAndInitializeExt(SceneFactory, "slot/anticipators/scene.object"));
		}

		protected override IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
		{
			IReelAnimationActivator anticipatorsActivator;
			IReelAnimationActivator anticipatorsBgActivator;
			ReferenceAnticipatorsRenderObject render;
			ReferenceAnticipatorsRenderObject bgRender;

			IReelAnimationActivator result = CreateAnticipatorActivatorInternal(rootScene, "anticipators", "anticipators_bg", "slot_start",
				AnticipatorTemplate, AnticipatorBgTemplate,
				out anticipatorsActivator, out anticipatorsBgActivator, out render, out bgRender);

			// The out values are kept so OnStart can assign the engine and OnDispose and the free
			// spins handlers can reach the render objects.
			AnticipatorsActivator = anticipatorsActivator;
			AnticipatorsBgActivator = anticipatorsBgActivator;
			_anticipatorsRender = render;
			_anticipatorsBgRender = bgRender;

			return result;
		}

		protected virtual IReelAnimationActivator CreateAnticipatorActivatorInternal(AbstractNode rootScene,
			string anticipatorsContainerName, string anticipatorsBgContainerName, string slotStartName,
			string anticipatorTemplate, string anticipatorBgTemplate,
			out IReelAnimationActivator anticipatorsActivator, out IReelAnimationActivator anticipatorsBgActivator,
			out ReferenceAnticipatorsRenderObject render, out ReferenceAnticipatorsRenderObject bgRender)
		{
			// An activator stays null when its container is missing from the root scene.
			anticipatorsActivator = null;
			anticipatorsBgActivator = null;

			var anticipators = new Dictionary<int, ControlNode>();
			var anticipatorBgs = new Dictionary<int, ControlNode>();
			var nameConvention = new AnimationNameConvention();

			var anticipatorsScene = Resources.Get("slot/anticipators/scene.object");

			var anticipatorsObject = rootScene.BfSearch<ContainerNode>(anticipatorsContainerName);
			var backgroundsObject = rootScene.BfSearch<ContainerNode>(anticipatorsBgContainerName);

			var startNode = rootScene.BfSearch(slotStartName);

			// The root scene must contain the slot start node; its position is the base offset for
			// both border and background entries.
			Vector2D offset = startNode.TransformModel.Position;

			render = new ReferenceAnticipatorsRenderObject(rootScene.Game);
			bgRender = new ReferenceAnticipatorsRenderObject(rootScene.Game);

			ProcessAnticipatorObjects(anticipatorsScene, anticipatorTemplate, anticipatorBgTemplate, anticipators, anticipatorBgs);

			// The optimizer gets the original control nodes and the render objects before the
			// activators wrap those nodes.
			if (Optimizer != null)
			{
				if (anticipatorBgs.Count > 0)
					Optimizer.OptimizeAnticipatorBackgrounds(anticipatorBgs.Values, bgRender);

				if (anticipators.Count > 0)
					Optimizer.OptimizeAnticipatorBorders(anticipators.Values, render);
			}

			var childActivators = new List<IReelAnimationActivator>();

			if (anticipatorsObject != null)
			{
				anticipatorsObject.AddChild(render);
				anticipatorsActivator = CreateReferenceAnticipatorsActivator(anticipators, nameConvention, render, offset);
				childActivators.Add(anticipatorsActivator);
			}

			if (backgroundsObject != null)
			{
				backgroundsObject.AddChild(bgRender);
				anticipatorsBgActivator = CreateReferenceAnticipatorsActivator(anticipatorBgs, nameConvention, bgRender, offset);
				childActivators.Add(anticipatorsBgActivator);
			}

			// The composite receives only the activators whose containers were found, possibly
			// none.
			return new CompositeReelAnimationActivator(childActivators.ToArray());
		}

		protected virtual ReferenceAnticipatorsActivator CreateReferenceAnticipatorsActivator(Dictionary<int, ControlNode> sceneObjects, AnimationNameConvention nameConvention, ReferenceAnticipatorsRenderObject renderObject, Vector2D offset)
		{
			// The flag is read when activators are created, so InitData has to run before
			// CreateAnticipatorActivator for the mapped variant to be used; without both scatter
			// keys the mapping passed is null.
			if (_isConfigInit)
				return new MappedReferenceAnticipatorsActivator(_iconIndexMapping, sceneObjects, nameConvention, renderObject, offset);
			return new ReferenceAnticipatorsActivator(sceneObjects, nameConvention, renderObject, offset);
		}

		protected virtual void ProcessAnticipatorObjects(AbstractNode anticipatorsScene,
			string anticipatorTemplate, string anticipatorBgTemplate,
			Dictionary<int, ControlNode> anticipators, Dictionary<int, ControlNode> anticipatorBgs)
		{
			// For icon 7 the names searched are anticipator_7 and anticipator_bg_7; an icon listed
			// twice makes Dictionary.Add throw.
			foreach (int anticipationIcon in GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons)
			{
				var node = anticipatorsScene.BfSearch<ControlNode>(string.Format(anticipatorTemplate, anticipationIcon));
				var nodeBg = anticipatorsScene.BfSearch<ControlNode>(string.Format(anticipatorBgTemplate, anticipationIcon));
				if (node != null)
					anticipators.Add(anticipationIcon, node);
				if (nodeBg != null)
					anticipatorBgs.Add(anticipationIcon, nodeBg);
			}
		}

		protected override void OnStart()
		{
			// Start reads Engine to place entries, so it must be set before any activator's Start
			// call.
			if (AnticipatorsActivator != null)
				AnticipatorsActivator.Engine = GameEnvironment.ReelEngine;

			if (AnticipatorsBgActivator != null)
				AnticipatorsBgActivator.Engine = GameEnvironment.ReelEngine;
		}

		protected override void OnDispose()
		{
			if (_anticipatorsRender != null)
				_anticipatorsRender.Dispose();
			if (_anticipatorsBgRender != null)
				_anticipatorsBgRender.Dispose();
		}

		protected override void BeginFreeSpinsOnEntered()
		{
			base.BeginFreeSpinsOnEntered();

			GameEnvironment.TickableObject.AddChild(_anticipatorsRender);
			GameEnvironment.TickableObject.AddChild(_anticipatorsBgRender);
		}

		protected override void BeginFreeSpinsOnExited()
		{
			base.BeginFreeSpinsOnExited();

			GameEnvironment.TickableObject.RemoveChild(_anticipatorsRender);
			GameEnvironment.TickableObject.RemoveChild(_anticipatorsBgRender);
		}

		public void InitData(Dictionary<string, object> data)
		{
			// Both keys are required; Convert.ToInt32 accepts numeric values or numeric strings
			// and throws on other text. The pair maps the free-spin scatter id to the regular one.
			if (data.ContainsKey("FreeSpinScatterIconIndex") && data.ContainsKey("RegularScatterIconIndex"))
			{
				var freespinScatterId = Convert.ToInt32(data["FreeSpinScatterIconIndex"]);
				var regularScatterId = Convert.ToInt32(data["RegularScatterIconIndex"]);

				_iconIndexMapping = new List<KeyValuePair<int, int>>
				{
					new KeyValuePair<int, int>(freespinScatterId, regularScatterId)
				};
			}

			// Read independently of the scatter keys; when the key is absent, the flag keeps its
			// previous value, which is false by default.
			if (data.ContainsKey("shouldBeMapped"))
				_isConfigInit = Convert.ToBoolean(data["shouldBeMapped"]);
		}
	}
}
