// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreStartGameConfig is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreStartGameConfig
    {
        public virtual int featureId { get; set; }
        public virtual string featureType { get; set; }
        public virtual int id { get; set; }
        public virtual dynamic subConfigs { get; set; }
        public virtual dynamic values { get; set; }
    }
}
