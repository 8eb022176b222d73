/*
 * Carries panel placement and context values through the event bus. Serialize writes every field
 * under its own name, and Deserialize reads the same keys back.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.Contracts
{
    public class SagaJackpotPanelData : IFastSerializable, IFastDeserializable
    {
        public string ViewContextId;
        public string PanelContainerId;
        public bool IsMinimizable;
        public int Source;
        public int MachineId;

        /// <summary>
        /// All five keys must be present. Source and MachineId must be boxed ints, since an
        /// unboxing cast needs the exact type; a boxed long would throw.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            ViewContextId = (string)data[nameof(ViewContextId)];
            PanelContainerId = (string)data[nameof(PanelContainerId)];
            IsMinimizable = (bool)data[nameof(IsMinimizable)];
            Source = (int) data[nameof(Source)];
            MachineId = (int) data[nameof(MachineId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(ViewContextId), ViewContextId},
                {nameof(PanelContainerId), PanelContainerId},
                {nameof(IsMinimizable), IsMinimizable},
                {nameof(Source), Source},
                {nameof(MachineId), MachineId}
            };
        }
    }
}
