/*
 * Registers the quick-buy offer feature module by deriving from a generic starter base that is
 * parameterized with its bootstrapper and root controller types. The class adds only a feature
 * identifier list and a feature name, and it passes its constructor dependencies unchanged to the
 * base.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Shared.EventStreaming;
using BRITEVEX.Entities;
using BRITEVEX.QuickBuyOffer.Controller;
using BRITEVEX.QuickBuyOffer.Events;
using BRITEVEX.QuickBuyOffer.Registration;
using BRITEVEX.QuickBuyOffer.Service;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;

namespace BRITEVEX.QuickBuyOffer
{
  public class QuickBuyOfferModuleStarter : RestartableFeatureModuleStarterBase<QuickBuyOfferBootstrapper, QuickBuyOfferRootController>
  {
    #region Properties

    public override IEnumerable<GameFeatureString> FeaturesString
    {
      // A new one-element array is built on every read, so no caller shares or can alter a cached
      // list.
      get { return new [] {GameFeatureString.QuickBuyOffer}; }
    }

    protected override string FeatureName
    {
      get { return "QuickBuyOfferModule"; }
    }

    #endregion

    #region Constructor

    public QuickBuyOfferModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : 
        base(modulesOrchestrator, threadEnvironment, parentScope)
    {
        
    }

    #endregion
  }
}
