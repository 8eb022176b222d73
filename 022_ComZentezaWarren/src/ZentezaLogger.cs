/*
 * Exposes a Java logging class to managed code as static calls, plus a nested wrapper for its
 * LoggerLevel Java enum. Debug, Info, Warn and Error each turn their two strings into JNI local
 * references and call the matching static Java method. They then delete those references in a
 * finally block, so nothing leaks when the Java call throws. AddCustomData and RemoveCustomData
 * follow the same pattern with a key, or a key and value. Each call goes through the _members
 * table keyed by the Java class name. The nested enum uses its own table for the same lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']"
    [Register ("com/zenteza/warren/ZentezaLogger", DoNotGenerateAcw=true)]
    public class ZentezaLogger : global::Java.Lang.Object {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/field[@name='LOGGER_MAX_ENTRIES']"
        [Register ("LOGGER_MAX_ENTRIES")]
        public const int LoggerMaxEntries = 100;

        // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger.LoggerLevel']"
        [Register ("com/zenteza/warren/ZentezaLogger$LoggerLevel", DoNotGenerateAcw=true)]
        public sealed class LoggerLevel : Java.Lang.Enum {

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/field[@name='CRASH']"
            [Register ("CRASH")]
            public static global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel Crash {
                // Each read fetches the static CRASH field again as a new local reference.
                // GetObject takes that reference over and returns the managed wrapper for it.
                get {
                    var __v = _members.StaticFields.GetObjectValue ("CRASH.Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/field[@name='DEBUG']"
            [Register ("DEBUG")]
            public static global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel Debug {
                // Same lookup as Crash, for the DEBUG constant.
                get {
                    var __v = _members.StaticFields.GetObjectValue ("DEBUG.Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/field[@name='ERROR']"
            [Register ("ERROR")]
            public static global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel Error {
                // Reads the ERROR constant from Java on every access.
                get {
                    var __v = _members.StaticFields.GetObjectValue ("ERROR.Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/field[@name='INFO']"
            [Register ("INFO")]
            public static global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel Info {
                // Reads the INFO constant from Java on every access.
                get {
                    var __v = _members.StaticFields.GetObjectValue ("INFO.Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/field[@name='WARNING']"
            [Register ("WARNING")]
            public static global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel Warning {
                // The Java field is named WARNING, while the logging method below is named warn.
                get {
                    var __v = _members.StaticFields.GetObjectValue ("WARNING.Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The nested class is addressed by its binary name, with $ separating outer and inner
            /// class, as JNI requires.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ZentezaLogger$LoggerLevel", typeof (LoggerLevel));

            /// <summary>
            /// JNI class handle for the nested enum class.
            /// </summary>
            internal static IntPtr class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Threshold members for the enum. Being sealed, it can have no managed subclass.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Internal, so only the wrapper layer creates LoggerLevel peers from existing Java
            /// references.
            /// </summary>
            internal LoggerLevel (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;", "")]
            public static unsafe new global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel ValueOf (string name)
            {
                // Java's valueOf throws for a name that matches no constant, and that throw
                // propagates out of this call. The local string is still deleted in finally.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // The static method returns a local reference, which GetObject takes over and
                    // wraps.
                    global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (__result.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger$LoggerLevel']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;", "")]
            public static unsafe new global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel[] Values ()
            {
                // GetArray copies the Java array into a managed LoggerLevel array and takes over
                // the returned local reference. Elements follow the Java values() order, which is
                // declaration order.
                return (global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel));
            }
        }

        /// <summary>
        /// Peer table for the outer logger class, separate from the enum's table above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ZentezaLogger", typeof (ZentezaLogger));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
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
        /// Protected handle constructor. No public constructor is exposed, so managed code uses the
        /// logger only through its static methods.
        /// </summary>
        protected ZentezaLogger(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='addCustomData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("addCustomData", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void AddCustomData (string key, string value)
        {
            // Both strings become local references before the try block; key goes first and value
            // second, matching the (String, String) signature.
            IntPtr native_key = JNIEnv.NewString (key);
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_key);
                __args [1] = new JniArgumentValue (native_value);
                // Static call: no receiver object, only the class looked up through _members.
                _members.StaticMethods.InvokeVoidMethod ("addCustomData.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                // Both references are deleted even when the Java call throws.
                JNIEnv.DeleteLocalRef (native_key);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='debug' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("debug", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Debug (string context, string message)
        {
            // context and message are converted in signature order. The same layout is repeated in
            // Error, Info and Warn.
            IntPtr native_context = JNIEnv.NewString (context);
            IntPtr native_message = JNIEnv.NewString (message);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_context);
                __args [1] = new JniArgumentValue (native_message);
                // Calls the Java debug method.
                _members.StaticMethods.InvokeVoidMethod ("debug.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_context);
                JNIEnv.DeleteLocalRef (native_message);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='error' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("error", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Error (string context, string message)
        {
            // Same layout as Debug; only the target Java method name differs.
            IntPtr native_context = JNIEnv.NewString (context);
            IntPtr native_message = JNIEnv.NewString (message);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_context);
                __args [1] = new JniArgumentValue (native_message);
                // Calls the Java error method.
                _members.StaticMethods.InvokeVoidMethod ("error.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_context);
                JNIEnv.DeleteLocalRef (native_message);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='info' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("info", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Info (string context, string message)
        {
            // Same layout as Debug, targeting the Java info method.
            IntPtr native_context = JNIEnv.NewString (context);
            IntPtr native_message = JNIEnv.NewString (message);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_context);
                __args [1] = new JniArgumentValue (native_message);
                // Calls the Java info method.
                _members.StaticMethods.InvokeVoidMethod ("info.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_context);
                JNIEnv.DeleteLocalRef (native_message);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='removeCustomData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("removeCustomData", "(Ljava/lang/String;)V", "")]
        public static unsafe void RemoveCustomData (string key)
        {
            // Takes only the key, so the single local reference is the only one to free.
            IntPtr native_key = JNIEnv.NewString (key);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_key);
                // One-argument static call matching (Ljava/lang/String;)V.
                _members.StaticMethods.InvokeVoidMethod ("removeCustomData.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_key);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaLogger']/method[@name='warn' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("warn", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Warn (string context, string message)
        {
            // Same layout as Debug. The Java target is named warn, not warning.
            IntPtr native_context = JNIEnv.NewString (context);
            IntPtr native_message = JNIEnv.NewString (message);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_context);
                __args [1] = new JniArgumentValue (native_message);
                // Calls the Java warn method with context then message.
                _members.StaticMethods.InvokeVoidMethod ("warn.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_context);
                JNIEnv.DeleteLocalRef (native_message);
            }
        }
    }
}
