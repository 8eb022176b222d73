/*
 * Turns the jackpot cheat popup's outcome into a cheat type and value pair for the calling
 * controller. Execute awaits the popup shown for that controller and reads the popup's result.
 */
using System;
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Shared.Sounds;
using Monosyne;

namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
	public partial class JackpotCheatCommand
	{
		private readonly UIFactory _uiFactory;

		public JackpotCheatCommand(UIFactory uiFactory)
		{
			_uiFactory = uiFactory;
		}

		public async Task<Tuple<string, int>> Execute(UIControllerBase controller)
		{
			OperationResult<JackpotCheatPopupResult> result = await CreateAndShowPopup(controller);
			if (result.IsCompleted)
			{
				if (result.Result.DoSendCheat)
				{
					JackpotCheatModel cheatModel = result.Result.CheatModel;
					return new Tuple<string, int>(cheatModel.CheatType, cheatModel.CheatValue);
				}
			}

			// Reached when the popup operation did not complete or its result asked not to send,
			// as with invalid input; callers then get a blank type with value 0.
			return new Tuple<string, int>(string.Empty, 0);
		}
	}
}
