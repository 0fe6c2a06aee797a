import invapibasics40library.ApiComClass;

/** Drives Inventor from Java. Arguments: caption, view width, view height, start step, end step. */
public class Example {
    public static void main(String[] args) {
        int startStep = Integer.parseInt(args[3]);
        int endStep = Integer.parseInt(args[4]);
        ApiComClass inventor = new ApiComClass();
        inventor.AppLoad();
        inventor.ModifyCaption(args[0]);
        inventor.ModifyActiveView(Integer.parseInt(args[1]), Integer.parseInt(args[2]));
        System.out.println("Steps: " + inventor.GetSimulationNumberOfSteps());
        System.out.println("Length: " + inventor.GetSimulationLength(startStep, endStep) + " s");
        System.out.println("Reached: " + inventor.RunSimulation(startStep, endStep) + " s");
    }
}
