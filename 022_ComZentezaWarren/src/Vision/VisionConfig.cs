/*
 * Wraps a Java configuration object that holds an on/off flag, an array of filter strings, an
 * array of int time windows and a nested Limits object with three int values. Each property reads
 * or writes its Java field directly through JNI. Arrays are converted to and from managed lists,
 * and the Limits field is resolved to its own managed peer. VisionConfig and Limits each keep
 * their own static _members table keyed by their Java class name. Each also has a no-argument
 * constructor that creates the Java object and a protected constructor that wraps an existing one,
 * and a Limits value is attached by assigning it to ViewLimit.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Vision
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']"
    [global::Android.Runtime.Register("com/zenteza/warren/vision/VisionConfig", DoNotGenerateAcw=true)]
    public class VisionConfig : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']/field[@name='aggregationFilters']"
        [global::Android.Runtime.Register("aggregationFilters")]
        public IList<string> AggregationFilters {
            get {
                // [Ljava/lang/String; is the JNI signature for a String array.
                const string __id = "aggregationFilters.[Ljava/lang/String;";
            	// The field's local reference is passed with TransferLocalRef, so FromJniHandle
            	// takes ownership of it and releases it while building the managed list.
            	return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "aggregationFilters.[Ljava/lang/String;";
            	// The managed list is turned into a Java String array held by a local reference,
            	// and that array is then stored in the field.
            	var native_value = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);
            	try {
            		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
            	} finally {
					// Freed in finally so the local reference never outlives the setter, even if
					// storing fails, while the field keeps its own reference to the array.
					JNIEnv.DeleteLocalRef (native_value);
            	}
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']/field[@name='aggregationTimeWindows']"
        [global::Android.Runtime.Register("aggregationTimeWindows")]
        public IList<int> AggregationTimeWindows {
            get {
                const string __id = "aggregationTimeWindows.[I";
            	// Ownership works as in AggregationFilters: the local reference is given to
            	// FromJniHandle, which releases it.
            	return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "aggregationTimeWindows.[I";
            	// Builds a Java int array from the managed list before it is stored in the field.
            	var native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);
            	try {
            		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
            	} finally {
					// Released on every path once the field holds the array.
					JNIEnv.DeleteLocalRef (native_value);
            	}
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']/field[@name='enabled']"
        [global::Android.Runtime.Register("enabled")]
        public bool Enabled {
            get {
                // Z is the JNI code for a Java boolean, read here as a C# bool.
                const string __id = "enabled.Z";
            	return _members.InstanceFields.GetBooleanValue (__id, this);
            }
            set {
                const string __id = "enabled.Z";
            	_members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']/field[@name='viewLimit']"
        [global::Android.Runtime.Register("viewLimit")]
        public global::Com.Zenteza.Warren.Vision.VisionConfig.Limits ViewLimit {
            get {
                // The nested class appears with $ in its JNI signature, which matches the Java
                // binary name VisionConfig$Limits.
                const string __id = "viewLimit.Lcom/zenteza/warren/vision/VisionConfig$Limits;";
            	// GetObject resolves the field's local reference to a managed Limits peer and
            	// takes ownership of the reference. When no peer exists yet, one can be built
            	// through the protected Limits constructor.
            	return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Vision.VisionConfig.Limits> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "viewLimit.Lcom/zenteza/warren/vision/VisionConfig$Limits;";
            	// Gets a local reference to the Java object behind the managed Limits value so
            	// that JNI can store it.
            	IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
            	try {
            		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
            	} finally {
					// Only the local reference is released, and the Java field keeps the Limits
					// object reachable.
					JNIEnv.DeleteLocalRef (native_value);
            	}
            }
        }

        /// <summary>
        /// This is the lookup table for the outer Java class. Limits keeps a separate table because
        /// its fields belong to a different Java class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/vision/VisionConfig", typeof (VisionConfig));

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
        /// Wraps an existing Java VisionConfig instead of creating one, and transfer says whether
        /// the handle is adopted or borrowed.
        /// </summary>
        protected VisionConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig']/constructor[@name='VisionConfig' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe VisionConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a handle is already bound, so one peer never gets two Java
            // objects.
            if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                return;

            // The constructor takes no arguments, so null stands in for the argument array in both
            // the start call and the finish call.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
            // This peer takes ownership of the new object's local reference before
            // FinishCreateInstance completes construction.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }


        // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig$Limits']"
        [global::Android.Runtime.Register("com/zenteza/warren/vision/VisionConfig$Limits", DoNotGenerateAcw=true)]
        public class Limits : global::Java.Lang.Object
        {
            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig$Limits']/field[@name='device']"
            [global::Android.Runtime.Register("device")]
            public int Device {
                get {
                    const string __id = "device.I";
                	return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "device.I";
                	_members.InstanceFields.SetValue (__id, this, value);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig$Limits']/field[@name='mobile']"
            [global::Android.Runtime.Register("mobile")]
            public int Mobile {
                get {
                    const string __id = "mobile.I";
                	return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "mobile.I";
                	_members.InstanceFields.SetValue (__id, this, value);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig$Limits']/field[@name='wifi']"
            [global::Android.Runtime.Register("wifi")]
            public int Wifi {
                get {
                    const string __id = "wifi.I";
                	return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "wifi.I";
                	_members.InstanceFields.SetValue (__id, this, value);
                }
            }

            /// <summary>
            /// JNI names nested classes with $, so this table looks up VisionConfig$Limits rather
            /// than the outer VisionConfig.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/vision/VisionConfig$Limits", typeof (Limits));

            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType report the Limits class and type to the
            /// Java.Lang.Object base, not those of the outer VisionConfig.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps a Limits object that came from Java, such as one reached through the ViewLimit
            /// getter, without creating a new one.
            /// </summary>
            protected Limits (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionConfig$Limits']/constructor[@name='VisionConfig$Limits' and count(parameter)=0]"
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public unsafe Limits () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns without creating a Java object if one is already bound to this peer.
                if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                    return;

                // Creates the Java Limits object with no arguments. The order of start, SetHandle
                // and finish must be kept so that the peer is bound before construction completes.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

        }
    }
}
