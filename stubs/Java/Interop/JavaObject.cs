// Stand-in for an object that lives on the Java side of JNI (in the Java host stand-in, JavaHost): its Java class, its
// field values and the managed peer that stands for it once managed code has asked for one.
using System.Collections.Generic;

namespace Java.Interop
{
    public sealed class JavaObject
    {
        public JavaObject(JavaClass javaClass)
        {
            Class = javaClass;
        }

        public JavaClass Class { get; }

        /// <summary>Field values by Java field (or bean property) name.</summary>
        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        /// <summary>The managed object standing for this Java object, once there is one.</summary>
        public object Peer { get; internal set; }

        public object this[string field]
        {
            get { lock (Fields) return Fields.TryGetValue(field, out var value) ? value : null; }
            set { lock (Fields) Fields[field] = value; }
        }

        public override string ToString() => Class.ToString(this);
    }
}
