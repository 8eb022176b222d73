// Stand-in for the Java runtime bridge (Java.Lang.Object, Runnable, Class): plain .NET objects, no JVM behind them.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        public IntPtr Handle { get; protected set; }

        public T JavaCast<T>() where T : class => (T)(object)this;

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Java.Lang.Object on Android, whose disposal releases
        /// its JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
    }

    public partial class Runnable : Object
    {
        private readonly Action _action;

        public Runnable() { }

        public Runnable(Action action)
        {
            _action = action;
        }

        public virtual void Run() => _action?.Invoke();
    }

    public partial class Class : Object
    {
        public string Name { get; private set; }

        public static Class ForName(string name) => new Class { Name = name };

        public static Class FromType(Type type) => new Class { Name = type.FullName };
    }
}
