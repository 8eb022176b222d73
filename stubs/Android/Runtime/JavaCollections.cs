// Stand-in for Xamarin.Android's Java collection bridges (Android.Runtime.JavaList, JavaList<T>, JavaDictionary<K,V>,
// JavaSet<T>, JavaCollection<T>, JavaArray<T>) as the generated bindings use them: a Java collection in the Java host
// stand-in (Java.Interop.JavaHost) read into a managed copy, and a managed collection handed to Java as a new Java one.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    internal static class JavaCollectionBridge
    {
        /// <summary>
        /// Writes to the returned collection never reach the Java object, whereas Xamarin.Android's
        /// FromJniHandle gives a wrapper that reads and writes through to Java.
        /// </summary>
        public static T FromJniHandle<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            if (handle == IntPtr.Zero)
                return null;
            var value = JavaHost.Deref(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                JavaHost.DeleteRef(handle);
            return (T)JavaHost.ToManaged(value, typeof(T));
        }

        public static IntPtr ToLocalJniHandle(object items) => items == null ? IntPtr.Zero : JavaHost.NewRef(JavaHost.ToJava(items));
    }

    public partial class JavaList
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<List<object>>(handle, transfer);
    }

    public partial class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<IList<T>>(handle, transfer);
        public static IntPtr ToLocalJniHandle(IList<T> items) => JavaCollectionBridge.ToLocalJniHandle(items);
    }

    public partial class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<IDictionary<K, V>>(handle, transfer);
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => JavaCollectionBridge.ToLocalJniHandle(dictionary);
    }

    public partial class JavaSet<T>
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<ISet<T>>(handle, transfer);
        public static IntPtr ToLocalJniHandle(ICollection<T> items) => items == null ? IntPtr.Zero : JavaHost.NewRef(new HashSet<object>((IEnumerable<object>)JavaHost.ToJava(items)));
    }

    public partial class JavaCollection<T>
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<IList<T>>(handle, transfer);
        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JavaCollectionBridge.ToLocalJniHandle(items);
    }

    public partial class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaCollectionBridge.FromJniHandle<T[]>(handle, transfer);
        public static IntPtr ToLocalJniHandle(IList<T> value) => value == null ? IntPtr.Zero : JavaHost.NewRef(JavaHost.ToJava(new List<T>(value).ToArray()));
    }
}
