/*
 * Exposes the Java class object jni4net stored for the ApiComClass proxy in __ApiComClass.
 */
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;

namespace InvApiBasics40Library
{
    public class ApiComClass_
    {
        public static global::java.lang.Class _class
        {
            get { return global::InvApiBasics40Library.__ApiComClass.staticClass; }
        }
    }
}
