/*
 * Contract for giving a popup its share action and the popup sharing settings it uses.
 */
using BRITEVEX.Machines.Settings;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
	public interface IShareable
	{
		/// <summary>
		/// The action takes an ISharing and returns a Task, so the ShareResult can arrive
		/// asynchronously.
		/// </summary>
		void SetShareAction(Func<ISharing, Task<ShareResult>> shareAction);

		void SetSharingSettings(MachinePopupSharingSettings sharingSettings);
	}
}
