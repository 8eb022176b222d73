/*
 * Binds a Java constants class so C# can read its one string constant, registered under its Java
 * field name. A second, obsolete subclass has a private constructor, so it cannot be instantiated,
 * and any remaining use of it is a compile error.
 */
using System;
using Android.Runtime;

namespace Com.Zenteza.Warren.Utility {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='Constants']"
	[global::Android.Runtime.Register ("com/zenteza/warren/utility/Constants", DoNotGenerateAcw=true)]
	public abstract class Constants : global::Java.Lang.Object {

		[Register ("APP_ID")]
		public const string AppId = "appId";

		/// <summary>
		/// The internal constructor stops code outside this assembly from subclassing the binding.
		/// </summary>
		internal Constants ()
		{
		}
	}
}

namespace Com.Zenteza.Warren.Utility {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='Constants']"
	[global::Android.Runtime.Register ("com/zenteza/warren/utility/Constants", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'Constants' type. This type will be removed in a future release.", true)]
	public abstract class ConstantsConsts : Constants {
		
		private ConstantsConsts ()
		{
		}
	}
}
