/*
 * Receives a Language through the event bus command base and passes its Identifier to the
 * application reload command. It then returns an already completed task, because the reload call
 * is synchronous.
 */
using Monosyne.Functional;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Contracts.Bag;
using EventBus.Extensions.Commands;
using SF.Common.Extensions;
using BRITEVEX.MultiLanguage.Command;
using BRITEVEX.MultiLanguage.Model;
using SF.Core;

namespace BRITEVEX.MultiLanguage.Command.EventBus
{
    public class ChangeLanguageEventBusCommand : EventBusCommand<Language>
    {
        private readonly IApplicationReloadCommand _applicationReloadCommand;

        public ChangeLanguageEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IApplicationReloadCommand applicationReloadCommand)
            : base(responseWithTopic, busService)
        {
            _applicationReloadCommand = applicationReloadCommand;
        }

        protected override Task ProcessCommand(Language param)
        {
            // Only the Identifier is forwarded and DisplayName is ignored; a null param throws
            // here.
            _applicationReloadCommand.Execute(param.Identifier);
            return TaskUtils.CompletedTask;
        }
    }
}
