// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon): namespaces its callers import that
// hold nothing the built files use.
namespace BRITEVEX.FeatureMachineCommon.Animation.Abstractions { }
namespace BRITEVEX.FeatureMachineCommon.Reel.Animation.Abstractions { }
namespace BRITEVEX.FeatureMachineCommon.Bootstrap.Common { }
namespace BRITEVEX.FeatureMachineCommon.Bootstrap.Factories.Model { }
namespace BRITEVEX.FeatureMachineCommon.Common.Model.Interactor { }
namespace BRITEVEX.FeatureMachineCommon.ErrorHandling.Presenter { }
namespace BRITEVEX.FeatureMachineCommon.Common.View { }
namespace BRITEVEX.FeatureMachineCommon.Common.View.SpriteFrameSheetsHelpers { }
namespace BRITEVEX.FeatureMachineCommon.Common.View.SpriteFrameSheetsHelpers.Builders { }
namespace BRITEVEX.FeatureMachineCommon.Common.View.Utils { }
