/*
 * Loads the slot scene, adds it under the root scene, and fits the reel, feature top-most and
 * popup layers to the scene's size. The size measured at initialization is kept as the landscape
 * size and reused whenever the reel layer is refitted for another orientation. The component also
 * acts as a behavior target: each behavior is owned by, and attached to, the loaded scene.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Screen;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
	public sealed class CreateSlotComponent : SlotComponentBase, ISceneBehaviorTarget
	{
		private const string SlotPath = "slot/scene.object";

		private readonly MachineScreenController _screenController;

		private AbstractNode _scene;
		private Size _sceneLandscapeSize;

		public CreateSlotComponent(MachineScreenController screenController)
		{
			_screenController = screenController;
		}

		protected override void OnLoad()
		{
			// Only registers a builder here; the scene is fetched in OnInitialize.
			Resources.Build(SlotPath, () => ResourceUtils.CreateAndInitializeExt(SceneFactory, SlotPath));
		}

		protected override void OnInitialize()
		{
			_scene = Resources.Get(SlotPath);
			GameEnvironment.RootScene.AddChild(_scene);

			// Measured once from the freshly added scene and treated as its landscape size.
			_sceneLandscapeSize = _scene.BoundingRect.Size();
			_screenController.FixSlotSceneForAspects(Scenes.ReelScene, _sceneLandscapeSize, Params, GameOrientation.Landscape);
			_screenController.FixSlotSceneForAspects(Scenes.FeatureTopMost, _sceneLandscapeSize, Params, GameOrientation.Landscape);
			// Popups are fitted without the slot params.
			_screenController.FixSlotSceneForAspects(Scenes.PopupsScene, _sceneLandscapeSize, null, GameOrientation.Landscape);
		}
		
		public void AttachBehavior(ISceneBehavior behavior)
		{
			_scene.AddOwnership(behavior);
			behavior.AttachTo(_scene);
		}

		/// <summary>
		/// Every behavior type is accepted.
		/// </summary>
		public bool IsBehaviorSupported<TSceneBehavior>() where TSceneBehavior : ISceneBehavior
		{
			return true;
		}

		public void FixReelSceneForAspects(GameOrientation orientation)
		{
			_screenController.FixSlotSceneForAspects(Scenes.ReelScene, _sceneLandscapeSize, Params, orientation);
		}

		protected override void OnDispose()
		{
			// Requires the scene added in OnInitialize; it is detached from whatever parent holds
			// it.
			_scene.Parent.RemoveChild(_scene);
			base.OnDispose();
		}
	}
}
