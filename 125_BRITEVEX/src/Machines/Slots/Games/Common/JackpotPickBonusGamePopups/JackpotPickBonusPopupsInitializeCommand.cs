/*
 * Builds a jackpot pick bonus popup from show-popup event data. SetData must run first: it stores
 * the UI factory, the sharing settings and the event's PopupData dictionary. Execute then chooses
 * the popup path from the "type" entry, creates the popup and fills txt_totalWin from "text_0".
 * Finally it applies the sharing settings and starts the popup's animation, and the created popup
 * is exposed as Result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Factories;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups
{
    public class JackpotPickBonusPopupsInitializeCommand<T> : IShowPopupInitializeCommandWithData<T>
        where T : SimpleFloatingPopup
    {
        private Dictionary<string, object> _popupData;
        private MachinesUIFactory _machineUiFactory;
        private MachinePopupSharingSettings _machinePopupSharingSettings;

        public T Result { get; private set; }

        /// <summary>
        /// The cast requires showPopupEventInfo to be a ShowPopupEventData; any other type throws
        /// InvalidCastException.
        /// </summary>
        public void SetData(string path, IShowPopupEventInfo showPopupEventInfo, MachinesUIFactory machineUiFactory, Func<ISharing, Task<ShareResult>> shareAction, MachinePopupSharingSettings machinePopupSharingSettings)
        {
            _machineUiFactory = machineUiFactory;
            _machinePopupSharingSettings = machinePopupSharingSettings;
            _popupData = ((ShowPopupEventData)showPopupEventInfo).PopupData;
        }

        /// <summary>
        /// Fails with a NullReferenceException if SetData was not called first. A missing "type"
        /// entry throws InvalidOperationException, and a missing "text_0" entry throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        public void Execute()
        {
            if (!_popupData.ContainsKey("type"))
            {
                throw new InvalidOperationException("_popupData don't have type property");
            }
            var type = _popupData["type"].ToString();


            // The popup's path is looked up by the type string in
            // JackpotPickBonusPopupsConstants.TypeToPathMapping.
            Result = _machineUiFactory.CreateAndInitialize<T>(JackpotPickBonusPopupsConstants.TypeToPathMapping[type]);
            ((ITextRenderer)Result.BfSearch<TextRendererNode>("txt_totalWin").TextLineRenderer).Text = _popupData["text_0"].ToString();

            // Sharing settings are applied before the animation starts.
            Result.SetSharingSettings(_machinePopupSharingSettings);
            Result.StartAnimation();
        }
    }
}
