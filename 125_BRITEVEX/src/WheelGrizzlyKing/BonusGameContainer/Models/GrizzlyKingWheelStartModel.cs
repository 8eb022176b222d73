using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models
{
	/// <summary>
	/// Представляет параметры запуска мини-игры колеса Grizzly King.
	/// </summary>
	public class GrizzlyKingWheelStartModel : MiniGameStartModel
	{
		/// <summary>
		/// Информация о секторах колеса.
		/// </summary>
		public readonly IReadOnlyList<GrizzlyKingWheelSectorInfo> WheelSectorsInfo;

		/// <summary>
		/// Starting amount written to the prize text when the wheel is shown.
		/// </summary>
		public readonly double InitialWin;

		/// <inheritdoc />
		public GrizzlyKingWheelStartModel(IReadOnlyList<GrizzlyKingWheelSectorInfo> wheelSectorsInfo, double initialWin, MiniGameStartState state) : base(state)
		{
			WheelSectorsInfo = wheelSectorsInfo;
			InitialWin = initialWin;
		}
	}
}
