using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Autofac;
using BRITEVEX.Arena;
using BRITEVEX.Arena.PathHelper;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.XA.Common;
using BRITEVEX.XA.Common.CompositionModules;
using BRITEVEX.XA.Common.Google.BootstrapperModules;
using Core.Storage;
using Monosyne;
using XLog;

namespace BRITEVEX.App
{
    /// <summary>
    /// The launcher activity: the game with the Android composition modules.
    /// </summary>
    [Activity(Label = "Game", MainLauncher = true)]
    public class GameActivity : MainActivity
    {
        protected override void OnHandleIntent(Intent intent)
        {
            Log.Info($"GameActivity#{ActivityIndex}.OnHandleIntent: {intent}");
        }

        /// <summary>The back key that no popup or screen takes goes to the framework's navigation stack: what is open
        /// there (a machine, which leaves for the lobby) is cancelled; with nothing open the activity finishes.</summary>
        protected override bool OnBackNotTaken() =>
            ((Game as SlotomaniaGame)?.Bootstrapper.Container?.ResolveOptional<SF.Common.Navigation.NavigationStack>()?.Back()).GetValueOrDefault();

        protected override AndroidBootstrapperBase CreateBootstrapper(IEnumerable<IModuleBootstrapper> additionalModules) =>
            new GameBootstrapper(this, additionalModules);
    }

    /// <summary>
    /// Builds the container with 133's Android composition modules for this activity and game, and 134's Google Play
    /// services module (the advertising id, the Google id service, AdWords) for the game. (134's AndroidOctopusModule
    /// needs no arguments; the start finds it with the parts' modules.)
    /// </summary>
    public class GameBootstrapper : AndroidBootstrapperBase
    {
        private readonly MainActivity _activity;

        public GameBootstrapper(MainActivity activity, IEnumerable<IModuleBootstrapper> additionalModules) : base(additionalModules)
        {
            _activity = activity;
        }

        protected override IEnumerable<IModuleBootstrapper> CreatePlatformModules(Game game)
        {
            yield return new AndroidBasicModule(_activity, game);
            yield return new AndroidCoreModule(game.Platform.MainThreadEnvironment);
            yield return new AndroidDirectoriesModule(() => new FileSystemDirectory(GamePathHelper.GetPaths().Game));
            yield return new AndroidOneConnectModule(game.Platform.MainThreadEnvironment.TaskScheduler);
            yield return new AndroidThirdPartiesModule(game, _activity.ApplicationContext);
            yield return new AndroidMailruModule(game.Platform.MainThreadEnvironment.TaskScheduler);
            yield return new AndroidOdnoklassnikiModule(game.Platform.MainThreadEnvironment.TaskScheduler);
            yield return new AndroidVkontakteModule(game.Platform.MainThreadEnvironment.TaskScheduler);
            yield return new GooglePlayServicesModule(game);
        }
    }
}
