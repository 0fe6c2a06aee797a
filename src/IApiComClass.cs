namespace InvApiBasics40Library
{
    /// <summary>
    /// What a Java program asks of Inventor through the bridge.
    /// </summary>
    public interface IApiComClass
    {
        /// <summary>
        /// Starts Inventor and makes it visible.
        /// </summary>
        void AppLoad();

        void ModifyActiveView(int w, int h);

        void ModifyCaption(string text);

        /// <summary>
        /// Runs the simulation from one step to another and returns the simulated time reached.
        /// </summary>
        double RunSimulation(int startStep, int endStep);

        /// <summary>
        /// The simulated time in seconds from one step to another.
        /// </summary>
        double GetSimulationLength(int startStep, int endStep);

        int GetSimulationNumberOfSteps();
    }
}
