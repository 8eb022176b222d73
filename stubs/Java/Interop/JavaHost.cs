// Stand-in for the Java VM behind JNI: the Java side that the generated Android bindings reach through JNIEnv and
// JniPeerMembers. It holds the Java objects (strings, arrays, collections, JavaObject instances of Java classes) in a
// reference table whose keys are the JNI handles, runs Java methods by class, name and signature (JavaClass and the
// SDK stand-ins that subclass it), and calls back into managed peers: a Java call on an object that managed code
// implements (a listener or callback passed to Java) runs the managed method that the binding registers for that Java
// name and signature ([Register("onX", "(...)V", ...)]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaHost
    {
        private sealed class Ref
        {
            public object Strong;
            public WeakReference<object> Weak;
            public JniObjectReferenceType Type;

            public object Target => Strong ?? (Weak != null && Weak.TryGetTarget(out var target) ? target : null);
        }

        private static readonly object Sync = new object();
        private static readonly Dictionary<IntPtr, Ref> Refs = new Dictionary<IntPtr, Ref>();
        private static readonly Dictionary<string, JavaClass> Classes = new Dictionary<string, JavaClass>();
        private static readonly Dictionary<string, IntPtr> ClassRefs = new Dictionary<string, IntPtr>();
        private static Dictionary<string, List<Type>> _boundTypes;
        private static long _lastHandle;

        // ---- references ----

        /// <summary>A new reference to a Java value; IntPtr.Zero for null.</summary>
        public static IntPtr NewRef(object target, JniObjectReferenceType type = JniObjectReferenceType.Local)
        {
            if (target == null)
                return IntPtr.Zero;
            lock (Sync)
            {
                var handle = new IntPtr(++_lastHandle * 4);
                Refs[handle] = new Ref { Strong = target, Type = type };
                return handle;
            }
        }

        /// <summary>
        /// The reference a managed object made in managed code holds to itself (the Java object that stands for it):
        /// weak, so the host does not keep the object alive; Java code that stores the object keeps it.
        /// </summary>
        internal static IntPtr NewPeerRef(object peer)
        {
            lock (Sync)
            {
                var handle = new IntPtr(++_lastHandle * 4);
                Refs[handle] = new Ref { Weak = new WeakReference<object>(peer), Type = JniObjectReferenceType.Global };
                return handle;
            }
        }

        /// <summary>The Java value a reference points to; null for IntPtr.Zero. A deleted reference is a JNI error.</summary>
        public static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (Sync)
            {
                if (!Refs.TryGetValue(handle, out var entry))
                    throw new InvalidOperationException($"JNI ERROR: use of deleted or invalid reference 0x{handle.ToInt64():x}");
                return entry.Target;
            }
        }

        public static void DeleteRef(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (Sync)
                Refs.Remove(handle);
        }

        // ---- classes ----

        /// <summary>
        /// The Java class of that name: the SDK stand-in that implements it (a JavaClass subclass in this program),
        /// else a plain class (see JavaClass).
        /// </summary>
        public static JavaClass Class(string name)
        {
            lock (Sync)
            {
                if (Classes.Count == 0)
                    foreach (var type in typeof(JavaHost).Assembly.GetTypes().Where(t => typeof(JavaClass).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(JavaClass) && t.GetConstructor(Type.EmptyTypes) != null))
                    {
                        var implementation = (JavaClass)Activator.CreateInstance(type);
                        Classes[implementation.Name] = implementation;
                    }
                if (!Classes.TryGetValue(name, out var javaClass))
                    Classes[name] = javaClass = new JavaClass(name);
                return javaClass;
            }
        }

        /// <summary>The global reference to a class object (jclass), one per class.</summary>
        public static IntPtr ClassRef(string name)
        {
            var javaClass = Class(name);
            lock (Sync)
            {
                if (!ClassRefs.TryGetValue(name, out var handle))
                    ClassRefs[name] = handle = NewRef(javaClass, JniObjectReferenceType.Global);
                return handle;
            }
        }

        /// <summary>The Java class name of a Java value.</summary>
        public static string ClassNameOf(object value)
        {
            switch (value)
            {
                case null: return null;
                case JavaObject o: return o.Class.Name;
                case JavaClass _: return "java/lang/Class";
                case string _: return "java/lang/String";
                case IDictionary _: return "java/util/HashMap";
                case IList list when !(list is Array): return "java/util/ArrayList";
                case Array array: return "[" + JavaTypeOf(array.GetType().GetElementType());
                case IEnumerable _: return "java/util/HashSet";
                case int _: return "java/lang/Integer";
                case long _: return "java/lang/Long";
                case bool _: return "java/lang/Boolean";
                case double _: return "java/lang/Double";
                case float _: return "java/lang/Float";
                default: return RegisteredName(value.GetType()) ?? "java/lang/Object";
            }
        }

        /// <summary>Whether a Java value is an instance of the class or interface of that name.</summary>
        public static bool IsInstanceOf(object value, string className)
        {
            if (value == null)
                return false;
            if (className == "java/lang/Object")
                return true;
            if (value is JavaObject o)
                return o.Class.IsAssignableTo(className);
            if (value is string || value is Array || value is IList || value is IDictionary || value is ValueType)
                return ClassNameOf(value) == className;
            // A managed object: its bound class or any bound interface it implements.
            for (var type = value.GetType(); type != null; type = type.BaseType)
                if (RegisteredName(type) == className)
                    return true;
            return value.GetType().GetInterfaces().Any(i => RegisteredName(i) == className);
        }

        private static string JavaTypeOf(Type type)
        {
            if (type == typeof(bool)) return "Z";
            if (type == typeof(sbyte) || type == typeof(byte)) return "B";
            if (type == typeof(char)) return "C";
            if (type == typeof(short)) return "S";
            if (type == typeof(int)) return "I";
            if (type == typeof(long)) return "J";
            if (type == typeof(float)) return "F";
            if (type == typeof(double)) return "D";
            if (type == typeof(string)) return "Ljava/lang/String;";
            return "L" + (RegisteredName(type) ?? "java/lang/Object") + ";";
        }

        private static string RegisteredName(Type type) => type.GetCustomAttribute<RegisterAttribute>(false)?.Name;

        // ---- calls from managed code (JNIEnv, JniPeerMembers) ----

        /// <summary>Reads a JNI argument block into Java values, by the parameter types of the signature.</summary>
        public static unsafe object[] ReadArguments(string signature, JniArgumentValue* parameters)
        {
            var types = JniSignature.Parameters(signature);
            var args = new object[types.Count];
            for (var i = 0; i < args.Length; i++)
            {
                if (parameters == null)
                    throw new ArgumentException($"No arguments given for {signature}");
                var p = parameters[i];
                switch (types[i][0])
                {
                    case 'Z': args[i] = p.z; break;
                    case 'B': args[i] = p.b; break;
                    case 'C': args[i] = p.c; break;
                    case 'S': args[i] = p.s; break;
                    case 'I': args[i] = p.i; break;
                    case 'J': args[i] = p.j; break;
                    case 'F': args[i] = p.f; break;
                    case 'D': args[i] = p.d; break;
                    default: args[i] = Deref(p.l); break;
                }
            }
            return args;
        }

        public static object InvokeStatic(string className, string name, string signature, object[] args) =>
            Class(className).InvokeStatic(name, signature, args);

        /// <summary>
        /// A Java instance call. A method that managed code implements (a listener or callback made in managed code,
        /// or a managed override of a bound class: a type with a Java callable wrapper, i.e. not DoNotGenerateAcw) runs
        /// the managed method registered for that Java name and signature. Otherwise the method of the object's Java
        /// class runs.
        /// </summary>
        public static object Invoke(object target, string name, string signature, object[] args)
        {
            switch (target)
            {
                case null:
                    throw new NullReferenceException($"Java call {name}{signature} on a null object");
                case JavaObject o:
                    var peer = o.Peer;
                    if (peer != null && FindManagedImplementation(peer.GetType(), name, signature) is MethodInfo implementation)
                        return CallManaged(peer, implementation, args);
                    return o.Class.Invoke(o, name, signature, args);
                case string s:
                    return InvokeOnString(s, name, args, signature);
                default:
                    if (FindManagedImplementation(target.GetType(), name, signature) is MethodInfo method)
                        return CallManaged(target, method, args);
                    return name == "toString" ? target.ToString() : JniSignature.DefaultOf(JniSignature.ReturnType(signature));
            }
        }

        private static object InvokeOnString(string s, string name, object[] args, string signature)
        {
            switch (name)
            {
                case "toString": return s;
                case "length": return s.Length;
                case "equals": return Equals(s, args[0]);
                case "hashCode": return s.GetHashCode();
                default: return JniSignature.DefaultOf(JniSignature.ReturnType(signature));
            }
        }

        // ---- calls from Java code into managed peers ----

        /// <summary>
        /// Calls a Java method on a Java value as Java code would: a listener or callback that managed code implements
        /// gets the call on its registered managed method. The SDK stand-ins report through this.
        /// </summary>
        public static object Call(object target, string name, string signature, params object[] args) =>
            Invoke(target, name, signature, args);

        private static object CallManaged(object target, MethodInfo method, object[] args)
        {
            var parameters = method.GetParameters();
            var managedArgs = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
                managedArgs[i] = ToManaged(args[i], parameters[i].ParameterType);
            object result;
            try
            {
                result = method.Invoke(target, managedArgs);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            return ToJava(result);
        }

        /// <summary>
        /// The managed implementation, on a managed type, of the method bound to a Java name and signature; null when
        /// there is none or it is the binding's own method (which calls Java).
        /// </summary>
        private static MethodInfo FindManagedImplementation(Type type, string name, string signature)
        {
            const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo implementation = null;
            foreach (var candidate in type.GetInterfaces().Concat(Ancestors(type)))
            {
                var declared = candidate.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(m => IsRegisteredAs(m, name, signature));
                if (declared == null)
                    continue;
                if (candidate.IsInterface)
                {
                    var map = type.GetInterfaceMap(candidate);
                    implementation = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, declared)];
                }
                else
                {
                    // The most derived override of the bound virtual method.
                    var definition = declared.GetBaseDefinition();
                    implementation = Ancestors(type).SelectMany(t => t.GetMethods(All | BindingFlags.DeclaredOnly))
                        .FirstOrDefault(m => m.GetBaseDefinition() == definition) ?? declared;
                }
                break;
            }
            if (implementation == null)
                return null;
            var register = implementation.DeclaringType.GetCustomAttribute<RegisterAttribute>(false);
            return register != null && register.DoNotGenerateAcw ? null : implementation;
        }

        private static IEnumerable<Type> Ancestors(Type type)
        {
            for (; type != null && type != typeof(object); type = type.BaseType)
                yield return type;
        }

        private static bool IsRegisteredAs(MethodInfo method, string name, string signature)
        {
            var register = method.GetCustomAttribute<RegisterAttribute>(false);
            if (register == null && method.IsSpecialName)
            {
                // [Register] may sit on the property rather than on its accessor.
                var property = method.DeclaringType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(p => p.GetMethod == method || p.SetMethod == method);
                register = property?.GetCustomAttribute<RegisterAttribute>(false);
            }
            return register != null && register.Name == name && register.Signature == signature;
        }

        // ---- values between the two sides ----

        /// <summary>A managed value as Java holds it: the Java object behind a peer, strings and primitives as they are, collections copied.</summary>
        public static object ToJava(object value)
        {
            switch (value)
            {
                case null: return null;
                case string _: return value;
                case IJavaObject peer: return peer.Handle == IntPtr.Zero ? null : Deref(peer.Handle);
                case Array array when array.GetType().GetElementType().IsPrimitive: return array.Clone();
                case Array array: return array.Cast<object>().Select(ToJava).ToArray();
                case IDictionary dictionary:
                    var map = new Dictionary<object, object>();
                    foreach (DictionaryEntry entry in dictionary)
                        map[ToJava(entry.Key)] = ToJava(entry.Value);
                    return map;
                case IEnumerable enumerable when IsSet(value): return new HashSet<object>(enumerable.Cast<object>().Select(ToJava));
                case IEnumerable enumerable: return enumerable.Cast<object>().Select(ToJava).ToList();
                default: return value;
            }
        }

        private static bool IsSet(object value) => value.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ISet<>));

        /// <summary>A Java value as managed code of the given type sees it (peers made as needed).</summary>
        public static object ToManaged(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value) && !(value is JavaObject))
                return value;
            if (type == typeof(string))
                return value is JavaObject ? Class(ClassNameOf(value)).Invoke((JavaObject)value, "toString", "()Ljava/lang/String;", new object[0]) : value.ToString();
            if (type.IsPrimitive)
                return Convert.ChangeType(value, type);
            if (type.IsArray && value is Array source)
            {
                var element = type.GetElementType();
                var result = Array.CreateInstance(element, source.Length);
                for (var i = 0; i < source.Length; i++)
                    result.SetValue(ToManaged(source.GetValue(i), element), i);
                return result;
            }
            if (type.IsGenericType && value is IEnumerable items && !(value is string))
            {
                var arguments = type.GetGenericArguments();
                var definition = type.GetGenericTypeDefinition();
                if (arguments.Length == 2 && value is IDictionary map)
                {
                    var dictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(arguments));
                    foreach (DictionaryEntry entry in map)
                        dictionary[ToManaged(entry.Key, arguments[0])] = ToManaged(entry.Value, arguments[1]);
                    return dictionary;
                }
                if (arguments.Length == 1)
                {
                    var listType = definition == typeof(ISet<>) ? typeof(HashSet<>) : typeof(List<>);
                    var collection = Activator.CreateInstance(listType.MakeGenericType(arguments));
                    var add = collection.GetType().GetMethod("Add");
                    foreach (var item in items)
                        add.Invoke(collection, new[] { ToManaged(item, arguments[0]) });
                    return collection;
                }
            }
            var handle = NewRef(value);
            return GetObject(handle, JniHandleOwnership.TransferLocalRef, type);
        }

        // ---- managed peers ----

        /// <summary>
        /// The managed object for a Java reference, as Java.Lang.Object.GetObject gives it: the managed object itself
        /// when managed code implements it, else the one peer of that Java object (made the first time, of the most
        /// derived bound type that fits). TransferLocalRef hands the reference over (it is deleted or kept by the peer).
        /// </summary>
        public static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = Deref(handle);
            object result;
            if (target is JavaObject javaObject)
            {
                lock (Sync)
                    result = javaObject.Peer != null && type.IsInstanceOfType(javaObject.Peer) ? javaObject.Peer : null;
                if (result == null)
                    return CreatePeer(PeerTypeFor(javaObject.Class, type), handle, transfer);
            }
            else if (type.IsInstanceOfType(target))
            {
                result = target;
            }
            else if (target is string s && type.IsAssignableFrom(typeof(Java.Lang.String)))
            {
                result = new Java.Lang.String(s);
            }
            else
            {
                throw new InvalidCastException($"Unable to convert instance of type '{ClassNameOf(target)}' to type '{type.FullName}'.");
            }
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteRef(handle);
            return result;
        }

        /// <summary>
        /// Called by a peer's constructor with the reference it was made for: the peer becomes the managed object of
        /// that Java object and gets its own global reference (the given one, when handed over).
        /// </summary>
        public static IntPtr AttachPeer(object peer, IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return IntPtr.Zero;
            var target = Deref(handle);
            lock (Sync)
            {
                if (target is JavaObject javaObject)
                    javaObject.Peer = peer;
                if (transfer == JniHandleOwnership.DoNotTransfer)
                    return NewRef(target, JniObjectReferenceType.Global);
                Refs[handle].Type = JniObjectReferenceType.Global;
                return handle;
            }
        }

        private static object CreatePeer(Type type, IntPtr handle, JniHandleOwnership transfer)
        {
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (constructor == null)
                throw new NotSupportedException($"{type.FullName} has no (IntPtr, JniHandleOwnership) constructor to wrap a Java object");
            try
            {
                return constructor.Invoke(new object[] { handle, transfer });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// The managed type for a peer of a Java object: the bound type of its class (or the nearest superclass or
        /// interface that is bound) that fits the requested type; else the requested type itself, its invoker when it
        /// is an interface or abstract.
        /// </summary>
        private static Type PeerTypeFor(JavaClass javaClass, Type requested)
        {
            var bound = BoundTypes();
            for (var c = javaClass; c != null; c = c.Super)
                foreach (var name in new[] { c.Name }.Concat(c.Interfaces))
                    if (bound.TryGetValue(name, out var types))
                    {
                        var fit = types.Where(requested.IsAssignableFrom).OrderBy(t => t.IsAbstract).FirstOrDefault();
                        if (fit != null && !fit.IsAbstract)
                            return fit;
                    }
            if (!requested.IsInterface && !requested.IsAbstract)
                return requested;
            var register = requested.GetCustomAttribute<RegisterAttribute>(false);
            var invokerName = requested.IsInterface && !string.IsNullOrEmpty(register?.Connector) ? register.Connector.Split(',')[0].Trim() : requested.FullName + "Invoker";
            var invoker = requested.Assembly.GetType(invokerName, false);
            if (invoker == null)
                throw new InvalidCastException($"No managed type wraps Java class '{javaClass.Name}' as '{requested.FullName}'.");
            return invoker;
        }

        private static Dictionary<string, List<Type>> BoundTypes()
        {
            lock (Sync)
            {
                if (_boundTypes == null)
                {
                    _boundTypes = new Dictionary<string, List<Type>>();
                    foreach (var type in typeof(JavaHost).Assembly.GetTypes().Where(t => t.IsClass))
                    {
                        var name = RegisteredName(type);
                        if (name == null)
                            continue;
                        if (!_boundTypes.TryGetValue(name, out var list))
                            _boundTypes[name] = list = new List<Type>();
                        list.Add(type);
                    }
                }
                return _boundTypes;
            }
        }
    }
}
