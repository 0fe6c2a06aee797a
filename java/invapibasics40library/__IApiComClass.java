package invapibasics40library;

/** Java proxy of a .NET object that implements IApiComClass: each method runs in .NET. */
public class __IApiComClass extends system.Object implements IApiComClass {
    public native void AppLoad();

    public native void ModifyActiveView(int w, int h);

    public native void ModifyCaption(String text);

    public native double RunSimulation(int startStep, int endStep);

    public native double GetSimulationLength(int startStep, int endStep);

    public native int GetSimulationNumberOfSteps();
}
