/*
 * Lets Java code create and drive a CLR ApiComClass object through jni4net. __Init lists the
 * native entry points the JVM binds, and InitJNI keeps the Java class object. Each entry point
 * wraps the raw JNIEnv pointer, resolves the Java proxy back to the ApiComClass it wraps, calls
 * the matching IApiComClass member and turns any CLR exception into a Java exception.
 * __ctorApiComClass0 has to run for a Java object before the other entry points can resolve it,
 * because it creates the ApiComClass and attaches it to that object.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace InvApiBasics40Library
{
    /// <summary>
    /// Both attributes pair the CLR ApiComClass with the ApiComClass_ holder of its Java class, so
    /// jni4net can find this proxy when converting in either direction.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::InvApiBasics40Library.ApiComClass), typeof(global::InvApiBasics40Library.ApiComClass_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::InvApiBasics40Library.ApiComClass), typeof(global::InvApiBasics40Library.ApiComClass_))]
    internal sealed class __ApiComClass : global::java.lang.Object
    {
        /// <summary>
        /// Set by InitJNI and read through ApiComClass_._class; null until then.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        
        /// <summary>
        /// Private, so instances come only from ContructionHelper.CreateProxy.
        /// </summary>
        private __ApiComClass(global::net.sf.jni4net.jni.JNIEnv __env) : 
                base(__env)
        {
        }
        
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            global::InvApiBasics40Library.__ApiComClass.staticClass = @__class;
        }
        
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            global::System.Type proxyType = typeof(global::InvApiBasics40Library.__ApiComClass);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> nativeMethods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "AppLoad", "AppLoad0", "()V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "ModifyActiveView", "ModifyActiveView1", "(II)V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "ModifyCaption", "ModifyCaption2", "(Ljava/lang/String;)V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "RunSimulation", "RunSimulation3", "(II)D"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "GetSimulationLength", "GetSimulationLength4", "(II)D"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "GetSimulationNumberOfSteps", "GetSimulationNumberOfSteps5", "()I"));
            // The constructor entry takes the Java proxy object as an argument, because it is
            // static: its CLR method receives the class handle before the object.
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "__ctorApiComClass0", "__ctorApiComClass0", "(Lnet/sf/jni4net/inj/IClrProxy;)V"));
            return nativeMethods;
        }
        
        /// <summary>
        /// JNIEnv.Wrap gives a managed view of this thread's JNI environment pointer, and the
        /// try/catch stops CLR exceptions from crossing the native boundary.
        /// </summary>
        private static void AppLoad0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                // StrongJp2C needs __obj to be a proxy already bound to an ApiComClass by
                // __ctorApiComClass0, and the cast sends the call through the IApiComClass
                // implementation.
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                ((global::InvApiBasics40Library.IApiComClass)(__real)).AppLoad();
            }
            catch (global::System.Exception __ex)
            {
                // ThrowExisting raises the CLR exception as a pending Java exception, which Java
                // sees when this native method returns.
                @__env.ThrowExisting(__ex);
            }
        }
        
        private static void ModifyActiveView1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @w, int @h)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                ((global::InvApiBasics40Library.IApiComClass)(__real)).ModifyActiveView(@w, @h);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// StrongJ2CString turns the Java string handle into a .NET string before it reaches
        /// ModifyCaption.
        /// </summary>
        private static void ModifyCaption2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @text)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                ((global::InvApiBasics40Library.IApiComClass)(__real)).ModifyCaption(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @text));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// __return_ starts at 0.0, so the method still has a value to return when the call throws;
        /// Java gets that value along with the pending exception.
        /// </summary>
        private static global::System.Double RunSimulation3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::System.Double @__return_ = default(global::System.Double);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                @__return_ = ((global::InvApiBasics40Library.IApiComClass)(__real)).RunSimulation(@startStep, @endStep);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        /// <summary>
        /// Same shape as RunSimulation3: both ints pass through unchanged, and a failure yields 0.0
        /// plus a Java exception.
        /// </summary>
        private static global::System.Double GetSimulationLength4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::System.Double @__return_ = default(global::System.Double);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                @__return_ = ((global::InvApiBasics40Library.IApiComClass)(__real)).GetSimulationLength(@startStep, @endStep);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        /// <summary>
        /// A failure returns 0, with the exception pending in Java.
        /// </summary>
        private static int GetSimulationNumberOfSteps5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            int @__return_ = default(int);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::InvApiBasics40Library.ApiComClass>(@__env, @__obj);
                @__return_ = ((global::InvApiBasics40Library.IApiComClass)(__real)).GetSimulationNumberOfSteps();
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        /// <summary>
        /// Receives the Java proxy as __obj. It makes a fresh ApiComClass for it, and InitProxy
        /// binds the two, so later entry points called on that Java object reach this same
        /// instance.
        /// </summary>
        private static void __ctorApiComClass0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__class, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::InvApiBasics40Library.ApiComClass __real = new global::InvApiBasics40Library.ApiComClass();
                global::net.sf.jni4net.utils.Convertor.InitProxy(@__env, @__obj, __real);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// jni4net asks this helper for a CLR-side wrapper around a Java object of this class; it
        /// is the only caller of the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new global::InvApiBasics40Library.__ApiComClass(@__env);
            }
        }
    }
}
