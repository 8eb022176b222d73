using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Snakes.Commands;
using XLog;

namespace BRITEVEX.Snakes.Controllers
{
	/// <summary>
	/// The Snakes feature in the lobby (arena): opens the Snakes map in the arena's view context when asked.
	/// </summary>
	public class SnakeArenaController : ControllerBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnakeArenaController));

		private readonly ICommandFactory _commandFactory;

		public SnakeArenaController(ICommandFactory commandFactory)
		{
			_commandFactory = commandFactory;
		}

		/// <summary>
		/// Opens the map, holding the view context while it is shown.
		/// </summary>
		public async void ShowMap()
		{
			if (ViewContext == null)
				return;
			using (var context = await ViewContext.Lock())
			{
				var result = await _commandFactory.Get<OpenSnakeMapCommand>().Execute(this, context);
				Log.Info($"Snakes map closed: {result}");
			}
		}
	}
}
