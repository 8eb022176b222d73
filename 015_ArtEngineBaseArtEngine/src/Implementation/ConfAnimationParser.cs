/*
 * Turns a parsed animation configuration into trees of executors. Each top-level entry becomes a
 * parallel container over its actionList, keyed by animId. Parser walks nested JSON recursively,
 * looks up each object's "type" in a name-to-factory map, and calls Init on every executor it
 * creates using the animation manager held at that moment. The map starts with log, series,
 * parallel and loop factories and can be replaced or extended through SetConfExec and AddConfExec.
 * Init should therefore run before CreatExecutes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using JsonParser.Contract;

namespace ArtEngine.Base.ArtEngine.Implementation
{
    public class ConfAnimationParser : IConfAnimationParser
    {
        /// <summary>
        /// This stays null until Init is called, and Parser hands it to every executor it builds.
        /// </summary>
        private IAnimationManager _animationManager;

        private readonly Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> _execMapFunc;
        private readonly IArtEngineMath _math;
        private readonly IArtEngineCrashSender _artEngineCrashSender;

        public ConfAnimationParser(IArtEngineMath math, IArtEngineCrashSender artEngineCrashSender)
        {
            _math = math;
            _artEngineCrashSender = artEngineCrashSender;
            // The built-in factories capture this one context, while CreatExecutes builds a
            // separate context for its top-level containers.
            var initContext = new ExecInitContext(_math, _artEngineCrashSender);

            _execMapFunc = new Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>
            {
                {
                    "log",
                    (item, list) => new LogExec(item.GetJObject()["cond"].Str(), item.GetJObject()["action"].Str(),
                        item.GetJObject()["value"].Str(), initContext)
                },
                {"series", (item, list) => CreateSeries(item, list, initContext)},
                {"parallel", (item, list) => CreateParallel(item, list, initContext)},
                {"loop", (item, list) => CreateLoop(item, list, initContext)}
            };
        }

        public void SetConfExec(Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> data)
        {
            // Clearing removes the four built-in factories too, so only the supplied types remain
            // parseable.
            _execMapFunc.Clear();
            AddConfExec(data);
        }

        public void AddConfExec(Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> data)
        {
            // Dictionary.Add throws ArgumentException for a key already present, so supplying an
            // existing type such as "log" fails instead of overriding it.
            foreach (var key in data.Keys)
                _execMapFunc.Add(key, data[key]);
        }

        public void Init(IAnimationManager animationManager)
        {
            _animationManager = animationManager;
        }

        /// <summary>
        /// Collects the animId of each entry whose "queue" is "series", in input order. Entries
        /// without a queue key are skipped.
        /// </summary>
        public string[] CreateSeriesExecutesList(object json)
        {
            var list = new List<string>();
            foreach (Dictionary<string, object> item in (IEnumerable) json)
            {
                if (item.ContainsKey("queue") && item["queue"].Str().Equals("series"))
                {
                    list.Add(item["animId"].Str());
                }
            }

            return list.ToArray();
        }

        public Dictionary<string, IFeatureExecutor> CreatExecutes(object json)
        {
            var initContext = new ExecInitContext(_math, _artEngineCrashSender);

            var map = new Dictionary<string, IFeatureExecutor>();
            foreach (Dictionary<string, object> item in (IEnumerable) json)
            {
                var list = new List<IFeatureExecutor>();
                var actionList = item.ContainsKey("actionList") ? item["actionList"] : default;
                Parser(actionList, list);
                // A duplicate animId makes Dictionary.Add throw ArgumentException, and a missing
                // cond or tag is passed as null.
                map.Add(item["animId"].Str(),
                    new ContainerParallelExec(list,
                        item.ContainsKey("cond") ? item["cond"].Str() : default,
                        item.ContainsKey("tag") ? item["tag"].Str() : default,
                        initContext));
            }

            return map;
        }

        private IFeatureExecutor CreateSeries(object item, List<IFeatureExecutor> list, ExecInitContext initContext)
        {
            var anim = new List<IFeatureExecutor>();
            var animElse = new List<IFeatureExecutor>();
            // anim and animElse are parsed into separate lists, so the series container holds two
            // alternative child sequences alongside its condition, tag and debug flag.
            Parser(item.GetJObject()["anim"], anim);
            Parser(item.GetJObject()["animElse"], animElse);
            return new ContainerSeriesExec(anim, animElse, item.GetJObject()["cond"].Str(""),
                item.GetJObject()["tag"].Str(""), initContext, item.GetJObject()["debug"].Bool());
        }

        private IFeatureExecutor CreateParallel(object item, List<IFeatureExecutor> list, ExecInitContext initContext)
        {
            var anim = new List<IFeatureExecutor>();
            Parser(item.GetJObject()["anim"], anim);
            return new ContainerParallelExec(anim, item.GetJObject()["cond"].Str(""), item.GetJObject()["tag"].Str(""),
                initContext);
        }

        private IFeatureExecutor CreateLoop(object item, List<IFeatureExecutor> list, ExecInitContext initContext)
        {
            IFeatureExecutor funcAnim = null;

            // A loop body is built only when anim is an IJsonToken, and it is wrapped in a
            // parallel container with empty condition and tag. Otherwise LoopExec receives a null
            // body.
            if (item.GetJObject()["anim"] is IJsonToken jsonToken)
            {
                var anim = new List<IFeatureExecutor>();
                Parser(jsonToken, anim);
                funcAnim = new ContainerParallelExec(anim, string.Empty, string.Empty, initContext);
            }

            return new LoopExec(
                funcAnim,
                item.GetJObject()["animType"].Str(), item.GetJObject()["animId"].Str(), item.GetJObject()["cond"].Str(),
                item.GetJObject()["list"].Str(), item.GetJObject()["processor"].Str(),
                item.GetJObject()["index"].Str(), item.GetJObject()["value"].Str(),
                initContext, item.GetJObject()["debug"].Bool());
        }

        /// <summary>
        /// Accepts both JSON shapes. An object is built into one executor and appended. An array is
        /// walked element by element, each element parsed recursively, so nested arrays flatten
        /// into the same list in document order.
        /// </summary>
        private void Parser(object data, List<IFeatureExecutor> list)
        {
            var jObj = data.GetJObject();
            if (jObj != null)
            {
                var type = jObj["type"].Str("");
                if (_execMapFunc.ContainsKey(type))
                {
                    var func = _execMapFunc[type];
                    var exec = func.Invoke(jObj, list);
                    exec.Init(_animationManager);
                    list.Add(exec);
                }
                else
                {
                    // An unknown type is reported to the crash sender and then rethrown, which
                    // aborts the whole parse.
                    var ex = new ArgumentException("ConfigAnimatedParser: No Found Execute with type:" + type);
                    _artEngineCrashSender.SendCrashLog("ConfAnimationParser", ex);
                    throw ex;
                }
            }

            var jArray = data.GetJArray();
            if (jArray != null)
            {
                foreach (var item in jArray)
                {
                    Parser(item, list);
                }
            }
        }
    }
}
