/*
 * Attaches or detaches one child DashesMachineIconController in response to the machines
 * bottom-panel channel. A placeholder-content request is queued with MarshalAsync onto the thread
 * environment. There the child is built from the request by the controller factory, given this
 * controller's view context and added as a child. A release event is marshalled with Marshal and
 * removes the child. Subscriptions live only from OnStart to OnStop.
 */
using System;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Params.MachineBottomPanel;

namespace BRITEVEX.Dashes.MachineIcon.Controller
{
    public class DashesMachineIconActivationController : ControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Null while no icon is attached, and both the add and remove paths check it, so repeated
        /// requests or releases do nothing extra.
        /// </summary>
        private DashesMachineIconController _iconController;
        private IDisposable[] _subscriptions;

        public DashesMachineIconActivationController([NotNull] IEventBusSubscriber eventBusSubscriber, [NotNull] IThreadEnvironment threadEnvironment, [NotNull] IControllerFactory controllerFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _threadEnvironment = threadEnvironment;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<GetBottomPanelPlaceHolderContentRequest>("BRITEVEX.Machines:BottomPanel",
                    "GetBottomPanelPlaceHolderContent", PrepareChallengesIcon,
                    null),
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:BottomPanel", "BottomPanelPlaceHolderContentReleased", RemoveChallengesIcon)
            };
        }

        private void PrepareChallengesIcon([NotNull] GetBottomPanelPlaceHolderContentRequest request)
        {
            // Creation is queued rather than run inline, so the alive check in CreateAndAddIcon is
            // made when the queued work actually runs.
            _threadEnvironment.MarshalAsync(() => { CreateAndAddIcon(request); });
        }

        private void CreateAndAddIcon(GetBottomPanelPlaceHolderContentRequest request)
        {
            // Skips creation if this controller is no longer alive or an icon already exists, so a
            // second request never builds a second child.
            if (IsControllerAlive && _iconController == null)
            {
                _iconController = _controllerFactory
                    .CreateEx<DashesMachineIconController, GetBottomPanelPlaceHolderContentRequest>(request)
                    .Build();
                _iconController.SetViewContext(ViewContext);
                AddController(_iconController);
            }
        }

        private void RemoveChallengesIcon()
        {
            _threadEnvironment.Marshal(RemoveIconController);
        }

        private void RemoveIconController()
        {
            if (_iconController != null)
            {
                RemoveController(_iconController);
                // Cleared after removal so the next request can build a fresh icon.
                _iconController = null;
            }
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
        }
    }
}
