/*
 * Root presenter for Whammy monitoring. On initialize it adds a received-listener child presenter
 * and completes at once, and its dispose step does nothing extra.
 */
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.WhammyMinigame.Root.Command;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Presenter;
using Core.Utils;
using BRITEVEX.Viper;
#pragma warning disable 1998

namespace BRITEVEX.WhammyMinigame.Root
{
    public class WhammyMinigameMonitoringRootPresenter : PresenterBase
    {

        
        protected override Task OnInitialize()
        {
            AddChild<WhammyMinigameReceivedListenerPresenter>();

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
        
    }
}
