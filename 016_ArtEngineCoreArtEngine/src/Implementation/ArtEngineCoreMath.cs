/*
 * Implements IArtEngineMath by passing each call to a static SlotEngineExt method, adding no state
 * or logic of its own.
 */
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
  public class ArtEngineCoreMath : IArtEngineMath
  {
    public string ModifyName(string text, IDataMessage msg)
    {
      return SlotEngineExt.ModifyName(text, msg);
    }

    public bool GetCondition(string text, IDataMessage msg)
    {
      return SlotEngineExt.GetCondition(text, msg);
    }

    public string GetCalcTextMath(string text, IDataMessage msg)
    {
      return SlotEngineExt.GetCalcTextMath(text, msg);
    }

    /// <summary>
    /// Formatting is done entirely by SlotEngineExt.StrToFormat, and any exception it throws
    /// reaches the caller, since nothing here catches it.
    /// </summary>
    public string StrToFormat(string text, string format)
    {
      return SlotEngineExt.StrToFormat(text, format);
    }

    public bool ProcessIf(string isDisabled)
    {
      return SlotEngineExt.ProcessIf(isDisabled);
    }

    public object[] ParseList(string listKey, IDataMessage contextMessage)
    {
      return SlotEngineExt.ParseList(listKey, contextMessage);
    }

    public object GetValue(string text, IDataMessage msg)
    {
      return SlotEngineExt.ModifyName(text, msg);
    }
  }
}
