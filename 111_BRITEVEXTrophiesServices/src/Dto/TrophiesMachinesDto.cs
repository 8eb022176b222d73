/*
 * Machine ids returned by GetMachines, e.g. [14, 16].
 */
namespace BRITEVEX.Trophies.Services.Dto {
    public class TrophiesMachinesDto {
        public int[] machineIds; //[14, 16, 17, 18]
    }
}
