/*
 * A command whose result is the popup itself. SetData supplies the resource path, the event info,
 * the UI factory and the sharing inputs.
 */
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
	/// <summary>
	/// out T makes this covariant: a command for a derived popup type fits where a base popup type
	/// is expected. T must be a PopupV3&lt;Unit&gt; that is also IStartable and IShareable.
	/// </summary>
	public interface IShowPopupInitializeCommandWithData<out T> : ICommandWithResult<T>
		where T : PopupV3<Unit>, IStartable, IShareable
	{
		void SetData(string path, IShowPopupEventInfo showPopupEventInfo, MachinesUIFactory machineUiFactory, Func<ISharing, Task<ShareResult>> shareAction, MachinePopupSharingSettings machinePopupSharingSettings);
	}
}
