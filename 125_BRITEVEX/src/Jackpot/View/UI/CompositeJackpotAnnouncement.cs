/*
 * Keeps one JackpotAnnouncement view inside a fixed placeholder node and swaps it when the
 * announcement type changes. Show maps the winner kind to a type, and PrepareView reuses the
 * current view if the type matches. Otherwise PrepareView requests remote assets by tag, switches
 * to the game thread, creates the view through the UI factory, and replaces the old one. The stop
 * token is checked after each await so that no work runs after shutdown. The current view's
 * NotificationShown is forwarded through this object's own event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes.Resources;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using BRITEVEX.Contracts.Clans;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Jackpot.View.UI
{
    public class CompositeJackpotAnnouncement : IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CompositeJackpotAnnouncement");

        /// <summary>
        /// Asset tags are keyed by the numeric value of JackpotAnnouncementType. A type missing
        /// from the map makes the indexer in PrepareResources throw.
        /// </summary>
        private readonly static Dictionary<uint, string> TagsMap = new Dictionary<uint, string>
        {
            { 0u, "jackpot_announcement" },
            { 1u, "cashlink_announcement" },
        };
        
        public event Action NotificationShown = delegate { };

        private readonly ContainerNode _canvas;
        private readonly UIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly CancellationToken _stopToken;

        /// <summary>
        /// Hosts attach this placeholder once, while the view inside it can be swapped freely.
        /// </summary>
        private readonly ContainerNode _announcementPlaceholder;
        private JackpotAnnouncement _announcement;
        private JackpotAnnouncementType _currentAnnouncementType;

        public CompositeJackpotAnnouncement(ContainerNode canvas, UIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler, CancellationToken stopToken)
        {
            _canvas = canvas;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _stopToken = stopToken;
            _announcementPlaceholder = new ContainerNode(canvas.Game);
        }

        /// <summary>
        /// Returns true when a view of the requested type is in place, and false on cancellation,
        /// failed assets or a failed factory call.
        /// </summary>
        private async Task<bool> PrepareView(JackpotAnnouncementType newAnnouncementType)
        {
            if (_announcement != null && _currentAnnouncementType == newAnnouncementType)
                return true;

            var status = await PrepareResources(newAnnouncementType);

            if (_stopToken.IsCancellationRequested || !status)
                return false;

            // The remote-asset await can resume elsewhere, so the code moves to the game thread
            // before any scene nodes are created or changed.
            await SwitchContext.To(_canvas.Game.GameThreadEnvironment);

            if (_stopToken.IsCancellationRequested)
                return false;

            // The type's numeric value is passed to the factory along with the
            // MultiSceneResourceAttribute type.
            var result = _uiFactory.Create<JackpotAnnouncement, MultiSceneResourceAttribute>(true, (int) newAnnouncementType);
            if (result == null)
                return false;

            UpdateAnnouncementView(result, newAnnouncementType);
            return true;
        }

        /// <summary>
        /// The old view is unhooked and removed in Dispose mode before the new one is added and
        /// hooked. As a result only one view forwards NotificationShown.
        /// </summary>
        private void UpdateAnnouncementView(JackpotAnnouncement newAnnouncementView, JackpotAnnouncementType newAnnouncementType)
        {
            if (_announcement != null)
            {
                _announcement.NotificationShown -= OnNotificationShown;
                _announcementPlaceholder.RemoveChild(_announcement, ComponentRemoveMode.Dispose);
            }

            _announcement = newAnnouncementView;
            _currentAnnouncementType = newAnnouncementType;

            _announcementPlaceholder.AddChild(_announcement);
            _announcement.NotificationShown += OnNotificationShown;
        }

        public void Initialize()
        {
            _announcement?.Initialize();
        }

        /// <summary>
        /// Besides deinitializing the view, this unloads its content hierarchy.
        /// </summary>
        public void Deinitialize()
        {
            if (_announcement != null)
            {
                _announcement.Deinitialize();
                _announcement.ContentManager.UnloadHierarchy();
            }
        }

        public void AddToNode(ContainerNode node)
        {
            node.AddChild(_announcementPlaceholder);
        }

        public void RemoveFromNode(ContainerNode node)
        {
            node.RemoveChild(_announcementPlaceholder);
        }

        /// <summary>
        /// This is async void, so the caller cannot await it. The view is shown only if preparation
        /// succeeded and no stop was requested in the meantime.
        /// </summary>
        public async void Show(JackpotNotificationBase jackpotNotification)
        {
            var announcementType = GetJackpotAnnouncementType(jackpotNotification.Winner.Kind);
            
            if (await PrepareView(announcementType))
            {
                if(!_stopToken.IsCancellationRequested)
                    _announcement.Show(jackpotNotification);
            }
        }

        public void Hide()
        {
            _announcement?.Hide();
        }

        /// <summary>
        /// Disposes the placeholder, then unhooks the current view before disposing it.
        /// </summary>
        public void Dispose()
        {
            _announcementPlaceholder.Dispose();
            if (_announcement != null)
            {
                _announcement.NotificationShown -= OnNotificationShown;
                _announcement.DisposeIfNotNull();
            }
        }

        private void OnNotificationShown()
        {
            NotificationShown();
        }

        private async Task<bool> PrepareResources(JackpotAnnouncementType announcementType)
        {
            var assetTag = TagsMap[(uint) announcementType];
            var status = await _remoteAssetsHandler.RequestAndWait(assetTag, _stopToken);
            if (_stopToken.IsCancellationRequested)
                return false;
            if (!status)
            {
                Log.Error($"Can not handle JackpotAnnouncement, because assets for tag:{assetTag} not loaded");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Only CashLink gets its own type; every other kind uses the Regular announcement.
        /// </summary>
        private JackpotAnnouncementType GetJackpotAnnouncementType(JackpotKind kind)
        {
            switch (kind)
            {
                case JackpotKind.CashLink:
                    return JackpotAnnouncementType.CashLink;
                default:
                    return JackpotAnnouncementType.Regular;
            }
        }
    }
}
