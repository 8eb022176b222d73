/*
 * Holds the state of one animation run: its feature, animation and trigger identifiers, the
 * message it reads, the executors it runs, and a callback and a state string per executor.
 * Contexts form a tree, with children in AnimationContextList and a back link in Parent.
 * DeepestAnimationContext walks down through the children, while AnimationTraces walks up through
 * Parent. Report and ReportMessage render the fields as indented text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using Monosyne.Ext;

namespace ArtEngine.Core.ArtEngine.Implementation
{
  public class AnimationContext
  {
    public readonly string RanAnimationHash;
    public readonly IDataMessage Message;
    public readonly List<IFeatureExecutor> Executing;
    public readonly List<AnimationContext> AnimationContextList;
    public readonly string FeatureId;
    public readonly string AnimId;
    public readonly string Trigger;
    public readonly CancellationContextDto CancellationContext;
    public bool IsSkip;
    /// <summary>
    /// Keyed by executor. GetExecCollection treats a context whose map is empty as contributing no
    /// traces, even when Executing has entries.
    /// </summary>
    public Dictionary<IFeatureExecutor, Action<AnimationContext, IFeatureExecutor>> EndedCollection;
    public Dictionary<IFeatureExecutor, string> ExecutedStates;

    /// <summary>
    /// Starts as a no-op delegate, so it can be invoked without a null check.
    /// </summary>
    public Action<AnimationContext, IFeatureExecutor> Ended = (a, b) => { };
    public AnimationContext Parent;
    public ArtEngineVersion ArtEngineVersion;

    public AnimationContext(string featureId,
        string animId,
        string trigger,
        string ranAnimationHash,
        CancellationContextDto cancellationContext,
        IDataMessage message,
        List<IFeatureExecutor> executing,
        ArtEngineVersion version)
    {
      Message = message;
      Executing = executing;
      RanAnimationHash = ranAnimationHash;
      FeatureId = featureId;
      AnimId = animId;
      Trigger = trigger;
      CancellationContext = cancellationContext;
      ArtEngineVersion = version;
      IsSkip = false;
      AnimationContextList = new List<AnimationContext>();
      EndedCollection = new Dictionary<IFeatureExecutor, Action<AnimationContext, IFeatureExecutor>>();
      ExecutedStates = new Dictionary<IFeatureExecutor, string>();
    }

    /// <summary>
    /// Builds a new array on each read by walking from this context up through each Parent.
    /// </summary>
    public ArtEngineExecutorTraceModel[] AnimationTraces => GetAnimationTraces(this).ToArray();

    public string ReportMessage()
    {
      var m = "Message:" + Message.Report() + "\n";
      return m;
    }

    public string Report(string space)
    {
      // Child contexts are written only when showParrs is true. With it false, the report covers
      // this context alone.
      var showParrs = false;

      var report = space + "Trigger:" + Trigger + "\n";
      report += space + "FeatureId:" + FeatureId + "\n";
      report += space + "AnimId:" + AnimId + "\n";
      report += space + "RanAnimationHash:" + RanAnimationHash + "\n";
      report += space + "IsSkip:" + IsSkip.ToString() + "\n";

      report += space + "Executing:[\n";
      foreach (var executor in Executing)
      {
        report += space + executor.ToString() + "\n";
      }
      report += space + "]\n";

      report += space + "EndedCollection:[\n";
      foreach (var e in EndedCollection)
      {
        report += space + e.Key.ToString() + "\n";
      }
      report += space + "]\n";

      if (showParrs)
      {
        report += space + "AnimationContextList:[\n";
        foreach (var pAnimationContext in AnimationContextList)
        {
          // Each nested level indents by four more spaces.
          report += space + pAnimationContext.Report(space + "    ") + "\n";
        }
        report += space + "]\n";
      }
      return report;
    }

    /// <summary>
    /// Returns an empty list when this context has no children. Otherwise it returns the recursive
    /// walk below, whose result ends with this context itself.
    /// </summary>
    public List<AnimationContext> DeepestAnimationContext()
    {
      if (AnimationContextList.Count == 0)
      {
        return new List<AnimationContext>();
      }
      return DeepestAnimationContextFromContext(this);
    }

    /// <summary>
    /// Collects contexts in post-order: each child's subtree first, in list order, then the context
    /// itself. For a root with children A (no children) and B (one child C), the result is A, C, B,
    /// root. A context without children yields just itself.
    /// </summary>
    private static List<AnimationContext> DeepestAnimationContextFromContext(AnimationContext animationContext)
    {
      var list = animationContext.AnimationContextList;
      if (list.Count == 0)
      {
        return new List<AnimationContext> { animationContext };
      }

      var retValue = new List<AnimationContext>();
      foreach (var pAnimationContext in list)
      {
        var r = DeepestAnimationContextFromContext(pAnimationContext);
        if (r != null)
        {
          retValue.AddRange(r);
        }
      }

      retValue.Add(animationContext);
      return retValue;
    }

    /// <summary>
    /// Orders traces from this context upward: this context's entries come first, then its
    /// parent's, and so on until Parent is null.
    /// </summary>
    private static ArtEngineExecutorTraceModel[] GetAnimationTraces(AnimationContext context)
    {
      List<ArtEngineExecutorTraceModel> traces = new List<ArtEngineExecutorTraceModel>();
      if (context == null)
      {
        return traces.ToArray();
      }
      traces.AddRange(GetExecCollection(context));
      traces.AddRange(GetAnimationTraces(context.Parent));
      return traces.ToArray();
    }

    /// <summary>
    /// Yields one trace per executor in Executing, in reverse order. For Executing [a, b] the
    /// result is [trace(b), trace(a)].
    /// </summary>
    private static IEnumerable<ArtEngineExecutorTraceModel> GetExecCollection(AnimationContext context)
    {
      if (context.EndedCollection.IsNullOrEmpty())
      {
        return Array.Empty<ArtEngineExecutorTraceModel>();
      }
      return context.Executing
          .Select(exec => new ArtEngineExecutorTraceModel(context, exec))
          .Reverse().ToArray();
    }
  }
}
