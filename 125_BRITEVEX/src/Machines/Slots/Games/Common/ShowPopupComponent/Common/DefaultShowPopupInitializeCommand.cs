/*
 * Creates, configures and starts a popup of type T in one step, for ShowUnitPopupCommand to run.
 * SetData stores the path, event info, UI factory and sharing values. Execute builds the popup
 * from the path, applies those values and exposes the popup through Result. SetData must come
 * first, because Execute dereferences the stored factory.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public class DefaultShowPopupInitializeCommand<T> : IShowPopupInitializeCommandWithData<T> where T : PopupV3<Monosyne.Unit>, IStartable, IShareable
    {
        #region Fields

        private IShowPopupEventInfo _showPopupEventInfo;
        private string _path;
        private MachinesUIFactory _machineUiFactory;
        private Func<ISharing, Task<ShareResult>> _shareAction;
        private MachinePopupSharingSettings _machinePopupSharingSettings;

        #endregion Fields


        #region Add properties
        public T Result { get; set; }

        #endregion Add properties


        #region Implementation of ICommand

        public void SetData(string path, IShowPopupEventInfo showPopupEventInfo, MachinesUIFactory machineUiFactory, Func<ISharing, Task<ShareResult>> shareAction, MachinePopupSharingSettings machinePopupSharingSettings)
        {
            _path = path;
            _showPopupEventInfo = showPopupEventInfo;
            _machineUiFactory = machineUiFactory;
            _shareAction = shareAction;
            _machinePopupSharingSettings = machinePopupSharingSettings;
        }

        public void Execute()
        {
            // Result is assigned before setup, so the caller gets the same instance that the
            // following calls configure in place.
            Result = _machineUiFactory.CreateAndInitialize<T>(_path);
            Result.SetSharingSettings(_machinePopupSharingSettings);
            Result.SetShareAction(_shareAction);
            // Animation starts last, after both sharing values are set, so a popup that offers
            // sharing during its animation already has them.
            Result.StartAnimation(_showPopupEventInfo);
        }

        #endregion Implementation of ICommand
    }
}
