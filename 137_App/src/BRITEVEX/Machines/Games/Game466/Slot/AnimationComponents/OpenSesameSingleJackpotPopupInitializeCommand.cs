// Written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameSingleJackpotPopupInitializeCommand is
// used here but not held by this program: machine 466's jackpot win popup; the popup path's {0} is the won jackpot's index (each jackpot has
// its own scene), the rest as the default popup initialize command.
using System;
using System.Threading.Tasks;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using SF.Common.UI;

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public class OpenSesameSingleJackpotPopupInitializeCommand<T> : IShowPopupInitializeCommandWithData<T>
        where T : PopupV3<Monosyne.Unit>, IStartable, IShareable
    {
        private readonly DefaultShowPopupInitializeCommand<T> _command = new DefaultShowPopupInitializeCommand<T>();

        public T Result => _command.Result;

        public void SetData(string path, IShowPopupEventInfo showPopupEventInfo, MachinesUIFactory machineUiFactory,
            Func<ISharing, Task<ShareResult>> shareAction, MachinePopupSharingSettings machinePopupSharingSettings)
        {
            var jackpotInfo = showPopupEventInfo as BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotShowPopupEventInfo;
            var jackpotPath = jackpotInfo != null ? string.Format(path, jackpotInfo.JackpotIndex) : path;
            _command.SetData(jackpotPath, showPopupEventInfo, machineUiFactory, shareAction, machinePopupSharingSettings);
        }

        public void Execute() => _command.Execute();
    }
}
