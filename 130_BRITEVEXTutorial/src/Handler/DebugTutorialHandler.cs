using System;
using Autofac;
using JetBrains.Annotations;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Arena;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Tutorial.Handler
{
    public class DebugTutorialHandler: TutorialHandler, IDebugTutorialHandler
    {
        /// <summary>
        /// Same dependencies as TutorialHandler so it can stand in for it wherever a handler is
        /// resolved.
        /// </summary>
        public DebugTutorialHandler(IOptimizedTutorialService tutorialService,
                                    IRemoteAssetsHandler remoteAssetsHandler,
                                    IUIFactory uiFactory,
                                    IComponentContext componentContext,
                                    Navigator navigator) : base(tutorialService, remoteAssetsHandler, uiFactory, componentContext, navigator)
        {
#if !DEBUG
            throw new InvalidOperationException("DebugTutorialHandler can be used only for debug!");
#endif
        }

        /// <summary>
        /// Every step counts as available, which bypasses readiness, server availability and step
        /// order.
        /// </summary>
        protected override bool CheckTutorialAvailable([NotNull] string tutorialType, int position)
        {
            return true;
        }
    }
}
