/*
 * Maps an indication name to MachineIndicationType by case-insensitive enum parsing. When parsing
 * fails, for an unknown or null name, it logs an error and answers None instead of throwing.
 */
using System;
using BRITEVEX.SocialLift.Room.Model;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.MachineStates
{
    public class MachineStateDtoEnumConverter : IMachineStateDtoEnumConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MachineStateDtoEnumConverter");
        public MachineIndicationType ConvertToEnum(string indicationName)
        {
            MachineIndicationType result;
            bool succeeded = Enum.TryParse(indicationName, true, out result);
            if (!succeeded)
            {
                Log.Error("Social lift: Not possible to cast " + indicationName + " to a type MachineIndication");
            }
            return succeeded ? result : MachineIndicationType.None;
        }
    }
}
