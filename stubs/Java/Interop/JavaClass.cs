// Stand-in for a Java class as the Java host stand-in (JavaHost) holds it: its name, superclass and interfaces, its
// static fields and what its methods do. A class that the host has no implementation for behaves as a plain Java bean:
// setX stores a field (returning the object for builders), getX/isX read it back, an enum's constants are made when
// first read, build() makes the built object with the builder's fields; any other method does nothing and returns the
// default of its return type. SDK stand-ins subclass this to answer their own methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
    public class JavaClass
    {
        private readonly Dictionary<string, object> _statics = new Dictionary<string, object>();
        private readonly List<JavaObject> _constants = new List<JavaObject>();

        public JavaClass(string name, string superName = "java/lang/Object", params string[] interfaces)
        {
            Name = name;
            SuperName = name == "java/lang/Object" ? null : superName;
            Interfaces = interfaces ?? new string[0];
        }

        /// <summary>The JNI name, e.g. "com/example/Sdk" or "com/example/Sdk$Inner".</summary>
        public string Name { get; }

        public string SuperName { get; }

        public IReadOnlyList<string> Interfaces { get; }

        public JavaClass Super => SuperName == null ? null : JavaHost.Class(SuperName);

        public bool IsAssignableTo(string className)
        {
            for (var c = this; c != null; c = c.Super)
                if (c.Name == className || c.Interfaces.Contains(className))
                    return true;
            return className == "java/lang/Object";
        }

        /// <summary>A new instance of this class with its fields unset (the constructor is not run).</summary>
        public JavaObject Allocate() => new JavaObject(this);

        /// <summary>The enum constant of this class with the given name; made (with the next ordinal) when first asked for.</summary>
        public JavaObject EnumConstant(string name)
        {
            lock (_constants)
            {
                var constant = _constants.FirstOrDefault(c => (string)c["name"] == name);
                if (constant == null)
                {
                    constant = Allocate();
                    constant["name"] = name;
                    constant["ordinal"] = _constants.Count;
                    _constants.Add(constant);
                }
                return constant;
            }
        }

        public object GetStatic(string name)
        {
            lock (_statics)
                return _statics.TryGetValue(name, out var value) ? value : null;
        }

        public void SetStatic(string name, object value)
        {
            lock (_statics)
                _statics[name] = value;
        }

        // What the methods do: overridden by the SDK stand-ins. Arguments and results are Java values as the host
        // holds them: null, string, boxed primitives, JavaObject, a managed peer, arrays and collections.

        /// <summary>Runs a constructor on a newly allocated instance.</summary>
        protected internal virtual void Construct(JavaObject self, string signature, object[] args)
        {
        }

        protected internal virtual object InvokeStatic(string name, string signature, object[] args)
        {
            var returnType = JniSignature.ReturnType(signature);
            if (name == "values" && args.Length == 0)
            {
                lock (_constants)
                    return _constants.Cast<object>().ToArray();
            }
            if (name == "valueOf" && args.Length == 1 && args[0] is string constantName && returnType == "L" + Name + ";")
                return EnumConstant(constantName);
            if (TryBean(name, args, returnType, GetStatic, SetStatic, out var result))
                return result;
            return JniSignature.DefaultOf(returnType);
        }

        protected internal virtual object Invoke(JavaObject self, string name, string signature, object[] args)
        {
            var returnType = JniSignature.ReturnType(signature);
            switch (name)
            {
                case "toString" when args.Length == 0:
                    return ToString(self);
                case "equals" when args.Length == 1:
                    return ReferenceEquals(self, args[0]);
                case "hashCode" when args.Length == 0:
                    return RuntimeHelpers.GetHashCode(self);
                case "name" when args.Length == 0:
                    return self["name"];
                case "ordinal" when args.Length == 0:
                    return self["ordinal"] ?? 0;
                case "build" when args.Length == 0 && returnType.StartsWith("L"):
                    var built = JavaHost.Class(returnType.Substring(1, returnType.Length - 2)).Allocate();
                    lock (self.Fields)
                        foreach (var field in self.Fields)
                            built.Fields[field.Key] = field.Value;
                    return built;
            }
            if (TryBean(name, args, returnType, f => self[f], (f, v) => self[f] = v, out var result))
                return result is Self ? self : result;
            return JniSignature.DefaultOf(returnType);
        }

        protected internal virtual object GetStaticField(string name, string type)
        {
            var value = GetStatic(name);
            if (value == null && type == "L" + Name + ";")
                return EnumConstant(name);
            return value ?? JniSignature.DefaultOf(type);
        }

        protected internal virtual void SetStaticField(string name, object value) => SetStatic(name, value);

        public virtual string ToString(JavaObject self) => self["name"] as string ?? $"{Name.Replace('/', '.')}@{RuntimeHelpers.GetHashCode(self):x}";

        public override string ToString() => Name;

        private sealed class Self
        {
            public static readonly Self Instance = new Self();
        }

        private bool TryBean(string name, object[] args, string returnType, Func<string, object> get, Action<string, object> set, out object result)
        {
            result = null;
            if (name.Length > 3 && name.StartsWith("set") && args.Length == 1)
            {
                set(Property(name.Substring(3)), args[0]);
                // A builder's setter returns the builder.
                result = returnType == "V" ? null : (returnType == "L" + Name + ";" ? Self.Instance : JniSignature.DefaultOf(returnType));
                return true;
            }
            string property = null;
            if (name.Length > 3 && name.StartsWith("get") && args.Length == 0)
                property = name.Substring(3);
            else if (name.Length > 2 && name.StartsWith("is") && args.Length == 0)
                property = name.Substring(2);
            if (property == null)
                return false;
            result = get(Property(property)) ?? JniSignature.DefaultOf(returnType);
            return true;
        }

        private static string Property(string beanName) => char.ToLowerInvariant(beanName[0]) + beanName.Substring(1);
    }
}
