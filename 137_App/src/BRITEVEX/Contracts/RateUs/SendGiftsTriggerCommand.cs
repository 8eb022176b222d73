// Written from the program's callers: BRITEVEX.Contracts.RateUs.ISendGiftsTriggerCommand, the prompt to send gifts after
// a mega win (125's HandlePostMegaWinPopupsCommand, when no rate-us popup was shown). The gifts feature it prompts
// (SM.Gifts.API) is in no file of the program: the trigger is logged and the caller's flow goes on.
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.RateUs
{
    public class SendGiftsTriggerCommand : ISendGiftsTriggerCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SendGiftsTriggerCommand));

        public Task Execute(UIControllerWithResultBase controller, dynamic megaWin)
        {
            Log.Info("Send gifts trigger after a mega win: no gifts feature in the program");
            return Task.CompletedTask;
        }
    }

    /// <summary>The post-win checks the machines' commands ask the command factory for.</summary>
    public class PostWinCommandsModule : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RateUsCheckCommand>().As<IRateUsCheckCommand>();
            builder.RegisterType<SendGiftsTriggerCommand>().As<ISendGiftsTriggerCommand>();
        }
    }
}
