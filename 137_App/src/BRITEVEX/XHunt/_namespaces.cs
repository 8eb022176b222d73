// 125/XHunt's files import these namespaces of the feature and use no type of them (the types they hold stand in
// other namespaces of the feature); they are declared so that the using lines compile.
namespace BRITEVEX.XHunt.API { }
namespace BRITEVEX.XHunt.API.Interfaces { }
namespace BRITEVEX.XHunt.Root.Context { }
namespace BRITEVEX.XHunt.Arena.View.Utils.ViewFactory { }
namespace BRITEVEX.XHunt.Triggers.Utils { }
namespace BRITEVEX.XHunt.Common.Extensions { }
namespace BRITEVEX.XHunt.Common.Service.Command { }
namespace BRITEVEX.XHunt.Common.Utils { }
namespace BRITEVEX.XHunt.Common.Bootstrap { }
namespace BRITEVEX.XHunt.BottomPanel.Common { }
namespace BRITEVEX.XHunt.RewardNotification.Common.Extensions { }
namespace BRITEVEX.XHunt.RewardNotification.Common.Presenter.Context { }
namespace BRITEVEX.XHunt.Bootstrap.XHuntPayments.Command { }
