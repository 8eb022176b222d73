/*
 * A log target that sends each entry on to a list of child targets, all guarded by one lock. Until
 * real targets arrive, it buffers output in memory. The first AddTargets call replays the buffer
 * into each new target and then drops the buffer. Each target type can have a minimum level.
 * Entries below that level are skipped for targets of that type, and types with no entry receive
 * everything.
 */
using Android.App;
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;
using XLog.NET.Targets;

namespace XLog
{
    public class InitialTarget : Target, ILogStorage
    {
        private InMemoryBufferTarget _inMemmoryBufferTarget;
        private readonly List<Target> _targets = new List<Target>();
        private readonly Dictionary<Type, LogLevel> _logLevelForTargetsMap = new Dictionary<Type, LogLevel>();
        const LogLevel DefaultLogLevel = LogLevel.Trace;
        public InitialTarget() : base(null)
        {
            // Buffer capacity is 1024 * 512 = 524288, in the units the buffer target uses.
            _inMemmoryBufferTarget = new InMemoryBufferTarget(1024 * 512);
            _targets.Add(_inMemmoryBufferTarget);
        }

        public void UpdateLogLevelForTargetType(LogLevel logLevel, Type targetType)
        {
            // The lock is on the target list, which is the same lock AddTargets holds. Monitor
            // locks are re-entrant, so AddTargets can call this method while holding it.
            lock (_targets)
            {
                _logLevelForTargetsMap[targetType] = logLevel;
            }
        }

        public void AddTargets(Target[] targets)
        {
            lock (_targets)
            {
                // The buffer is replayed and dropped only on the first call. Later calls only add
                // targets.
                if (_inMemmoryBufferTarget != null)
                {
                    var content = _inMemmoryBufferTarget.GetContents();
                    foreach (var target in targets)
                    {
                        // Each new target's type starts at Trace, so it receives every level until
                        // a caller raises its threshold.
                        UpdateLogLevelForTargetType(LogLevel.Trace, target.GetType());
                        target.Write(content);
                    }
                    _targets.Remove(_inMemmoryBufferTarget);
                    _inMemmoryBufferTarget = null;
                }
                _targets.AddRange(targets);
            }
        }        

        public byte[][] GetLastLogs(int count)
        {
            lock (_targets)
            {
                // Uses the last ILogStorage in the list. After the buffer is dropped, this throws
                // if none of the added targets implements ILogStorage.
                var logStorage = (ILogStorage)_targets.Last(t => t is ILogStorage);
                return logStorage.GetLastLogs(count);
            }
        }

        public override void Write(string content)
        {
            lock (_targets)
            {
                foreach (var target in _targets)
                {
                    target.Write(content);
                }
            }
        }

        public override void Write(Entry entry, Formatters.IFormatter formatter)
        {
            lock (_targets)
            {
                // Takes a snapshot with ToArray before writing. For example, with Warn set for a
                // type, a Debug entry skips targets of that type but reaches targets whose type
                // has no entry.
                foreach (var target in _targets.Where(t =>
                !_logLevelForTargetsMap.ContainsKey(t.GetType()) ||
                _logLevelForTargetsMap[t.GetType()] <= entry.Level).ToArray())
                {
                    target.Write(entry, formatter);
                }
            }
        }

        public override void Flush()
        {
            base.Flush();
            lock (_targets)
            {
                foreach (var target in _targets)
                {
                    target.Flush();
                }
            }            
        }
    }
}
