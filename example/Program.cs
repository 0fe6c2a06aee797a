using System;
using System.IO;
using net.sf.jni4net;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace Example
{
    /// <summary>
    /// jni4net's host part for Example.java: starts the JVM, binds the library's proxies, then runs
    /// Example.main with this program's arguments.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string dir = AppContext.BaseDirectory;
            Bridge.CreateJVM(Path.Combine(dir, "jni4net.j.jar"), Path.Combine(dir, "InvApiBasics40Library.j4n.jar"), Path.Combine(dir, "Example.jar"));
            Bridge.RegisterAssembly(typeof(InvApiBasics40Library.ApiComClass).Assembly);
            JNIEnv env = JNIEnv.ThreadEnv;
            java.lang.Class example = env.FindClass("Example");
            env.CallStaticVoidMethod(example, env.GetStaticMethodID(example, "main", "([Ljava/lang/String;)V"), Convertor.ParStrongC2JString(env, args));
        }
    }
}
