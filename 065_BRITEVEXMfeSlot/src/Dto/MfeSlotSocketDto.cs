/*
 * Payload for one MFE slot event: feature and machine ids, status, guid and feature type; the flow
 * fetches its machine by MachineId.
 */
using System;
using Core.Utils;
using Core.Utils.Json;
using Messaging;
using Monosyne.Ext;
using Newtonsoft.Json;
using BRITEVEX.MfeSlot.API;

namespace BRITEVEX.MfeSlot.Dto
{
    public class MfeSlotSocketDto
    {
        public int FeatureId { get; set; }

        public int MachineId { get; set; }

        public string SlotStatus { get; set; }

        public string Guid { get; set; }

        public string FeatureType { get; set; }


    }
}
