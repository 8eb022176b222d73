using System;
using Android.Runtime;

namespace Com.Zenteza.Warren.Persistence {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='DBAdapter']"
	[Register ("com/zenteza/warren/persistence/DBAdapter", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IDBAdapter : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='DBAdapter']/method[@name='fromContentValues' and count(parameter)=1 and parameter[1][@type='android.content.ContentValues']]"
		[Register ("fromContentValues", "(Landroid/content/ContentValues;)Ljava/lang/Object;", "GetFromContentValues_Landroid_content_ContentValues_Handler:Com.Zenteza.Warren.Persistence.IDBAdapterInvoker, lorlabex")]
		Java.Lang.Object FromContentValues (global::Android.Content.ContentValues p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='DBAdapter']/method[@name='tableName' and count(parameter)=0]"
		[Register ("tableName", "()Ljava/lang/String;", "GetTableNameHandler:Com.Zenteza.Warren.Persistence.IDBAdapterInvoker, lorlabex")]
		string TableName ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.persistence']/interface[@name='DBAdapter']/method[@name='toContentValues' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("toContentValues", "(Ljava/lang/Object;)Landroid/content/ContentValues;", "GetToContentValues_Ljava_lang_Object_Handler:Com.Zenteza.Warren.Persistence.IDBAdapterInvoker, lorlabex")]
		global::Android.Content.ContentValues ToContentValues (global::Java.Lang.Object p0);

	}
}
