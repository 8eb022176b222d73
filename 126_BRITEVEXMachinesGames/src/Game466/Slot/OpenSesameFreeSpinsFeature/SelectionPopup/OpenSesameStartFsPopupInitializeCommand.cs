/*
 * Creates and fills the popup shown at the start of free spins. SetData must run before Execute.
 * It stores the factory and path, and it casts the event info to ShowPopupEventData, so any other
 * type throws. Execute creates the popup from the path, sets the character icon, free-spin text
 * and gold icon states from the popup data, and only then starts the popup animation.
 */
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature.SelectionPopup
{
    public class OpenSesameStartFsPopupInitializeCommand<T> : IShowPopupInitializeCommandWithData<T> where T : SimpleFloatingPopup
    {
        #region Data

        private string _path;
        private MachinesUIFactory _machineUiFactory;

        private Dictionary<string, object> _popupData;
        private ShowPopupEventData _popupEventData;

        #endregion
        #region ICommandResult implementation

        public T Result { get; set; }

        #endregion
        #region IShowPopupInitializeCommandWithData implementation

        public void SetData(string path,
            IShowPopupEventInfo showPopupEventInfo,
            MachinesUIFactory machineUiFactory,
            Func<ISharing, Task<ShareResult>> shareAction,
            MachinePopupSharingSettings machinePopupSharingSettings)
        {
            _path = path;
            _machineUiFactory = machineUiFactory;
            _popupEventData = (ShowPopupEventData)showPopupEventInfo;
            _popupData = _popupEventData.PopupData;
        }

        public void Execute()
        {
            Result = _machineUiFactory.CreateAndInitialize<T>(_path);

            InitializePopupContent();

            Result.StartAnimation(_popupEventData);
        }

        #endregion

        /// <summary>
        /// Requires the keys "character_icon" and "txt_freeSpins" in the popup data; a missing key
        /// throws. The character node receives "icon_" followed by that key's value.
        /// </summary>
        private void InitializePopupContent()
        {
            ControlNode characterIconNode = ((UIControlV3)Result).Scene.FindById<ControlNode>("character_icon");
            string eventName = string.Format("{0}{1}", "icon_", _popupData["character_icon"]);
            characterIconNode.StateMachine.SendEvent(new ParamEvent<string>(eventName));

            ((AbstractTextRendererNode)((UIControlV3)Result).Scene.FindById<BitmapTextNode>("txt_freeSpins")).TextRenderer.Text =
                _popupData["txt_freeSpins"].ToString();

            // Gold icon keys are optional. Each present "icon_gold_{i}" sends "icon" plus its
            // value to the node with the same id, and winIndex keeps the highest present i.
            var winIndex = 0;
            var iconGoldContainPattern = "icon_gold_";
            for (int i = 0; i < 3; i++)
            {
                if (_popupData.ContainsKey(string.Format("{0}{1}", iconGoldContainPattern, i)))
                {
                    object curValue = _popupData[string.Format("{0}{1}", iconGoldContainPattern, i)];
                    ((UIControlV3)Result).Scene.FindById<ControlNode>(
                        string.Format("{0}{1}", iconGoldContainPattern, i)).StateMachine
                        .SendEvent(new ParamEvent<string>(string.Format("{0}{1}", "icon", curValue)));
                    winIndex = i;
                }
            }
            // Sends "win" plus the highest present index plus one: keys 0 and 1 give "win2", only
            // key 2 gives "win3", and no key gives "win1".
            winIndex++;
            ((AbstractNode)Result).BfSearch<ControlNode>("icon_gold").StateMachine.SendEvent(new ParamEvent<string>(string.Format("win{0}", winIndex)));
        }
    }
}
