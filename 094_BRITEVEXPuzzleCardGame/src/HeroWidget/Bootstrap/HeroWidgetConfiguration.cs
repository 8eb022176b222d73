/*
 * Holds two Autofac registration sets for the hero widget. ConfigureModule fills the container
 * that supplies the controller, the widget builder, the view provider, the view and every skin
 * builder. ConfigureBuilder is called by HeroWidgetBuilder for each widget and registers the
 * registrator, the root and child presenters, their interactors and the view inside that widget's
 * own configuration.
 */
using Autofac;
using BRITEVEX.PuzzleCardGame.HeroWidget.Interactor;
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.PuzzleCardGame.HeroWidget.Presenter;
using BRITEVEX.PuzzleCardGame.HeroWidget.Skin.SkinBuilder;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinBuilder;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinProvider;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap
{
    public class HeroWidgetConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
             // ExternallyOwned means this container never disposes the controller or the view it
             // creates; the code that resolves them must do it.
             builder.RegisterType<HeroWidgetController>()
                .ExternallyOwned();
            
            builder
                .RegisterType<HeroWidgetBuilder>()
                .As<IHeroWidgetBuilder>();
            
            builder
                .RegisterType<HeroWidgetViewProvider>()
                .As<IHeroWidgetViewProvider>();

            builder
                .RegisterType<HeroWidgetView>()
                .ExternallyOwned();
            
            ConfigureModuleSkings(builder);
        }

        /// <summary>
        /// All five skin builders share one interface, so they can be resolved together as a
        /// collection and one chosen per widget type; a new skin needs another registration here.
        /// </summary>
        private static void ConfigureModuleSkings(ContainerBuilder builder)
        {
            builder
                .RegisterType<HeroWidgetSkinBuilderProvider>()
                .As<IHeroWidgetSkinBuilderProvider>();

            builder
                .RegisterType<ShinySlotoCityHeroSkinBuilder>()
                .As<IHeroWidgetSkinBuilder>();
            
            builder
                .RegisterType<ShinyTVHeroSkinBuilder>()
                .As<IHeroWidgetSkinBuilder>();
            
            builder
                .RegisterType<ShinyCelebrationsHeroSkinBuilder>()
                .As<IHeroWidgetSkinBuilder>();

            builder
                .RegisterType<ShinySlotoShowSkinBuilder>()
                .As<IHeroWidgetSkinBuilder>();

            builder
                .RegisterType<ShinySlotoShowCastleSkinBuilder>()
                .As<IHeroWidgetSkinBuilder>();
        }
        
        
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // SingleInstance within the widget's container, so all presenters and interactors of
            // one widget share one registrator.
            builder
                .RegisterType<HeroWidgetRegistrator>()
                .As<IHeroWidgetRegistrator>()
                .SingleInstance();

            builder
                .RegisterType<HeroWidgetRootPresenter>();
            
            builder
                .RegisterType<HeroWidgetRootInteractor>()
                .As<IHeroWidgetRootInteractor>();

            builder 
                .RegisterType<HeroWidgetPresenter>();
            
            builder
                .RegisterType<HeroWidgetInteractor>()
                .As<IHeroWidgetInteractor>();

            // Registered again here without ExternallyOwned, so inside a widget's container the
            // view is disposed together with that container.
            builder
                .RegisterType<HeroWidgetView>();
        }
    }
}
