// Stand-in for jni4net 0.8's .NET runtime (no registry serves it here): a small working replacement
// written from its callers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using net.sf.jni4net.jni;

namespace net.sf.jni4net.utils
{
    /// <summary>
    /// A JNI object reference as it crosses between Java and .NET.
    /// </summary>
    public struct JniLocalHandle : IJvmProxy
    {
#pragma warning disable CS0649 // Set only by the JVM, in the results and arguments of JNI calls.
        internal IntPtr handle;
#pragma warning restore CS0649

        JniLocalHandle IJvmProxy.JvmHandle
        {
            get { return this; }
        }
    }

    /// <summary>
    /// Makes the .NET proxy of a Java object; RegisterAssembly keeps one for each bound type.
    /// </summary>
    public interface IConstructionHelper
    {
        IJvmProxy CreateProxy(JNIEnv env);
    }

    /// <summary>
    /// Turns values and objects of one side into those of the other. A Java system.Object keeps the GC
    /// handle of the .NET object it stands for in its clrHandle field.
    /// </summary>
    public static class Convertor
    {
        internal static readonly Dictionary<Type, IConstructionHelper> Helpers = new Dictionary<Type, IConstructionHelper>();

        private static java.lang.Class clrProxy;

        private static IntPtr clrHandle;

        public static Value ParPrimC2J(int value)
        {
            return new Value { bits = value };
        }

        public static Value ParStrongC2JString(JNIEnv env, string value)
        {
            return new Value { bits = (long)env.NewString(value).handle };
        }

        /// <summary>
        /// A Java String[] argument, such as the args of a main method.
        /// </summary>
        public static Value ParStrongC2JString(JNIEnv env, string[] values)
        {
            JniLocalHandle array = env.NewObjectArray(values.Length, env.FindClass("java/lang/String"));
            for (int i = 0; i < values.Length; i++)
            {
                env.SetObjectArrayElement(array, i, env.NewString(values[i]));
            }
            return new Value { bits = (long)array.handle };
        }

        public static string StrongJ2CString(JNIEnv env, JniLocalHandle value)
        {
            return env.GetString(value);
        }

        /// <summary>
        /// Binds a Java system.Object to the .NET object it stands for.
        /// </summary>
        public static void InitProxy(JNIEnv env, JniLocalHandle obj, object real)
        {
            env.SetLongField(obj, ClrHandle(env), GCHandle.ToIntPtr(GCHandle.Alloc(real)).ToInt64());
        }

        /// <summary>
        /// The .NET object that InitProxy bound to a Java system.Object.
        /// </summary>
        public static T StrongJp2C<T>(JNIEnv env, JniLocalHandle obj)
        {
            return (T)GCHandle.FromIntPtr(new IntPtr(env.GetLongField(obj, ClrHandle(env)))).Target;
        }

        /// <summary>
        /// The .NET object bound to a Java object, or else a .NET proxy of the Java object made by the
        /// helper registered for T.
        /// </summary>
        public static T FullJ2C<T>(JNIEnv env, JniLocalHandle obj)
        {
            IntPtr field = ClrHandle(env);
            if (env.IsInstanceOf(obj, clrProxy) && env.GetLongField(obj, field) != 0)
            {
                return StrongJp2C<T>(env, obj);
            }
            java.lang.Object proxy = (java.lang.Object)Helpers[typeof(T)].CreateProxy(env);
            proxy.jvmHandle = env.NewGlobalRef(obj);
            return (T)(object)proxy;
        }

        private static IntPtr ClrHandle(JNIEnv env)
        {
            if (clrProxy == null)
            {
                java.lang.Class type = env.FindClass("system/Object");
                clrHandle = env.GetFieldID(type, "clrHandle", "J");
                clrProxy = type;
            }
            return clrHandle;
        }
    }
}
