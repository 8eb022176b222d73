using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.BoosterBonusEpisodes2.Contracts
{
    /// <summary>
    /// Данные о призе бустера
    /// </summary>
    public class BoosterRewardDto : IFastDeserializable, IFastSerializable
    {
        /// <summary>
        /// Суммарная ставка
        /// </summary>
        public double TotalBet;

        /// <summary>
        /// ID машины
        /// </summary>
        public int MachineId;

        /// <summary>
        /// Количество спинов для каждой из ставок
        /// </summary>
        public double SpinLimit;

        /// <summary>
        /// Бонус-Id
        /// </summary>
        public int BoosterId;

        /// <summary>
        /// Значение бустера
        /// </summary>
        public int BoosterValue;

        /// <summary>
        /// Every key must be present with the exact boxed type. A missing key or a different
        /// numeric type makes the lookup or unboxing cast throw.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            TotalBet = (double)data[nameof(TotalBet)];
            MachineId = (int)data[nameof(MachineId)];
            SpinLimit = (double)data[nameof(SpinLimit)];
            BoosterId = (int)data[nameof(BoosterId)];
            BoosterValue = (int)data[nameof(BoosterValue)];
        }

        /// <summary>
        /// Keys are the field names, matching Deserialize. Renaming a field changes the wire
        /// format.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { nameof(TotalBet), TotalBet },
                { nameof(MachineId), MachineId },
                { nameof(SpinLimit), SpinLimit },
                { nameof(BoosterId), BoosterId },
                { nameof(BoosterValue), BoosterValue }
            };
        }
    }
}
