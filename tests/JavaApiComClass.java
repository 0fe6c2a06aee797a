/** A Java implementation of IApiComClass, for .NET to call through its proxy. */
public class JavaApiComClass implements invapibasics40library.IApiComClass {
    private String caption = "";

    public void AppLoad() {
    }

    public void ModifyActiveView(int w, int h) {
    }

    public void ModifyCaption(String text) {
        caption = text;
    }

    public double RunSimulation(int startStep, int endStep) {
        return endStep - startStep;
    }

    public double GetSimulationLength(int startStep, int endStep) {
        return endStep - startStep;
    }

    public int GetSimulationNumberOfSteps() {
        return caption.length();
    }
}
