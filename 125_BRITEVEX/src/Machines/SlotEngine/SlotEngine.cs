/*
 * Holds a machine's config loader, identifier, protocol versions and slot parameters. Each Execute
 * loads the configuration and wraps it in a new SlotData. Because every call reloads through the
 * loader, two calls produce separate config and data objects.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using ArtEngine.Core.ArtEngine.Contract;
using SF.Common.Utils;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Definition;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Controllers;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.Modifiers;
using BRITEVEX.Machines.Slots.Games.Common.PayTable;
using BRITEVEX.Machines.Slots.Games.Common.WinLine;
using BRITEVEX.Machines.Slots.Games.Module.CoinsProgressive.Common;
using BRITEVEX.Machines.Slots.Games.Module.CoinsProgressive.Model;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.BetLines.Configs.Definitions;
using BRITEVEX.Machines.Slots.Games.Module.ExtraJackpot.Definition;

namespace BRITEVEX.Machines.SlotEngine
{
    public class SlotEngine
    {
        public string MachineId;
        public Dictionary<string, int> _protocolVersions;

        readonly ConfigLoader _streamJson;
        readonly SlotParams _slotParams;

        public SlotEngine(ConfigLoader streamJson, string machineId, Dictionary<string,int> protocolVersions, SlotParams slotParams = null)
        {
            MachineId = machineId;
            _protocolVersions = protocolVersions;
            _streamJson = streamJson;
            // Without slotParams a fixed default set is used: multi-engine on, jackpots not
            // disabled, and no long, bonus or double icons.
            _slotParams = slotParams ?? new SlotParams(-1, -1, new []{2}, new []{1}, longIcons : null,symbols : null, isWide : false,bonusIcons : null,doubleIcons: null,dubleIdOffset : 0, wildSize: 1, minIconsForRowPopup: -1, isMultiEngine: true, disableJackpot: false);
        }

        public SlotData Execute(
            ComponentFactory controllerContext,
            SlotContext contextInitializer,
            Dictionary<string, Type> customBuilders = null,
            Dictionary<string, Tuple<int, Type, Type, Type[]>> customMatrix = null)
        {
            // customBuilders has the shape of the DataBuilderRegistry tables, and customMatrix has
            // that of the ArtEngineMachineFactory matrices. Both are passed on unchanged, null
            // included.
            var componentsConfig = new SlotComponentsConfig(_streamJson.Load(),customBuilders,customMatrix, controllerContext, contextInitializer);
            var slotData = new SlotData(componentsConfig, _slotParams, _protocolVersions);
            return slotData;
        }
    }
}
