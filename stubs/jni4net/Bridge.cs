// Stand-in for jni4net 0.8's .NET runtime (no registry serves it here): a small working replacement
// written from its callers. It loads libjvm.so and starts the JVM inside this process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace net.sf.jni4net
{
    /// <summary>
    /// Starts the JVM and binds an assembly's proxies to their Java classes.
    /// </summary>
    public static unsafe class Bridge
    {
        internal static IntPtr Jvm;

        /// <summary>
        /// Starts a JVM with the given class path from JAVA_HOME, else from the java on PATH.
        /// </summary>
        public static void CreateJVM(params string[] classPath)
        {
            IntPtr* options = stackalloc IntPtr[2];
            options[0] = Marshal.StringToCoTaskMemUTF8("-Djava.class.path=" + string.Join(Path.PathSeparator, classPath));
            options[1] = IntPtr.Zero;
            InitArgs args = new InitArgs { Version = 0x00010008, OptionCount = 1, Options = options };
            IntPtr create = NativeLibrary.GetExport(NativeLibrary.Load(Path.Combine(JavaHome(), "lib", "server", "libjvm.so")), "JNI_CreateJavaVM");
            IntPtr vm, env;
            int result = ((delegate* unmanaged<IntPtr*, IntPtr*, InitArgs*, int>)create)(&vm, &env, &args);
            if (result != 0)
            {
                throw new InvalidOperationException("JNI_CreateJavaVM failed with " + result);
            }
            Jvm = vm;
        }

        /// <summary>
        /// Binds each proxy of the assembly to the Java class of its type, the .NET namespace lowercased
        /// plus the type's name: InitJNI and __Init get that class, and the natives go to it, or for an
        /// interface to the Java class named __ plus the type's name.
        /// </summary>
        public static void RegisterAssembly(Assembly assembly)
        {
            JNIEnv env = JNIEnv.ThreadEnv;
            foreach (Type proxy in assembly.GetTypes())
            {
                JavaProxyAttribute attribute = proxy.GetCustomAttribute<JavaProxyAttribute>();
                if (attribute == null)
                {
                    continue;
                }
                Type type = attribute.Type;
                string package = type.Namespace.ToLowerInvariant().Replace('.', '/') + "/";
                java.lang.Class javaClass = env.FindClass(package + type.Name);
                Invoke(proxy, "InitJNI", env, javaClass);
                List<JNINativeMethod> natives = (List<JNINativeMethod>)Invoke(proxy, "__Init", env, javaClass);
                env.RegisterNatives(type.IsInterface ? env.FindClass(package + "__" + type.Name) : javaClass, natives);
                Convertor.Helpers[type] = (IConstructionHelper)Activator.CreateInstance(proxy.GetNestedType("ContructionHelper", BindingFlags.NonPublic));
            }
        }

        private static object Invoke(Type proxy, string method, params object[] args)
        {
            return proxy.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        private static string JavaHome()
        {
            string home = Environment.GetEnvironmentVariable("JAVA_HOME");
            if (!string.IsNullOrEmpty(home))
            {
                return home;
            }
            string java = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator).Select(dir => Path.Combine(dir, "java")).First(File.Exists);
            return Path.GetDirectoryName(Path.GetDirectoryName(File.ResolveLinkTarget(java, true)?.FullName ?? java));
        }

        /// <summary>
        /// JNI's JavaVMInitArgs.
        /// </summary>
        private struct InitArgs
        {
            public int Version;
            public int OptionCount;
            public IntPtr* Options;
            public byte IgnoreUnrecognized;
        }
    }
}

namespace net.sf.jni4net.attributes
{
    /// <summary>
    /// Marks a proxy with the .NET type that it binds to Java, and the type that holds its Java class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaProxyAttribute : Attribute
    {
        public JavaProxyAttribute(Type type, Type staticType)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// Marks a proxy as the .NET wrapper of the Java objects of the same type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ClrWrapperAttribute : Attribute
    {
        public ClrWrapperAttribute(Type type, Type staticType)
        {
        }
    }
}

namespace net.sf.jni4net.inj
{
    /// <summary>
    /// The .NET side of the Java interface that marks a Java object standing for a .NET object.
    /// </summary>
    public interface IClrProxy
    {
    }
}

namespace java.lang
{
    /// <summary>
    /// The .NET proxy of a Java object: it keeps a global reference to it.
    /// </summary>
    public class Object : IJvmProxy
    {
        internal JniLocalHandle jvmHandle;

        protected Object(JNIEnv env)
        {
        }

        public JNIEnv Env
        {
            get { return JNIEnv.ThreadEnv; }
        }

        public JniLocalHandle JvmHandle
        {
            get { return jvmHandle; }
        }
    }

    /// <summary>
    /// The .NET proxy of a Java class.
    /// </summary>
    public sealed class Class : Object
    {
        internal Class(JniLocalHandle globalRef) : base(null)
        {
            jvmHandle = globalRef;
        }
    }
}
