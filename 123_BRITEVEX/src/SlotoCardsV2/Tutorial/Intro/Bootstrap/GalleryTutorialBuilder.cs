/*
 * Builds a fresh tutorial presentation tree for each request. Build records the context, then has
 * a PresentationBuilder over the parent scope and scheduler register the tutorial's types and
 * produce a root for TutorialRootPresenter.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap
{
    internal class GalleryTutorialBuilder : IGalleryTutorialBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;
        private IGalleryTutorialContext _context;

        public GalleryTutorialBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IGalleryTutorialContext context)
        {
            // This must be assigned before building, because the ConfigureBuilder callback reads
            // this field instead of taking the context as an argument. A second Build overwrites
            // it.
            _context = context;

            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(ConfigureBuilder)
                .Build<TutorialRootPresenter>();
        }

        private void ConfigureBuilder(ContainerBuilder builder)
        {
            TutorialConfiguration.ConfigureBuilder(builder, _context);
        }
    }
}
