// Stand-in for Xamarin.Android's Android.Runtime.JNIEnv: the JNI functions the generated bindings call (strings,
// references, method ids and calls, classes, arrays), each answered by the Java host stand-in (Java.Interop.JavaHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        private static readonly object Sync = new object();
        private static readonly List<(string Name, string Signature)> MethodIds = new List<(string, string)>();

        // ---- strings and references ----

        public static IntPtr NewString(string text) => JavaHost.NewRef(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var target = JavaHost.Deref(value);
            if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                JavaHost.DeleteRef(value);
            return target == null ? null : target as string ?? (string)JavaHost.ToManaged(target, typeof(string));
        }

        public static void DeleteLocalRef(IntPtr handle) => JavaHost.DeleteRef(handle);

        public static void DeleteGlobalRef(IntPtr handle) => JavaHost.DeleteRef(handle);

        public static IntPtr NewGlobalRef(IntPtr handle) => JavaHost.NewRef(JavaHost.Deref(handle), JniObjectReferenceType.Global);

        /// <summary>A new local reference to the Java object behind a managed peer (IntPtr.Zero for null).</summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) =>
            value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : JavaHost.NewRef(JavaHost.Deref(value.Handle));

        // ---- classes ----


        public static IntPtr GetObjectClass(IntPtr jobject) => JavaHost.NewRef(JavaHost.Class(JavaHost.ClassNameOf(JavaHost.Deref(jobject))));

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) =>
            JavaHost.Deref(clazz) is JavaClass javaClass && JavaHost.IsInstanceOf(JavaHost.Deref(obj), javaClass.Name);

        public static string GetClassNameFromInstance(IntPtr jobject) => JavaHost.ClassNameOf(JavaHost.Deref(jobject))?.Replace('/', '.');

        /// <summary>Allocates a Java object of the named class (a Java callable wrapper, for implementors made in managed code).</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature) => JavaHost.NewRef(JavaHost.Class(jniClassName).Allocate());

        public static void FinishCreateInstance(IntPtr instance, string signature)
        {
            if (JavaHost.Deref(instance) is JavaObject javaObject)
                javaObject.Class.Construct(javaObject, signature, new object[0]);
        }

        // ---- methods ----

        /// <summary>The id of a method (name and signature) of a class, as GetMethodID gives it.</summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            lock (Sync)
            {
                var index = MethodIds.IndexOf((name, signature));
                if (index < 0)
                {
                    MethodIds.Add((name, signature));
                    index = MethodIds.Count - 1;
                }
                return new IntPtr(index + 1);
            }
        }

        private static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            (string Name, string Signature) method;
            lock (Sync)
                method = MethodIds[jmethod.ToInt32() - 1];
            var count = JniSignature.Parameters(method.Signature).Count;
            var arguments = stackalloc JniArgumentValue[Math.Max(count, 1)];
            for (var i = 0; i < count; i++)
                arguments[i] = parms[i].ToArgument();
            var args = JavaHost.ReadArguments(method.Signature, arguments);
            return JavaHost.Invoke(JavaHost.Deref(jobject), method.Name, method.Signature, args);
        }

        private static T As<T>(object value) => value == null ? default : (T)Convert.ChangeType(value, typeof(T));

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaHost.NewRef(Call(jobject, jmethod, null));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaHost.NewRef(Call(jobject, jmethod, parms));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => As<bool>(Call(jobject, jmethod, null));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => As<bool>(Call(jobject, jmethod, parms));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => As<int>(Call(jobject, jmethod, null));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => As<int>(Call(jobject, jmethod, parms));
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod) => As<double>(Call(jobject, jmethod, null));
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => As<double>(Call(jobject, jmethod, parms));

        // ---- arrays ----

        /// <summary>A managed copy of a Java array, with elements of the given type.</summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var source = JavaHost.Deref(array_ptr);
            if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                JavaHost.DeleteRef(array_ptr);
            return source == null ? null : (Array)JavaHost.ToManaged(source, element_type.MakeArrayType());
        }


        /// <summary>A new Java array holding the elements of a managed array.</summary>
        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JavaHost.NewRef(JavaHost.ToJava(array));

        /// <summary>Copies a managed array into a Java array of the same length.</summary>
        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (src == null || !(JavaHost.Deref(dest) is Array target))
                return;
            var values = (Array)JavaHost.ToJava(src);
            Array.Copy(values, target, Math.Min(values.Length, target.Length));
        }

        /// <summary>Copies a Java array into a managed array of the same length.</summary>
        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (dest == null || !(JavaHost.Deref(src) is Array source))
                return;
            for (var i = 0; i < Math.Min(source.Length, dest.Length); i++)
                dest[i] = (T)JavaHost.ToManaged(source.GetValue(i), typeof(T));
        }
    }
}
