/*
 * Turns machine widget messages from the notification service into immutable models and
 * republishes them through NewMessageReady. The subscription is made in the constructor, so
 * messages flow as soon as an instance is resolved. Dispose removes the subscription; until then
 * the shared service keeps a reference to this interactor through the handler.
 */
using System;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Service;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Interactor
{
	public class ClansTournamentsMachineWidgetReceivedInteractor: IClansTournamentsMachineWidgetReceivedInteractor, IDisposable
	{
		/// <summary>
		/// Starting with an empty delegate lets Invoke run even when nobody has subscribed.
		/// </summary>
		public event Action<ClansTournamentsMachineWidgetMessageModel> NewMessageReady = delegate { };

		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(
            nameof(ClansTournamentsMachineWidgetReceivedInteractor));
		
		private readonly IClansTournamentsMachineWidgetNotificationService _machineWidgetNotificationService;

		public ClansTournamentsMachineWidgetReceivedInteractor(IClansTournamentsMachineWidgetNotificationService machineWidgetNotificationService)
		{
			_machineWidgetNotificationService = machineWidgetNotificationService;
			Subscribe();
		}

        private void Subscribe()
		{
			_machineWidgetNotificationService.MessageReceived += OnMessageReceived;
		}

		private void OnMessageReceived(Dto.ClansTournamentsMachineWidgetMessageDto machineWidgetMessageDto)
		{
            // Fields are copied one-to-one; a null message would throw NullReferenceException
            // here.
            var model = new ClansTournamentsMachineWidgetMessageModel(
                machineWidgetMessageDto.tournamentId,
                machineWidgetMessageDto.clansGroupId,
                machineWidgetMessageDto.clanId, 
                machineWidgetMessageDto.rank);

			NewMessageReady.Invoke(model);
		}

		public void Dispose()
		{
			_machineWidgetNotificationService.MessageReceived -= OnMessageReceived;
		}
	}
}
