/*
 * One received trophy, given by group, index and type, with an optional bundle id.
 */
namespace BRITEVEX.Trophies.Services.Dto {

    public class TrophiesReceivedDto {
        public string group; //"ACE1",
        public int trophyIndex; //5,
        public string trophyType; //"figure",
        public long? bundleId;
    }
}
