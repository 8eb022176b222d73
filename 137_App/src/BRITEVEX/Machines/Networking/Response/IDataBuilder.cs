// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Response.IDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Response
{
    public partial interface IDataBuilder
    {
        void MinigameClickResponse(dynamic result);
        void Save(string arg0, dynamic response);
        void UpdateBonusResponse(global::BRITEVEX.GameNRE.Model.CommonResponse response);
    }
}
