/*
 * Evaluates template strings against a data message with an ArtEngineInterpretator. ModifyNameExt
 * expands top-level brace blocks, then $T[...] ternaries, then $S[StringEquals(...)] checks, and
 * hands the result to the interpreter. GetCondition, GetCalcTextMath, ParseList and GetValue all
 * start with that pipeline. Brace blocks and ternary conditions call back into ModifyNameExt and
 * GetCondition, so nested forms are resolved by recursion. Failures go to the crash sender;
 * ModifyNameExt then throws an ArgumentException, while GetCondition and StrToFormat return a
 * fallback value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Parser;
using JsonParser.Implementation;
using Linq.Extras;
using XLog;

namespace ArtEngine.Core.ArtEngine.Implementation
{
  public class ArtEngineCoreMath2 : IArtEngineMath
  {
    private readonly IArtEngineCrashSender _artEngineCrashSender;
    /// <summary>
    /// One interpreter instance serves every call made on this object.
    /// </summary>
    private readonly ArtEngineInterpretator _inter;
    public static readonly Logger Log = LogManager.Default.GetLogger("ParserDebugger");

    public ArtEngineCoreMath2(IArtEngineCrashSender artEngineCrashSender)
    {
      _inter = new ArtEngineInterpretator();
      _artEngineCrashSender = artEngineCrashSender;
    }

    public string ModifyName(string text, IDataMessage msg)
    {
      return ModifyNameExt(text, msg);
    }

    public bool GetCondition(string text, IDataMessage msg)
    {
      return GetConditionExt(text, msg);
    }

    public string GetCalcTextMath(string text, IDataMessage msg)
    {
      var modifiedText = ModifyName(text, msg);
      return _inter.EvalMessageString(modifiedText, null);
    }

    public string StrToFormat(string text, string format)
    {
      var formatedStr = text;
      try
      {
        // SlotEngineExt is skipped only when format is null or empty and text has no $F marker. In
        // that case text comes back unchanged.
        formatedStr = format.IsNullOrEmpty() && text.IndexOf("$F", StringComparison.Ordinal) == -1
            ? text
            : SlotEngineExt.StrToFormat(text, format);
      }
      catch (Exception e)
      {
        string err = "Incorrect string for format - " + text;
        Log.Debug(err, e);
        _artEngineCrashSender.SendCrashLog(err, e);
        // On failure formatedStr still holds the original text, because the assignment above never
        // completed.
        return formatedStr;
      }

      return formatedStr;
    }

    public bool ProcessIf(string isDisabled)
    {
      // The string result is evaluated again as a value, which must be a bool or the cast throws.
      var result = _inter.EvalMessageString(isDisabled, null);
      return (bool)_inter.EvalValue(result);
    }

    public object[] ParseList(string list, IDataMessage message)
    {
      var formated = ModifyName(list, message);
      // Only the first bracketed span is used, and it ends at the first ']'.
      var match = Regex.Match(formated, @"\[(.*?)\]");
      if (match.Length == 0)
      {
        // With no brackets, the expanded text is used as a message key whose value is enumerated.
        return message.GetMessage<IEnumerable>(formated).Cast<object>().ToArray();
      }

      var retValue = new List<object>();
      foreach (var item in match.Groups[1].Value.Split(','))
      {
        // An item a:b becomes the inclusive integers from a to b, so [1:3,x] yields 1, 2, 3 and
        // the string x. Items are not trimmed. A non-integer bound throws in int.Parse, and b
        // below a - 1 gives Enumerable.Range a negative count, which throws.
        if (item.Contains(':'))
        {
          var tmp = item.Split(':');
          var fisrt = int.Parse(tmp[0]);
          var last = int.Parse(tmp[1]);
          retValue.AddRange(Enumerable.Range(fisrt, (last - fisrt) + 1).Cast<object>());
        }
        else
        {
          retValue.Add(item);
        }
      }
      return retValue.ToArray();
    }

    public object GetValue(string text, IDataMessage msg)
    {
      var modifiedText = ModifyName(text, msg);
      return _inter.EvalMessageExpr(modifiedText, msg);
    }

    private string ModifyNameExt(string text, IDataMessage msg)
    {
      string result;
      try
      {
        // Brace blocks are expanded before the ternary and StringEquals patterns are matched, so
        // those patterns see the values already substituted.
        var deep = DeepModifyName(text, msg);
        deep = GetTernaryVal(deep, msg);
        deep = GetStringEquals(deep, msg);
        result = _inter.EvalMessageString(deep, msg);
      }
      catch (Exception e)
      {
        _artEngineCrashSender.SendCrashLog($"text: ${text} - msg: ${msg} ", e);
        // The caller gets the original exception only as text inside the ArgumentException
        // message.
        throw new ArgumentException($"text: ${text} - msg: ${msg} - ${e}");
      }
      return result;
    }

    private bool GetConditionExt(string text, IDataMessage msg)
    {
      // A null or empty condition counts as true.
      if (string.IsNullOrEmpty(text))
      {
        return true;
      }
      object val = false;
      try
      {
        var modifiedText = ModifyNameExt(text, msg);
        val = _inter.EvalValue(modifiedText);
      }
      catch (Exception e)
      {
        // After a failure val is still false, so the condition reads as false.
        _artEngineCrashSender.SendCrashLog("Incorrect condition " + text, e);
      }
      // The cast is outside the try, so a non-bool result from the interpreter throws here.
      return (bool)val;
    }
    private string GetTernaryVal(string text, IDataMessage msg)
    {
      // A bracketed block in a branch, such as $M[...], is taken whole. Each block needs
      // exactly one '?' and one ':' or indexing fails.
      var m = Regex.Matches(text, @"\$T\[((?:\[.*?\]|.)*?)\]");
      if (m.Count == 0)
      {
        return text;
      }
      var retValue = text;
      foreach (Match match in m)
      {
        // For $T[x==1?a:b] the condition is x==1 and the branches are a and b.
        var temp = match.Groups[1].Value.Split('?');
        var condition = temp[0];
        var var = temp[1].Split(':');
        var val1 = _inter.EvalMessageString(var[0], msg);
        var val2 = _inter.EvalMessageString(var[1], msg);
        // Both branches are evaluated before the test. The condition is wrapped in $C[...] and run
        // through GetCondition, which runs the whole pipeline again.
        var res = GetCondition("$C[" + condition + "]", msg) ? val1 : val2;
        // Replace swaps every occurrence of the same block text at once.
        retValue = retValue.Replace(match.Groups[0].Value, res);
      }
      return retValue;
    }

    /// <summary>
    /// Splits input at top-level braces. Text outside braces is kept as is. Each top-level block is
    /// expanded by ModifyNameExt, evaluated as an expression in braces, and replaced by the value's
    /// text. For x{y}z the builders become x, the value of y, and z, then they are joined.
    /// </summary>
    private string DeepModifyName(string input, IDataMessage message)
    {
      if (string.IsNullOrEmpty(input))
      {
        return input;
      }

      var scopeList = new List<StringBuilder> { new StringBuilder() };
      var scopeLevel = 0;
      var scopeListLevel = 0;
      foreach (var c in input)
      {
        if (c == '{')
        {
          scopeLevel++;
          if (scopeLevel == 1)
          {
            scopeList.Add(new StringBuilder());
            scopeListLevel++;
            continue;
          }
        }
        else if (c == '}')
        {
          scopeLevel--;
          if (scopeLevel == 0)
          {
            var modifyName = ModifyNameExt(scopeList[scopeListLevel].ToString(), message);
            var val = _inter.EvalMessageExpr("{" + modifyName + "}", message);
            // A null value becomes the text null.
            var valStr = val?.ToString() ?? "null";

            if (val is JsonToken json)
            {
              val = json.ToObject<object>();
            }

            switch (val)
            {
              // Doubles print with at most one decimal place in the invariant culture, so 3.0
              // gives 3 and 2.5 gives 2.5.
              case double dval:
                valStr = dval.ToString("#0.#", CultureInfo.InvariantCulture);

                break;
              case float fval:
                valStr = fval.ToString(string.Empty, CultureInfo.InvariantCulture);
                break;
            }

            scopeList[scopeListLevel] = new StringBuilder(valStr);
            // A fresh builder starts here so that text after the block is not appended to the
            // value.
            scopeList.Add(new StringBuilder());
            scopeListLevel++;
            continue;
          }
          else if (scopeLevel < 0)
          {
            // A '}' with no open block throws. An unclosed '{' leaves its text in place, without
            // the brace. Inner braces are copied as plain characters and handled by the recursive
            // ModifyNameExt call.
            throw new InvalidOperationException("Invalid count of scopes in " + input);
          }
        }

        scopeList[scopeListLevel].Append(c);
      }

      if (scopeList.Count != 1)
      {
        return string.Join(string.Empty, scopeList.Select(x => x.ToString()));
      }
      return scopeList[0].ToString();
    }

    private string GetStringEquals(string text, IDataMessage scope)
    {
      // Each $S[StringEquals(a,b)] becomes True or False from an ordinal, case-sensitive
      // comparison of the two evaluated arguments. An argument that evaluates to null, in any
      // letter case, is read as False first, so two null arguments give True.
      var m = Regex.Matches(text, @"\$S\[StringEquals\((.*?),(.*?)\)\]", RegexOptions.IgnoreCase);
      if (m.Count == 0)
      {
        return text;
      }
      var retValue = string.Empty;
      var currentStringEqualsIndex = 0;
      foreach (Match match in m)
      {
        var temp1 = _inter.EvalMessageString(match.Groups[1].Value.Trim(), scope);
        var temp2 = _inter.EvalMessageString(match.Groups[2].Value.Trim(), scope);
        if (temp1.ToLower().Equals("null"))
        {
          temp1 = false.ToString();
        }
        if (temp2.ToLower().Equals("null"))
        {
          temp2 = false.ToString();
        }
        currentStringEqualsIndex++;
        // The first match seeds retValue from text, and later matches edit retValue.
        if (currentStringEqualsIndex == 1)
        {
          retValue = text.Replace(match.Groups[0].Value, temp1.Equals(temp2).ToString());
        }
        retValue = retValue.Replace(match.Groups[0].Value, temp1.Equals(temp2).ToString());
      }
      return retValue;
    }
  }
}
