/*
 * Exposes a Java file helper class to C# as static wrappers, each forwarding its call over JNI to
 * the matching Java static method. Every call looks up its method through the shared _members
 * table by the name-plus-signature string in __id. It packs the arguments into a stack-allocated
 * JniArgumentValue array and wraps any returned Java reference. Managed strings and collections
 * are first turned into JNI local references, which are deleted in a finally block. Java-backed
 * arguments are passed by handle and held alive with GC.KeepAlive until the call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility {
	[Register ("com/zenteza/warren/utility/FileUtility", DoNotGenerateAcw=true)]
	public class FileUtility : global::Java.Lang.Object {

		/// <summary>
		/// Reads the Java static field on every access rather than caching it. The field signature
		/// names java.util.List, and the returned local reference goes to a JavaList wrapper that
		/// takes ownership of it.
		/// </summary>
		[Register ("allowedClasses")]
		protected static IList? AllowedClasses {
			get {
				return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("allowedClasses.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handle of the Java class, shared by the threshold members below; it comes from the
		/// static _members table, so it is the same for every instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected FileUtility (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds this type to its Java class name; every constructor, field and method lookup in
		/// this class goes through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/utility/FileUtility", typeof (FileUtility));
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FileUtility () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A nonzero handle means a Java instance is already attached, and creating another
			// would leave two Java objects behind one wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creation happens in two steps around SetHandle, so the wrapper owns the new
				// local reference before the ()V constructor step finishes.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='closeQuietly' and count(parameter)=1 and parameter[1][@type='java.io.Closeable']]"
		[Register ("closeQuietly", "(Ljava/io/Closeable;)V", "")]
		public static unsafe void CloseQuietly (global::Java.IO.ICloseable? closeable)
		{
			const string __id = "closeQuietly.(Ljava/io/Closeable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent to Java as a null reference (IntPtr.Zero); otherwise the
				// wrapper's existing handle is passed.
				__args [0] = new JniArgumentValue (closeable == null ? IntPtr.Zero : ((global::Java.Lang.Object) closeable).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the wrapper reachable until the Java call returns, so the collector cannot
				// release the handle passed above while Java is still using it.
				GC.KeepAlive (closeable);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("delete", "(Ljava/io/File;)V", "")]
		public static unsafe void Delete (global::Java.IO.File? f)
		{
			const string __id = "delete.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (f == null ? IntPtr.Zero : ((global::Java.Lang.Object) f).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (f);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='deleteAndLogIfFailed' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("deleteAndLogIfFailed", "(Ljava/io/File;)V", "")]
		public static unsafe void DeleteAndLogIfFailed (global::Java.IO.File? file)
		{
			const string __id = "deleteAndLogIfFailed.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (file == null ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (file);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='printDirectoryTree' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("printDirectoryTree", "(Ljava/io/File;)V", "")]
		public static unsafe void PrintDirectoryTree (global::Java.IO.File? folder)
		{
			const string __id = "printDirectoryTree.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (folder == null ? IntPtr.Zero : ((global::Java.Lang.Object) folder).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (folder);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='readMap' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("readMap", "(Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe IDictionary<string, string?>? ReadMap (string? path)
		{
			const string __id = "readMap.(Ljava/lang/String;)Ljava/util/HashMap;";
			// Converts the managed string into a new Java string local reference, which this
			// method owns and deletes in finally.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_path);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned HashMap local reference goes to a JavaDictionary wrapper with
				// TransferLocalRef, so the wrapper, not this method, releases it.
				return Android.Runtime.JavaDictionary<string, string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='readSerializable' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("readSerializable", "(Ljava/io/File;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe Java.Lang.Object? ReadSerializable (global::Java.IO.File? file)
		{
			const string __id = "readSerializable.(Ljava/io/File;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (file == null ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java method is generic in T, but the binding only sees java.lang.Object, so
				// callers cast the result to the type they stored.
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (file);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='size' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("size", "(Ljava/io/File;)J", "")]
		public static unsafe long Size (global::Java.IO.File? file)
		{
			const string __id = "size.(Ljava/io/File;)J";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (file == null ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				// The J in the signature is a Java long, read back directly as a 64-bit value with
				// no reference to release.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				GC.KeepAlive (file);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='writeAllLines' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
		[Register ("writeAllLines", "(Ljava/lang/String;Ljava/util/ArrayList;)V", "")]
		public static unsafe void WriteAllLines (string? path, IList<string?>? lines)
		{
			const string __id = "writeAllLines.(Ljava/lang/String;Ljava/util/ArrayList;)V";
			IntPtr native_path = JNIEnv.NewString (path);
			// The list is turned into a Java list local reference before the try block. It and the
			// path string are both deleted in finally, and the managed list is also kept alive
			// until the call returns.
			IntPtr native_lines = JavaList<string>.ToLocalJniHandle (lines);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (native_lines);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_lines);
				GC.KeepAlive (lines);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='writeMap' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.HashMap&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("writeMap", "(Ljava/lang/String;Ljava/util/HashMap;)V", "")]
		public static unsafe void WriteMap (string? path, System.Collections.Generic.IDictionary<string, string?>? map)
		{
			const string __id = "writeMap.(Ljava/lang/String;Ljava/util/HashMap;)V";
			IntPtr native_path = JNIEnv.NewString (path);
			// Same pattern as WriteAllLines: the dictionary becomes a Java map local reference
			// that this method owns and deletes after the call.
			IntPtr native_map = Android.Runtime.JavaDictionary<string, string?>.ToLocalJniHandle (map);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (native_map);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_map);
				GC.KeepAlive (map);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='FileUtility']/method[@name='writeSerializable' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.io.Serializable']]"
		[Register ("writeSerializable", "(Ljava/io/File;Ljava/io/Serializable;)V", "")]
		public static unsafe void WriteSerializable (global::Java.IO.File? file, global::Java.IO.ISerializable? serializable)
		{
			const string __id = "writeSerializable.(Ljava/io/File;Ljava/io/Serializable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both arguments are passed by their existing handles, with null becoming
				// IntPtr.Zero, so no local reference needs deleting. The finally block only keeps
				// both wrappers alive.
				__args [0] = new JniArgumentValue (file == null ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				__args [1] = new JniArgumentValue (serializable == null ? IntPtr.Zero : ((global::Java.Lang.Object) serializable).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (file);
				GC.KeepAlive (serializable);
			}
		}

	}
}
