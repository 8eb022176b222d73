/*
 * Ties the Snakes feature to the restartable starter base by naming its bootstrapper and root
 * controller types. It reports the SnakesAndLadders feature and no string features.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Snakes.Controllers;
using Autofac;

namespace BRITEVEX.Snakes.Registration
{
    public class SnakeModuleStarter : RestartableFeatureModuleStarterBase<SnakesModuleBootstrapper, SnakeModuleRootController>
    {
        #region Properties

        /// <summary>
        /// Each read builds a new array or list, and the string-feature list is always empty.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new[] {GameFeature.SnakesAndLadders};
        public override IEnumerable<GameFeatureString> FeaturesString => new List<GameFeatureString>();
        protected override string FeatureName => "SnakesAndLadders";

        #endregion

        #region Constructor

		/// <summary>
		/// Only forwards its dependencies to the base.
		/// </summary>
		public SnakeModuleStarter( IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope )
			: base( modulesOrchestrator, threadEnvironment, parentScope )
        {
        }

		#endregion
	}
}
