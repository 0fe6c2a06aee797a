package invapibasics40library;

/** Java proxy of a new .NET ApiComClass: each method runs in .NET. */
public class ApiComClass extends system.Object implements IApiComClass {
    public ApiComClass() {
        __ctorApiComClass0(this);
    }

    private static native void __ctorApiComClass0(net.sf.jni4net.inj.IClrProxy thiz);

    public native void AppLoad();

    public native void ModifyActiveView(int w, int h);

    public native void ModifyCaption(String text);

    public native double RunSimulation(int startStep, int endStep);

    public native double GetSimulationLength(int startStep, int endStep);

    public native int GetSimulationNumberOfSteps();
}
