/*
 * Text and expression services: most methods take text and a data message and return a string, a
 * condition, a list or a value, while ProcessIf takes text alone.
 */
namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineMath
    {
        string ModifyName(string text, IDataMessage msg);
        bool GetCondition(string text, IDataMessage msg);

        string GetCalcTextMath(string text, IDataMessage msg);
        string StrToFormat(string text, string format);

        bool ProcessIf(string isDisabled);
        object[] ParseList(string listKey, IDataMessage contextMessage);
        object GetValue(string text, IDataMessage msg);
    }
}
