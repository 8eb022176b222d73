// Written from the program's callers: BRITEVEX.GameNRE.Model.IProvider, the converter of one game server response type (TIn) to
// the client's model of it (TOut), as the machines' response providers implement it.

namespace BRITEVEX.GameNRE.Model
{
    public interface IProvider<TIn, TOut>
    {
        TOut ConvertObject(TIn data);
    }
}
