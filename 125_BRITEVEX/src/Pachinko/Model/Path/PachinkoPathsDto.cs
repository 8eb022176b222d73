/*
 * A set of ball paths held as one array; PathsCache stores these.
 */
namespace BRITEVEX.Pachinko.Model.Path
{
    public class PachinkoPathsDto
    {
        public PachinkoPathDto[] paths;
    }
}
