/*
 * Picks the scene node that popups are attached to. On 4:3 screens it creates a dedicated
 * container beside the shared popups scene, and on other aspect ratios it reuses the shared scene
 * itself. OnStop detaches and disposes only the container this component created, so the shared
 * scene is never removed.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Content.SceneStates;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Screen;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class CustomPopupRootComponent : SlotComponentBase
    {
        public ContainerNode PopupsScene;
        private readonly ScreenSettings _screenController;

        public CustomPopupRootComponent(ScreenSettings screenController)
        {
            _screenController = screenController;
        }

        protected override void OnStart()
        {
            if (_screenController.ScreenRatio == AspectRatio.Aspect4X3)
            {
                // The new container belongs to the same game as the shared popups scene. It is
                // added under that scene's parent so it sits next to it in the tree.
                PopupsScene = new ContainerNode(Scenes.PopupsScene.Game);
                PopupsScene.TransformModel.Scale = new Monosyne.Vector2D(1, 1);
                // Copying the draw order keeps the dedicated container layered exactly where the
                // shared popups scene would be.
                PopupsScene.DrawOrder = Scenes.PopupsScene.DrawOrder;

                ((ContainerNode)Scenes.PopupsScene.Parent).AddChild(PopupsScene);
            }
            else
            {
                PopupsScene = Scenes.PopupsScene;
            }

            // PopupsScene is assigned before base start runs, so anything started by the base
            // already sees the chosen node.
            base.OnStart();
        }

        protected override void OnStop()
        {
            if (_screenController.ScreenRatio == AspectRatio.Aspect4X3)
            {
                if (PopupsScene.Parent != null)
                {
                    ((ContainerNode)PopupsScene.Parent).RemoveChild(PopupsScene);
                }
                // Only the container created for 4:3 screens is disposed. On other ratios
                // PopupsScene points at the shared scene, which is left alone.
                PopupsScene.DisposeIfNotNull();
            }

            base.OnStop();
        }
    }
}
