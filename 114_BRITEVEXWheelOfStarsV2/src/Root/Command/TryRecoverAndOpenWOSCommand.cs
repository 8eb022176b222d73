/*
 * Under a locked view context, asks the API which games need recovering and opens each one in turn
 * before handling the requested collection. The requested collection opens only when the API
 * reports no cooldown for it, and that open's result is returned. With a cooldown, true is
 * returned without opening. Each API call is wrapped in an overlay shown on the locked context and
 * removed when the call ends.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Tools;
using SF.Tools.Injection.Containers;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
	internal class TryRecoverAndOpenWOSCommand : ITryRecoverAndOpenWOSCommand
	{
		#region construct+dispose
		private readonly IWOSApi _wosApi;
		private readonly IOpenWOSCommand _openWOSCommand;
		private readonly IOverlayFactory _overlayFactory;

		public TryRecoverAndOpenWOSCommand(
			IWOSApi wosApi,
			IOpenWOSCommand openWOSCommand,
			IOverlayFactory overlayFactory)
		{
			_wosApi = wosApi;
			_openWOSCommand = openWOSCommand;
			_overlayFactory = overlayFactory;
		}
		#endregion

		#region interface

		public async Task<bool> Execute(IWOSContext context)
		{
			if (context.ViewContext == null || context.ViewContext.IsAlive == false)
			{
				Log.Error("ViewContext is null or disposed");
				return false;
			}

			// The lock covers every recovery open and the final open, and it is released when the
			// using block ends.
			using (IViewContext lockedContext = await context.ViewContext.Lock())
			{
				var recoveryData = await GetGamesToRecover(lockedContext);

				foreach (var data in recoveryData)
				{
					// Each open is awaited, so recoveries run in the order the API returned them
					// and their results are ignored. Here true and false fill the two flag
					// positions where the request's own IsRecovery and IsArchive go below.
					await _openWOSCommand.Execute(new WOSContext(lockedContext, data.collectionId, true, false));
				}

				if (await HasCooldown(context.CollectionId, lockedContext) == false)
				{
					return await _openWOSCommand.Execute(new WOSContext(lockedContext, context.CollectionId,
						context.IsRecovery, context.IsArchive));
				}
			}

			return true;
		}

		private async Task<Common.Service.Dto.RecoveryDataDto[]> GetGamesToRecover(IViewContext viewContext)
		{
			// The overlay is disposed when the call returns or throws.
			using (_overlayFactory.Show(viewContext))
			{
				return await _wosApi.GetGamesToRecover();
			}
		}

		private async Task<bool> HasCooldown(int collectionId, IViewContext viewContext)
		{
			using (_overlayFactory.Show(viewContext))
			{
				var cooldown = await _wosApi.GetCooldown(collectionId);
				var hasCooldown = false;
				// A timeLeft that fails the IsInsignificant(0.01) check counts as a cooldown; for
				// example, 0.5 seconds left blocks the final open.
				if (!cooldown.timeLeft.IsInsignificant(0.01))
				{
					hasCooldown = true;
				}

				return hasCooldown;
			}
		}
		#endregion

		#region fields

		private static readonly Logger Log = LogManager.Default.GetLogger("TryRecoverAndOpenWOSCommand");
		#endregion
	}
}
