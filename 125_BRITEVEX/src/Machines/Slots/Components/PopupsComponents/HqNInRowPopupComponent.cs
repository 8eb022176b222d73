/*
 * Specialises the N-in-row popup so its icons come from a separately loaded scene instead of the
 * base icon source. Before the base view is shown, the scene is built, icons named icon_0 to
 * icon_29 are indexed by number, and the popup icon size is taken from the scene's placeholder
 * node. GetIconSprite then wraps the indexed nodes at the requested size. The scene lives only for
 * one show-and-share pass and is disposed once the base flow completes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Controllers.GenericController.CommandHandlers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class HqNInRowPopupComponent : NInRowPopupComponent
    {
        private const string IconsSceneObject = "slot/slot_addition/scene.object";
        private AbstractNode _iconScene;
        /// <summary>
        /// Maps an icon id to its node in _iconScene; it is rebuilt on every BuildScene call, so
        /// entries never outlive the scene they came from.
        /// </summary>
        private readonly Dictionary<int, AbstractNode> _icons = new Dictionary<int, AbstractNode>();

        public HqNInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository
            , GenericCommandProxy commandProxy) :
            base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository
                , commandProxy)
        {

        }

        protected override async Task<bool> ShowViewAndShare(SpinResponseEx spinResponce, PopupIconInfo info)
        {
            BuildScene();
            // The icon size passed to the base view comes from the bounding rectangle of the
            // scene's "placeholder" node.
            info.Size = _iconScene.FindById("placeholder").BoundingRect.Size();
            return await base.ShowViewAndShare(spinResponce, info);
        }

        protected override async Task ShowAndShareCommon(System.Func<PopupIconInfo, Task<bool>> showViewAction, SpinResponseEx spinResponce, PopupIconInfo iconInfo)
        {
            await base.ShowAndShareCommon(showViewAction, spinResponce, iconInfo);
            // Disposes the per-show scene after the base flow finishes; the null-conditional
            // covers a pass in which the scene was never built.
            _iconScene?.Dispose();
        }


        private void BuildScene()
        {
            _iconScene = SceneFactory.CreateAndInitializeExt(IconsSceneObject);
            // Clears entries from any earlier scene, which has already been disposed.
            _icons.Clear();
            // Only ids 0 to 29 are probed; missing ids are skipped, so the dictionary may have
            // gaps.
            for (int i = 0; i < 30; i++)
            {
                var icon = _iconScene.FindById(string.Format("icon_{0}", i));
                if (icon != null)
                {
                    _icons[i] = icon;
                }
            }
        }



        protected override IconsSceneObject GetIconSprite(int iconId, Size size)
        {
            // Ids with no matching node yield null rather than an exception.
            if (!_icons.ContainsKey(iconId))
            {
                return null;
            }
            var icon = _icons[iconId];
            // Wraps the existing scene node in a new object sized to the requested size.
            return new IconsSceneObject(icon.Game)
            {
                BoundingRect = new Rectangle(size),
                DrawableIcons =
                {
                    new BRITEVEX.ReelsEngine.IconsInfo
                    {
                        Icon = icon
                    }
                }
            };
        }
    }
}
