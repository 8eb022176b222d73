/*
 * Relays the authorization-dialog events of the IOdnoklassniki service to the DialogOpening and
 * DialogClosed async events that IThirdPartyDialogLifecycleEventProvider exposes. The handlers are
 * attached in the constructor and detached in Dispose, so an instance keeps relaying events, and
 * stays referenced by the service, until it is disposed.
 */
namespace BRITEVEX.Social.Odnoklassniki
{
	using System;
	using System.Threading.Tasks;
	using Core.Utils;
	using global::SF.Common.ThridParty;
	using global::Odnoklassniki.Api;

	public class OdnoklassnikiLoginDialogLifecycleEventProvider : IThirdPartyDialogLifecycleEventProvider, IDisposable
	{
		private readonly IOdnoklassniki _odnoklassniki;

		public OdnoklassnikiLoginDialogLifecycleEventProvider(IOdnoklassniki odnoklassniki)
		{
			_odnoklassniki = odnoklassniki;

			_odnoklassniki.AuthorizationDialogOpening += OnAuthorizationDialogOpening;
			_odnoklassniki.AuthorizationDialogClosed += OnAuthorizationDialogClosed;
		}

		public void Dispose()
		{
			_odnoklassniki.AuthorizationDialogOpening -= OnAuthorizationDialogOpening;
			_odnoklassniki.AuthorizationDialogClosed -= OnAuthorizationDialogClosed;
		}

		/// <summary>
		/// The Task from Fire is returned so that whoever raises the source event can await the
		/// relayed handlers.
		/// </summary>
		private Task OnAuthorizationDialogClosed()
		{
			return DialogClosed.Fire();
		}

		private Task OnAuthorizationDialogOpening()
		{
			return DialogOpening.Fire();
		}

		public AsyncEvent DialogOpening { get; } = new AsyncEvent ();

		public AsyncEvent DialogClosed { get; } = new AsyncEvent ();
	}
}
