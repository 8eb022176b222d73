/*
 * Turns the machine states from a join response or an indication message into MachineIndication
 * objects. Both public overloads pass the room's machine-cell count and the states to one private
 * Build. That method keeps only states whose id is a valid machine index and converts each
 * indication name through the injected converter.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Api.Dtos.Response.MachineStates;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.MachineStates
{
    public class SocialLiftMachineStateModelBuilder
    {
        private readonly IMachineStateDtoEnumConverter _machineStateDtoEnumConverter;

        public SocialLiftMachineStateModelBuilder(IMachineStateDtoEnumConverter machineStateDtoEnumConverter)
        {
            _machineStateDtoEnumConverter = machineStateDtoEnumConverter;
        }
        
        public MachineIndication[] Build(RoomModel roomModel, SocialLiftUserJoinDto dto)
        {
            return Build(roomModel.MachineCells.Length, dto.machineStates);
        }
        
        public MachineIndication[] Build(RoomModel roomModel, MachineIndicationDto dto)
        {
            return Build(roomModel.MachineCells.Length, dto.machineStates);
        }

        private MachineIndication[] Build(int machineCount, MachineStateDto[] states)
        {
            List<MachineIndication> indications = new List<MachineIndication>();
            // Null or empty states give an empty array, never null.
            if (!states.IsNullOrEmpty())
            {
                foreach (MachineStateDto machineStateDto in states)
                {
                    // Ids must lie between 0 and machineCount - 1. For example, with 3 machine
                    // cells, ids 0, 1 and 2 are kept, while 3 or -1 are dropped without a log
                    // message.
                    if (machineStateDto.id >= 0 && machineStateDto.id < machineCount)
                    {
                        // An unrecognised indication name still produces an entry, carrying
                        // whatever the converter answers, which is None for the shown converter.
                        var machineIndication =
                            new MachineIndication(machineStateDto.id,
                                _machineStateDtoEnumConverter.ConvertToEnum(machineStateDto.indicationType));
                        indications.Add(machineIndication);
                    }
                }
            }

            return indications.ToArray();
        }
    }
}
