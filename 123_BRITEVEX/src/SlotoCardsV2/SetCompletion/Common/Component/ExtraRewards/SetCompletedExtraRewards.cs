/*
 * Fills a view container with images for a completed set's extra rewards. A caller attaches a
 * container and then calls Initialize, which builds the image nodes and adds each non-null one to
 * that container, unless the component was disposed in the meantime. One image is built, from the
 * set's configured extra-reward image URL; a blank URL logs an error and adds nothing.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards
{
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Loot.ItemsBalance.Client.UI;
    using Monosyne;
    using Monosyne.Scene.V3;
    using SF.Common.Network;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.SkuHandler.API.Provider;
    using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
    using XLog;
    using static SetCompletedRewardsUtils;

    internal class SetCompletedExtraRewards : ISetCompletedExtraRewards
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SetCompletedExtraRewards");
        private readonly ISkuIconProvider _skuIconProvider;
        private readonly IWebImageLoader _webImageLoader;

        private ContainerNode _container;
        /// <summary>
        /// Cancelled in Dispose and checked after image creation, so a disposed component adds no
        /// nodes.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;

        public SetCompletedExtraRewards(ISkuIconProvider skuIconProvider, IWebImageLoader webImageLoader)
        {
            _skuIconProvider = skuIconProvider;
            _webImageLoader = webImageLoader;
            _disposeToken = new CancellationTokenSource();
        }

        /// <summary>
        /// Clears the container first, then cancels and disposes the token; after this, Initialize
        /// throws because no container is attached.
        /// </summary>
        public void Dispose()
        {
            DetachFromView();
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        public void AttachToView(ContainerNode container)
        {
            _container = container;
        }

        public void DetachFromView()
        {
            _container = null;
        }

        /// <summary>
        /// Throws if AttachToView was never called, or if DetachFromView or Dispose has since
        /// cleared the container.
        /// </summary>
        public Task<Unit> Initialize(Game sceneGame, SetCompletionInfo completedSet)
        {
            if (_container == null)
            {
                throw new System.Exception("Not attached to any View. Please use AttachToView in the first.");
            }
            return InitializeExtraRewardsImages(sceneGame, completedSet);
        }

        private async Task<Unit> InitializeExtraRewardsImages(Game sceneGame, SetCompletionInfo completedSet)
        {
            var extraRewardsImages = await CreateExtraRewardsImages(sceneGame, completedSet);

            // Checked after the await: if Dispose ran meanwhile, _container is null and nothing is
            // added.
            if (_disposeToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // A null result means no image was configured; an error is logged here as well as the
            // one logged during creation.
            if (extraRewardsImages == null || extraRewardsImages.Length == 0)
            {
                Log.Error("Icons for extra rewards were not created.");
                return Unit.Nothing;
            }

            foreach (var extraRewardsImage in extraRewardsImages)
            {
                if (extraRewardsImage != null)
                {
                    _container.AddChild(extraRewardsImage);
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Returns an already completed task. A set with an image URL yields a one-element array
        /// holding a web image node for that URL; a null, empty or whitespace URL yields null.
        /// </summary>
        private Task<AbstractNode[]> CreateExtraRewardsImages(Game sceneGame, SetCompletionInfo completedSet)
        {
            if (string.IsNullOrWhiteSpace(completedSet.ExtraRewardImage))
            {
                Log.Error("Extra reward image were not configured.");
                return Task.FromResult<AbstractNode[]>(null);
            }

            var extraRewardImage = new WebImageNode(sceneGame, _webImageLoader, true);
            extraRewardImage.Url = completedSet.ExtraRewardImage;

            return Task.FromResult(new AbstractNode[] { extraRewardImage });
        }

        /// <summary>
        /// Autofac's default per-dependency lifetime gives each resolve of the interface a new
        /// instance.
        /// </summary>
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SetCompletedExtraRewards>().As<ISetCompletedExtraRewards>();
        }
    }
}
