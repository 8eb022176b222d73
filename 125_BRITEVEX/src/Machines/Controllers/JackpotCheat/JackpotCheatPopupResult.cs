/*
 * Readonly popup outcome: the cheat model entered and whether it passed validation. A default
 * instance holds a default model with DoSendCheat false.
 */
namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
	public struct JackpotCheatPopupResult
	{
		private readonly JackpotCheatModel _cheatModel;
		private readonly bool _doSendCheat;

		public JackpotCheatModel CheatModel
		{
			get
			{
				return _cheatModel;
			}
		}

		public bool DoSendCheat
		{
			get
			{
				return _doSendCheat;
			}
		}

		public JackpotCheatPopupResult(JackpotCheatModel cheatModel, bool doSendCheat)
		{
			_cheatModel = cheatModel;
			_doSendCheat = doSendCheat;
		}
	}
}
