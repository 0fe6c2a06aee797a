package invapibasics40library;

/** What a Java program asks of Inventor through the .NET library. */
public interface IApiComClass {
    void AppLoad();

    void ModifyActiveView(int w, int h);

    void ModifyCaption(String text);

    double RunSimulation(int startStep, int endStep);

    double GetSimulationLength(int startStep, int endStep);

    int GetSimulationNumberOfSteps();
}
