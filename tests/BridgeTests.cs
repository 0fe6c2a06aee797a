/*
 * These tests drive the library the way a Java caller would. The fixture starts the JVM and
 * registers the proxies before any test runs. Each test builds Java objects through JNI, calls
 * interface methods by their JNI signatures, and checks the state recorded by Application. Tests
 * share the static Application.Session, so a test that needs a fresh session clears it first.
 * LoadedApiComClass fixes the simulation at 2 s over 40 images, so the expected times can be
 * worked out.
 */
using System;
using System.IO;
using InvApiBasics40Library;
using Inventor;
using net.sf.jni4net;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
using Xunit;

namespace InvApiBasics40Library.Tests
{
    /// <summary>
    /// Starts the test process's one JVM and binds the library's proxies to it.
    /// </summary>
    public sealed class JvmFixture
    {
        public JvmFixture()
        {
            string dir = AppContext.BaseDirectory;
            Bridge.CreateJVM(Path.Combine(dir, "jni4net.j.jar"), Path.Combine(dir, "InvApiBasics40Library.j4n.jar"), Path.Combine(dir, "Tests.jar"));
            // Must follow CreateJVM, since registration gets ThreadEnv, which attaches through
            // Bridge.Jvm.
            Bridge.RegisterAssembly(typeof(ApiComClass).Assembly);
        }
    }

    /// <summary>
    /// Each method called as a Java caller calls it: through JNI on the Java objects, whose natives run
    /// the library in .NET; Inventor's state is read from its stand-in.
    /// </summary>
    public sealed class BridgeTests : IClassFixture<JvmFixture>
    {
        private static JNIEnv Env
        {
            get { return JNIEnv.ThreadEnv; }
        }

        [Fact]
        public void JavaConstructorCreatesAndBindsApiComClass()
        {
            Assert.NotNull(Convertor.StrongJp2C<ApiComClass>(Env, NewJava("invapibasics40library/ApiComClass")));
        }

        [Fact]
        public void AppLoadStartsVisibleInventor()
        {
            // Cleared so the assertion can only pass on a session created by this AppLoad, not one
            // left by an earlier test.
            Application.Session = null;
            Env.CallVoidMethod(NewJava("invapibasics40library/ApiComClass"), Method("AppLoad", "()V"));
            Assert.True(Application.Session.Visible);
        }

        [Fact]
        public void ModifyCaptionSetsAnyText()
        {
            // The accented letters, CJK characters and surrogate pair check that the string
            // crosses both ways as UTF-16 with its length intact.
            Env.CallVoidMethod(LoadedApiComClass(), Method("ModifyCaption", "(Ljava/lang/String;)V"), Convertor.ParStrongC2JString(Env, "Größe – 検査 😀"));
            Assert.Equal("Größe – 検査 😀", Application.Session.Caption);
        }

        [Fact]
        public void ModifyActiveViewSetsWidthAndHeight()
        {
            Env.CallVoidMethod(LoadedApiComClass(), Method("ModifyActiveView", "(II)V"), Convertor.ParPrimC2J(1024), Convertor.ParPrimC2J(768));
            Assert.Equal((1024, 768), (Application.Session.ActiveView.Width, Application.Session.ActiveView.Height));
        }

        [Fact]
        public void GetSimulationNumberOfStepsReadsTheImages()
        {
            Assert.Equal(40, Env.CallIntMethod(LoadedApiComClass(), Method("GetSimulationNumberOfSteps", "()I")));
        }

        [Fact]
        public void GetSimulationLengthScalesTheFinalTime()
        {
            // Steps 10 to 30 at 2 s over 40 images: 20 * 2 / 40 = 1.0.
            Assert.Equal(1.0, Env.CallDoubleMethod(LoadedApiComClass(), Method("GetSimulationLength", "(II)D"), Convertor.ParPrimC2J(10), Convertor.ParPrimC2J(30)));
        }

        [Fact]
        public void RunSimulationReturnsTheTimeOfTheEndStep()
        {
            JniLocalHandle api = LoadedApiComClass();
            // The end step's time, 30 * 2 / 40 = 1.5, unlike the span length of 1.0 for the same
            // steps.
            Assert.Equal(1.5, Env.CallDoubleMethod(api, Method("RunSimulation", "(II)D"), Convertor.ParPrimC2J(10), Convertor.ParPrimC2J(30)));
            Assert.Equal(1.5, Application.Session.ActiveSimulation.Time);
        }

        [Fact]
        public void RunSimulationRefusalReachesTheJavaCaller()
        {
            JniLocalHandle api = LoadedApiComClass();
            // Start 30 after end 10 makes Run throw. The native method raises the exception in
            // Java as a RuntimeException, and Checked turns it back into an Exception whose
            // message is the Java toString.
            Exception refused = Assert.Throws<Exception>(() => Env.CallDoubleMethod(api, Method("RunSimulation", "(II)D"), Convertor.ParPrimC2J(30), Convertor.ParPrimC2J(10)));
            Assert.StartsWith("java.lang.RuntimeException: System.ArgumentOutOfRangeException: Images 30 to 10", refused.Message);
            // Still 0 because Run throws before setting Time, and this session's simulation is
            // new.
            Assert.Equal(0, Application.Session.ActiveSimulation.Time);
        }

        [Fact]
        public void JavaProxyOfDotNetImplementationCallsIt()
        {
            // Natives for the interface are registered on this class. InitProxy stores a GC handle
            // in the object so that its calls reach the ApiComClass.
            JniLocalHandle proxy = NewJava("invapibasics40library/__IApiComClass");
            Convertor.InitProxy(Env, proxy, new ApiComClass());
            Application.Session = null;
            Env.CallVoidMethod(proxy, Method("AppLoad", "()V"));
            Assert.True(Application.Session.Visible);
            // 100 is the default image count, since this session's simulation was never set.
            Assert.Equal(100, Env.CallIntMethod(proxy, Method("GetSimulationNumberOfSteps", "()I")));
        }

        [Fact]
        public void DotNetProxyOfJavaImplementationCallsIt()
        {
            // With no .NET object bound to it, the Java object is wrapped by the helper registered
            // for IApiComClass, so these calls run in Java.
            IApiComClass proxy = Convertor.FullJ2C<IApiComClass>(Env, NewJava("JavaApiComClass"));
            proxy.ModifyCaption("abc");
            Assert.Equal(3, proxy.GetSimulationNumberOfSteps());
            Assert.Equal(4.0, proxy.RunSimulation(1, 5));
        }

        private static JniLocalHandle NewJava(string className)
        {
            java.lang.Class type = Env.FindClass(className);
            return Env.NewObject(type, Env.GetMethodID(type, "<init>", "()V"));
        }

        private static MethodId Method(string name, string signature)
        {
            // The IDs come from the interface, and JNI dispatches them virtually, so one ID serves
            // every implementing class used here.
            return Env.GetMethodID(Env.FindClass("invapibasics40library/IApiComClass"), name, signature);
        }

        /// <summary>
        /// Java's new ApiComClass() after AppLoad, with the simulation set to 2 s in 40 images.
        /// </summary>
        private static JniLocalHandle LoadedApiComClass()
        {
            JniLocalHandle api = NewJava("invapibasics40library/ApiComClass");
            Env.CallVoidMethod(api, Method("AppLoad", "()V"));
            // Set after AppLoad, because AppLoad replaces Session with a simulation at the
            // defaults of 1 s over 100 images.
            Application.Session.ActiveSimulation.FinalTime = 2;
            Application.Session.ActiveSimulation.NumberOfImages = 40;
            return api;
        }
    }
}
