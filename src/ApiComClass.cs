/*
 * Wraps one Inventor application object that AppLoad creates. Each other method reads or writes
 * that object's active view, caption or active simulation, so AppLoad must run first.
 */
namespace InvApiBasics40Library
{
    /// <summary>
    /// Drives one Inventor session through its API. Inventor's refusals, and calls before AppLoad,
    /// raise and are forwarded to the Java caller.
    /// </summary>
    public class ApiComClass : IApiComClass
    {
        private global::Inventor.Application invApp;

        /// <summary>
        /// Read anew on each access, so it always follows the session's current active simulation.
        /// </summary>
        private global::Inventor.DynamicSimulation Simulation
        {
            get { return invApp.ActiveSimulation; }
        }

        public void AppLoad()
        {
            invApp = new global::Inventor.Application();
            invApp.Visible = true;
        }

        public void ModifyActiveView(int w, int h)
        {
            invApp.ActiveView.Width = w;
            invApp.ActiveView.Height = h;
        }

        public void ModifyCaption(string text)
        {
            invApp.Caption = text;
        }

        public double RunSimulation(int startStep, int endStep)
        {
            Simulation.Run(startStep, endStep);
            // Read after Run, so it reflects this run; if Run throws, no value is returned.
            return Simulation.Time;
        }

        public double GetSimulationLength(int startStep, int endStep)
        {
            // Scales the step span by the time per image: steps 10 to 30 with a final time of 2
            // over 40 images give 20 * 2 / 40 = 1.0.
            return (endStep - startStep) * Simulation.FinalTime / Simulation.NumberOfImages;
        }

        public int GetSimulationNumberOfSteps()
        {
            return Simulation.NumberOfImages;
        }
    }
}
