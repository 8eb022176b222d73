/*
 * Mission step that adds a machine id and four feature flags to the base step data. It always
 * passes an empty reward array to the base, so its reward class set stays None. The private
 * constructor builds EmptyModel, whose fields keep their defaults and which lookups return when no
 * machine step matches.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class MachineStepModel : StepModel {
        public readonly int MachineId;
        public readonly bool IsAceSlotoCard;
        public readonly bool IsGameMania;
        public readonly bool IsDoubleXp;
        public readonly bool IsCashBlast;

        public MachineStepModel(long id, int position, string name, 
            AdventuresStepType type, int machineId, AdventuresStepState state, 
            bool isAce, bool isGameMania, bool isDoubleXp, bool isCashBlast)
            : base(id, position, name, type, state, Core.Utils.Array<RewardModel>.Empty) {
            MachineId = machineId;
            IsAceSlotoCard = isAce;
            IsGameMania = isGameMania;
            IsDoubleXp = isDoubleXp;
            IsCashBlast = isCashBlast;
        }

        private MachineStepModel() { }
        public static readonly MachineStepModel EmptyModel = new MachineStepModel();
    }
}
