/*
 * Opens an XHunt in response to a bus request and sets Result to a bool saying whether it opened.
 * ProcessCommand runs ProcessCommandInternal through Observable.FromAsync and hands its exceptions
 * to OnException, so a failure ends with Result set to false.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common;
using Monosyne;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Service.Dto;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.XHunt.Root.Command;

namespace BRITEVEX.XHunt.Bootstrap.Command
{
	internal class OpenXHuntEventBusCommand : EventBusCommand<IXHuntContext>
	{
		private readonly IOpenXHuntCommand _openXHuntCommand;
		private readonly IXHuntService _huntService;
		private readonly IFeatureProvider _featureProvider;
		public OpenXHuntEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IOpenXHuntCommand openXHuntCommand, IXHuntService huntService) : base(responseWithTopic, busService)
		{
			_featureProvider = featureProvider;
			_openXHuntCommand = openXHuntCommand;
			_huntService = huntService;
		}

		protected override Task ProcessCommand(IXHuntContext context)
		{
			return Observable.FromAsync(() => ProcessCommandInternal(context)).Catch(OnException);
		}

		private async Task<Unit> ProcessCommandInternal(IXHuntContext context)
		{
			// When the feature is off, Result is false and nothing is opened.
			if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.XHunt))
			{
				Result = false;
				return Unit.Nothing;
			}
			// When there is no chase id, the active chase is fetched. If one exists, a new context
			// copies the view context, open source and open target and uses that chase's id;
			// otherwise Result is false. For example, a request with no id while a chase is active
			// opens that chase.
			if (string.IsNullOrEmpty(context.ChaseId))
			{
				XHuntActiveChaseBriefDto activeChase = await _huntService.GetActiveChaseBrief();
				if (activeChase != null)
				{
					bool openResult2 = await _openXHuntCommand.Execute(new XHuntContext(context.ViewContext, context.OpenSource, activeChase.id, context.OpenTarget));
					Result = openResult2;
				}
				else
				{
					Result = false;
				}
			}
			else
			{
				// A request that names a chase is passed through unchanged.
				bool openResult = await _openXHuntCommand.Execute(context);
				Result = openResult;
			}
			return Unit.Nothing;
		}

		private Task<Unit> OnException(Exception ex)
		{
			// Any exception therefore reports the open as failed, whichever step threw it.
			Result = false;
			return Task.FromResult(Unit.Nothing);
		}
	}
}
