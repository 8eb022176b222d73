// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotModel
    {
        public JackpotModel() { }
        public JackpotModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
        public virtual void Update(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponseEx) { }
    }
}
