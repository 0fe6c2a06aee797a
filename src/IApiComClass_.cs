/*
 * Returns the java.lang.Class that __IApiComClass.InitJNI stored for the IApiComClass proxy; it is
 * null until that runs.
 */
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;

namespace InvApiBasics40Library
{
    public class IApiComClass_
    {
        
        public static global::java.lang.Class _class
        {
            get
            {
                return global::InvApiBasics40Library.__IApiComClass.staticClass;
            }
        }
    }
}
