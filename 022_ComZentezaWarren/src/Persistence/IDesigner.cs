namespace Com.Zenteza.Warren.Persistence {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='Designer']"
	[global::Android.Runtime.Register ("com/zenteza/warren/persistence/Designer", DoNotGenerateAcw=true)]
	public partial interface IDesigner : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='Designer']/method[@name='clearCache' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearCache", "()V", "GetClearCacheHandler:Com.Zenteza.Warren.Persistence.IDesignerInvoker, lorlabex")]
		void ClearCache ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='Designer']/method[@name='deleteAssets' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("deleteAssets", "(Ljava/lang/String;)V", "GetDeleteAssets_Ljava_lang_String_Handler:Com.Zenteza.Warren.Persistence.IDesignerInvoker, lorlabex")]
		void DeleteAssets (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='Designer']/method[@name='getAssetDirectory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getAssetDirectory", "(Ljava/lang/String;)Ljava/io/File;", "GetGetAssetDirectory_Ljava_lang_String_Handler:Com.Zenteza.Warren.Persistence.IDesignerInvoker, lorlabex")]
		global::Java.IO.File GetAssetDirectory (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='Designer']/method[@name='getCacheDirectory' and count(parameter)=0]"
		global::Java.IO.File CacheDirectory {
			// The Register attribute sits on the getter, not the property, because the Java side
			// has only a getCacheDirectory method; the binding exposes it as a read-only property
			// with no setter to register.
			[global::Android.Runtime.Register ("getCacheDirectory", "()Ljava/io/File;", "GetGetCacheDirectoryHandler:Com.Zenteza.Warren.Persistence.IDesignerInvoker, lorlabex")]
			get;
		}
	}
}
