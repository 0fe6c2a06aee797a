/*
 * Bridges the IApiComClass interface between CLR and Java in both directions through jni4net. In
 * the CLR-to-Java direction, an __IApiComClass wraps a Java object that implements the interface,
 * and its public methods forward each call to Java using method IDs that InitJNI looks up once. In
 * the Java-to-CLR direction, the entry points that __Init registers convert the Java object to an
 * IApiComClass with FullJ2C and call it, turning CLR exceptions into Java exceptions. InitJNI has
 * to run before any public method is used, because the cached method IDs are unset until then.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace InvApiBasics40Library
{
    /// <summary>
    /// These attributes link IApiComClass to this proxy and to the IApiComClass_ class holder, so
    /// jni4net can choose this type when it wraps a Java object as IApiComClass.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::InvApiBasics40Library.IApiComClass), typeof(global::InvApiBasics40Library.IApiComClass_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::InvApiBasics40Library.IApiComClass), typeof(global::InvApiBasics40Library.IApiComClass_))]
    internal sealed class __IApiComClass : global::java.lang.Object, IApiComClass
    {
        /// <summary>
        /// Java class handle stored by InitJNI; every method ID below is resolved against it.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        
        /// <summary>
        /// Method IDs used to call the Java interface methods from CLR code. InitJNI fills each
        /// one, and a JNI method ID stays valid while its class stays loaded.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_AppLoad0;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyActiveView1;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyCaption2;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_RunSimulation3;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_GetSimulationLength4;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_GetSimulationNumberOfSteps5;
        
        /// <summary>
        /// Only ContructionHelper creates instances, each one around an existing Java object.
        /// </summary>
        private __IApiComClass(global::net.sf.jni4net.jni.JNIEnv __env) : 
                base(__env)
        {
        }
        
        /// <summary>
        /// The class is stored first because every lookup below reads it. Each lookup uses the same
        /// name and JNI signature as the matching __Init entry, and these must match the Java
        /// interface or the lookup fails.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            global::InvApiBasics40Library.__IApiComClass.staticClass = @__class;
            global::InvApiBasics40Library.__IApiComClass.j4n_AppLoad0 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "AppLoad", "()V");
            global::InvApiBasics40Library.__IApiComClass.j4n_ModifyActiveView1 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "ModifyActiveView", "(II)V");
            global::InvApiBasics40Library.__IApiComClass.j4n_ModifyCaption2 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "ModifyCaption", "(Ljava/lang/String;)V");
            global::InvApiBasics40Library.__IApiComClass.j4n_RunSimulation3 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "RunSimulation", "(II)D");
            global::InvApiBasics40Library.__IApiComClass.j4n_GetSimulationLength4 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "GetSimulationLength", "(II)D");
            global::InvApiBasics40Library.__IApiComClass.j4n_GetSimulationNumberOfSteps5 = @__env.GetMethodID(global::InvApiBasics40Library.__IApiComClass.staticClass, "GetSimulationNumberOfSteps", "()I");
        }
        
        /// <summary>
        /// Calls AppLoad on the wrapped Java object. The local frame frees any JNI local references
        /// made during the call once it is disposed.
        /// </summary>
        public void AppLoad()
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
            {
                @__env.CallVoidMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_AppLoad0);
            }
        }
        
        public void ModifyActiveView(int @w, int @h)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
            {
                // ParPrimC2J packs each int into a JNI argument value, so w and h reach Java
                // unchanged.
                @__env.CallVoidMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_ModifyActiveView1, global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@w), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@h));
            }
        }
        
        public void ModifyCaption(string @text)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12))
            {
                // ParStrongC2JString makes a Java string local reference from text; disposing the
                // local frame after the call releases it.
                @__env.CallVoidMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_ModifyCaption2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @text));
            }
        }
        
        public double RunSimulation(int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
            {
                // The return sits inside the using block, and C# reads the result before it
                // disposes the frame, so the double Java returned is not lost.
                return @__env.CallDoubleMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_RunSimulation3, global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@startStep), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@endStep));
            }
        }
        
        public double GetSimulationLength(int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
            {
                // This follows the RunSimulation path but uses the GetSimulationLength ID. Both
                // methods share the (II)D signature, so swapping the two IDs would quietly call
                // the other Java method.
                return @__env.CallDoubleMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_GetSimulationLength4, global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@startStep), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(@endStep));
            }
        }
        
        public int GetSimulationNumberOfSteps()
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__local_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
            {
                return @__env.CallIntMethod(this, global::InvApiBasics40Library.__IApiComClass.j4n_GetSimulationNumberOfSteps5);
            }
        }
        
        /// <summary>
        /// Six entries, one per interface member, with names and signatures matching the InitJNI
        /// lookups. Unlike __ApiComClass.__Init, there is no constructor entry.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            global::System.Type proxyType = typeof(global::InvApiBasics40Library.__IApiComClass);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> nativeMethods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "AppLoad", "AppLoad0", "()V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "ModifyActiveView", "ModifyActiveView1", "(II)V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "ModifyCaption", "ModifyCaption2", "(Ljava/lang/String;)V"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "RunSimulation", "RunSimulation3", "(II)D"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "GetSimulationLength", "GetSimulationLength4", "(II)D"));
            nativeMethods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(proxyType, "GetSimulationNumberOfSteps", "GetSimulationNumberOfSteps5", "()I"));
            return nativeMethods;
        }
        
        /// <summary>
        /// Called from Java on an object that implements the interface. FullJ2C converts __obj to
        /// an IApiComClass, while __ApiComClass instead requires an ApiComClass already bound
        /// through StrongJp2C.
        /// </summary>
        private static void AppLoad0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                @__real.AppLoad();
            }
            catch (global::System.Exception __ex)
            {
                // ThrowExisting raises any CLR exception in Java rather than letting it escape
                // across the native boundary.
                @__env.ThrowExisting(__ex);
            }
        }
        
        private static void ModifyActiveView1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @w, int @h)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                // w and h reach the CLR implementation exactly as Java passed them.
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                @__real.ModifyActiveView(@w, @h);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        
        private static void ModifyCaption2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @text)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                // The Java string handle is converted to a .NET string before ModifyCaption runs.
                @__real.ModifyCaption(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @text));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        
        private static global::System.Double RunSimulation3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // __return_ stays 0.0 if the call throws, and Java gets that value along with the
            // pending exception.
            global::System.Double @__return_ = default(global::System.Double);
            try
            {
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                @__return_ = @__real.RunSimulation(@startStep, @endStep);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        private static global::System.Double GetSimulationLength4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int @startStep, int @endStep)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // Same default of 0.0 on failure as RunSimulation3.
            global::System.Double @__return_ = default(global::System.Double);
            try
            {
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                @__return_ = @__real.GetSimulationLength(@startStep, @endStep);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        private static int GetSimulationNumberOfSteps5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // Returns 0 on failure, with the exception pending in Java.
            int @__return_ = default(int);
            try
            {
                global::InvApiBasics40Library.IApiComClass @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::InvApiBasics40Library.IApiComClass>(@__env, @__obj);
                @__return_ = @__real.GetSimulationNumberOfSteps();
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
            return @__return_;
        }
        
        /// <summary>
        /// jni4net uses this helper to wrap a Java object as an __IApiComClass; it is the only
        /// place the private constructor is called.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new global::InvApiBasics40Library.__IApiComClass(@__env);
            }
        }
    }
}
