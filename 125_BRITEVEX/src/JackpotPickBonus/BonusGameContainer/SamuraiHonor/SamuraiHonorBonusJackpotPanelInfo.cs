/*
 * Read-only holder of a jackpot panel's holder id, its jackpot-name to text-object map and its
 * dispose event id, all set in the constructor.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor
{
	public class SamuraiHonorBonusJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
	{
		private readonly string _holderId;

		private readonly Dictionary<string, string> _panelInfo;

		private readonly string _disposeEventId;

		public string HolderId => _holderId;

		/// <summary>
		/// The dictionary is returned as passed in, so any change to it is seen by every reader.
		/// </summary>
		public Dictionary<string, string> PanelInfo => _panelInfo;

		public string DisposeEventId => _disposeEventId;

		public SamuraiHonorBonusJackpotPanelInfo(string holderId, Dictionary<string, string> panelInfo, string disposeEventId)
		{
			_holderId = holderId;
			_panelInfo = panelInfo;
			_disposeEventId = disposeEventId;
		}
	}
}
