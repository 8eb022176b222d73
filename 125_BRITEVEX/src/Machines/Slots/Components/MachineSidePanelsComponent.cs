/*
 * Adds side panel images around the slot machine on wide screens. OnInitialize does nothing when
 * the screen ratio is 1.8 or less. With the feature flag off, it adds a GameWrapper control built
 * from local resources. With the flag on, it starts an async task that reads a JSON config from
 * the dynamic assets service, picks the group for this GameId, and loads a left and a right image
 * stream into ImageStreamNodes under the game wrapper scene. When no panel results, the task falls
 * back to the local GameWrapper, unless the component was disposed while the task ran.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.Screen;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Segmentation.API;
using XLog;
namespace BRITEVEX.Machines.Slots.Components
{
    public class MachineSidePanelsComponent : SlotComponentBase
    {
        private const string AssetId = "MachineSidePanels";
        /// <summary>
        /// Width-to-height threshold. A 16:9 screen is about 1.78 and gets no panels, while 19.5:9
        /// is about 2.17 and gets them.
        /// </summary>
        private const float MinRatioForSidePanels = 1.8f;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachineSidePanelsComponent));
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ScreenSettings _screenSettings;
        private readonly UIFactory _uiFactory;
        private readonly IFeatureProvider _featureProvider;

        public MachineSidePanelsComponent(IDynamicAssetsService dynamicAssetsService,
            ScreenSettings screenSettings,
            UIFactory uiFactory,
            IFeatureProvider featureProvider)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _screenSettings = screenSettings;
            _uiFactory = uiFactory;
            _featureProvider = featureProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (_screenSettings.ScreenRatio.Ratio <= MinRatioForSidePanels)
                return;

            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.MachineSidePanels))
            {
                AddPanelsFromResource();
                return;
            }

            Log.Info("Aspect ratio is more than 16X9 and machine side panel feature is enabled.");

            // Runs in the background, so OnInitialize returns before any panel exists.
            // DisposeToken is passed so the work is cancelled along with the component.
            TaskUtils.Run(
                async () =>
                {
                    var result = await SetPanelsFromAssetsService();
                    if (result)
                        return;
                    // Keeps the resource wrapper out of the scene when the component was disposed
                    // while the asset request was in flight.
                    if(DisposeToken.IsCancellationRequested)
                        return;

                    AddPanelsFromResource();
                },
                DisposeToken);
        }

        private void AddPanelsFromResource()
        {
            Log.Info("Machine side panels for wide screen is added from resource.");

            Scenes.GameWrapperScene.AddChild(_uiFactory.CreateAndInitialize<GameWrapper>());
        }

        private async Task<bool> SetPanelsFromAssetsService()
        {
            var jsonConfig = await _dynamicAssetsService.GetObjectAssetWithCache<SidePanelsConfigDto>(AssetId,
                "config", DisposeToken);

            // A group that lists GameId takes priority over the default group, and among several
            // matches the first in array order is used. A null config or a null groups array makes
            // both lookups null, which leads to the warning and the fallback.
            var machineConf = jsonConfig?.groups?.FirstOrDefault(conf => conf.machineIds?.Contains(GameId) == true) ??
                jsonConfig?.groups?.FirstOrDefault(conf => conf.isDefault);

            if (machineConf == null)
            {
                Log.Warn($"Machine id {GameId} is not found in config and default group is not specified!");
                return false;
            }

            if (machineConf.isDisabled)
            {
                Log.Info($"Side panels is disabled for this machine {GameId}.");
                return true; // We do not need to add machine from local resource from this component.
            }

            // The non-short-circuit | makes both awaits run even when the left panel fails. The
            // result is true when at least one side was added, and false only when both fail,
            // which triggers the resource fallback in OnInitialize.
            var setResult =
                await SetPanel(Scenes.GameWrapperScene, HAlignment.Left, machineConf.leftPanel, DisposeToken) |
                await SetPanel(Scenes.GameWrapperScene, HAlignment.Right, machineConf.rightPanel, DisposeToken);
            return setResult;
        }

        private async Task<bool> SetPanel(ContainerNode gameWrapper, HAlignment hAlignment, string wrapperId, CancellationToken cancellationToken)
        {
            // A missing or empty id leaves that side blank and reports false for it.
            if (string.IsNullOrEmpty(wrapperId))
                return false;

            var leftPanelImage = await _dynamicAssetsService.GetMediaAssetWithCache(AssetId, wrapperId, cancellationToken);

            if (leftPanelImage == null)
                return false;

            // Checked after the await so that no node is attached once the component is being
            // disposed.
            if (cancellationToken.IsCancellationRequested)
                return false;

            var imageNode = new ImageStreamNode(gameWrapper.Game);
            imageNode.SetStream(leftPanelImage);
            // Each image spans the whole landscape coordinate area, is scaled by height and is
            // pushed to the given horizontal edge. This puts the left and right panels on opposite
            // sides of the same area.
            imageNode.TransformModel.Position = _screenSettings.LandscapeCoordinateSystem.Position();
            imageNode.SetRenderSettings(
                _screenSettings.LandscapeCoordinateSystem.Size(),
                StretchMode.KeepAspectRatioByHeight,
                StretchDirection.Both,
                hAlignment,
                VAlignment.Center,
                true);

            gameWrapper.AddChild(imageNode);

            Log.Info($"Side panel '{ wrapperId }' is added for machine {GameId}.");

            return true;
        }

        /// <summary>
        /// Shape of the object asset named config that GetObjectAssetWithCache returns.
        /// </summary>
        private class SidePanelsConfigDto
        {
            public GroupConfigDto[] groups;
        }

        private class GroupConfigDto
        {
            public string leftPanel;
            public string rightPanel;
            /// <summary>
            /// Game ids this group applies to; they are compared against GameId.
            /// </summary>
            public int[] machineIds;
            public bool isDisabled;
            
            /// <summary>
            /// Means that side panels which specified here are set for all machines except these ones which have their own for each.
            /// </summary>
            public bool isDefault;
        }
    }
}
