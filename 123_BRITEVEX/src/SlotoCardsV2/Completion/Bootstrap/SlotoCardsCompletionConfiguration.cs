/*
 * Registers the completion feature's types with an Autofac container builder. ConfigureBuilder
 * adds the progress animator, the restoring presenter (resolvable as its own type) and the
 * restoring interactor, then calls ConfigureCommon. ConfigureCommon adds the config, the bonus
 * service, the verification and the coin animation command, and it is public so it can also be
 * used on its own.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Completion.Common.Animation;
using BRITEVEX.SlotoCardsV2.Completion.Common.Configuration;
using BRITEVEX.SlotoCardsV2.Completion.Common.Service;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.Completion.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.Completion.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.Completion.Component;

namespace BRITEVEX.SlotoCardsV2.Completion.Bootstrap
{
    public static class SlotoCardsCompletionConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ProgressAnimatorAsync>()
                   .As<IProgressAnimatorAsync>();

            builder.RegisterType<CompletionRestoringPresenter>();
            builder.RegisterType<CompletionRestoringInteractor>().As<ICompletionRestoringInteractor>();

            ConfigureCommon(builder);
        }

        public static void ConfigureCommon(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoCardsCompletionConfig>().As<ISlotoCardsCompletionConfig>();
            builder.RegisterType<SlotoCardsCompletionBonusService>().As<ISlotoCardsCompletionBonusService>();
            builder.RegisterType<SlotoCardsCompletionVerification>().As<ISlotoCardsCompletionVerification>();
            // No lifetime is set, so Autofac's default applies and each resolution builds a new
            // command. That matters because a command completes its task only once.
            builder.RegisterType<ShowCoinsAnimationCommand>().As<IShowCoinsAnimationCommand>();
        }
    }
}
