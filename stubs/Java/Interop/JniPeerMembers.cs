// Stand-in for Java.Interop's JniPeerMembers and JniType: the member table of one bound Java class, through which the
// generated bindings call its constructors, methods and fields by encoded name ("name.signature"). Each call goes to
// the Java host stand-in (JavaHost), which runs the Java side and hands the results back as JNI values.
using System;

namespace Java.Interop
{
    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public JniObjectReference PeerReference => new JniObjectReference(JavaHost.ClassRef(Name), JniObjectReferenceType.Global);
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }

        private static object Target(IJavaPeerable self) => JavaHost.Deref(self.PeerReference.Handle);

        private static JniObjectReference Local(object value) => new JniObjectReference(JavaHost.NewRef(value), JniObjectReferenceType.Local);

        private static T As<T>(object value) => value == null ? default : (T)Convert.ChangeType(value, typeof(T));

        public sealed unsafe class JniInstanceMethods
        {
            private readonly JniPeerMembers _members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                _members = members;
            }

            /// <summary>Allocates the Java object of this class; FinishCreateInstance runs its constructor.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
                Local(JavaHost.Class(_members.JniPeerTypeName).Allocate());

            /// <summary>
            /// Unlike the public class, which builds the object in StartCreateInstance when
            /// declaringType is the bound type itself, this stub ignores declaringType and always
            /// runs the constructor here, and only when the target is a host JavaObject.
            /// </summary>
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
                if (Target(self) is JavaObject instance)
                    instance.Class.Construct(instance, constructorSignature, JavaHost.ReadArguments(constructorSignature, parameters));
            }

            private object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var (name, signature) = JniSignature.Split(encodedMember);
                var target = Target(self);
                var args = JavaHost.ReadArguments(signature, parameters);
                // A managed object calling its own bound method has no Java implementation behind it.
                if (!(target is JavaObject) && ReferenceEquals(target, self))
                    return JniSignature.DefaultOf(JniSignature.ReturnType(signature));
                return JavaHost.Invoke(target, name, signature, args);
            }

            /// <summary>
            /// Virtual and abstract calls all go through the one Call here, with no nonvirtual
            /// path, whereas the public class makes a nonvirtual call when self is a managed
            /// subclass of the declaring type.
            /// </summary>
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<bool>(Call(encodedMember, self, parameters));
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<int>(Call(encodedMember, self, parameters));
            public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<long>(Call(encodedMember, self, parameters));
            public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<double>(Call(encodedMember, self, parameters));
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Local(Call(encodedMember, self, parameters));

            public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<bool>(Call(encodedMember, self, parameters));
            public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<int>(Call(encodedMember, self, parameters));
            public long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => As<long>(Call(encodedMember, self, parameters));
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Local(Call(encodedMember, self, parameters));
        }

        public sealed unsafe class JniStaticMethods
        {
            private readonly JniPeerMembers _members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                _members = members;
            }

            private object Call(string encodedMember, JniArgumentValue* parameters)
            {
                var (name, signature) = JniSignature.Split(encodedMember);
                return JavaHost.InvokeStatic(_members.JniPeerTypeName, name, signature, JavaHost.ReadArguments(signature, parameters));
            }

            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Call(encodedMember, parameters);
            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => As<bool>(Call(encodedMember, parameters));
            public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => As<long>(Call(encodedMember, parameters));
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => Local(Call(encodedMember, parameters));
        }

        public sealed class JniInstanceFields
        {
            private readonly JniPeerMembers _members;

            internal JniInstanceFields(JniPeerMembers members)
            {
                _members = members;
            }

            private static object Get(string encodedMember, IJavaPeerable self)
            {
                var (name, type) = JniSignature.Split(encodedMember);
                // A target that is not a host JavaObject, or a field never set, reads as the Java
                // default of the field type (false, 0, null), where the public class reads the
                // field through JNI.
                return Target(self) is JavaObject o ? o[name] ?? JniSignature.DefaultOf(type) : JniSignature.DefaultOf(type);
            }

            private static void Set(string encodedMember, IJavaPeerable self, object value)
            {
                // Unlike the public class, this stub drops writes to a target that is not a host
                // JavaObject, without error.
                if (Target(self) is JavaObject o)
                    o[JniSignature.Split(encodedMember).Name] = value;
            }

            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => Local(Get(encodedMember, self));
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => As<bool>(Get(encodedMember, self));
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => As<int>(Get(encodedMember, self));
            public long GetInt64Value(string encodedMember, IJavaPeerable self) => As<long>(Get(encodedMember, self));
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JavaHost.Deref(value.Handle));
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);
        }

        public sealed class JniStaticFields
        {
            private readonly JniPeerMembers _members;

            internal JniStaticFields(JniPeerMembers members)
            {
                _members = members;
            }

            private object Get(string encodedMember)
            {
                var (name, type) = JniSignature.Split(encodedMember);
                return JavaHost.Class(_members.JniPeerTypeName).GetStaticField(name, type);
            }

            private void Set(string encodedMember, object value) =>
                JavaHost.Class(_members.JniPeerTypeName).SetStaticField(JniSignature.Split(encodedMember).Name, value);

            public JniObjectReference GetObjectValue(string encodedMember) => Local(Get(encodedMember));
            public void SetValue(string encodedMember, JniObjectReference value) => Set(encodedMember, JavaHost.Deref(value.Handle));
        }
    }
}
