// Plain stand-in for the API of the Inventor CAD host, which is not rebuilt here: it keeps the state
// that the library sets and reads, and writes one console line for each change it is told of.
using System;

namespace Inventor
{
    /// <summary>
    /// A started Inventor session.
    /// </summary>
    public class Application
    {
        private bool visible;

        private string caption;

        public Application()
        {
            Session = this;
            Tell("started");
        }

        /// <summary>
        /// The last started session, for the example and tests to read and set.
        /// </summary>
        public static Application Session { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Tell("visible " + value); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Tell("caption " + value); }
        }

        public View ActiveView { get; } = new View();

        /// <summary>
        /// The dynamic simulation of the active assembly.
        /// </summary>
        public DynamicSimulation ActiveSimulation { get; } = new DynamicSimulation();

        internal static void Tell(string change)
        {
            Console.WriteLine("Inventor: " + change);
        }
    }

    /// <summary>
    /// The active view of a session.
    /// </summary>
    public class View
    {
        private int width;

        private int height;

        public int Width
        {
            get { return width; }
            set { width = value; Application.Tell("view width " + value); }
        }

        public int Height
        {
            get { return height; }
            set { height = value; Application.Tell("view height " + value); }
        }
    }

    /// <summary>
    /// A dynamic simulation: FinalTime seconds shown in NumberOfImages steps (images).
    /// </summary>
    public class DynamicSimulation
    {
        private double finalTime = 1;

        private int numberOfImages = 100;

        public double FinalTime
        {
            get { return finalTime; }
            set { finalTime = value; Application.Tell("simulation final time " + value + " s"); }
        }

        public int NumberOfImages
        {
            get { return numberOfImages; }
            set { numberOfImages = value; Application.Tell("simulation images " + value); }
        }

        /// <summary>
        /// The simulated time that the last run reached.
        /// </summary>
        public double Time { get; private set; }

        /// <summary>
        /// Runs from one image to another and stops at the end image's time.
        /// </summary>
        public void Run(int startImage, int endImage)
        {
            if (startImage < 0 || endImage > numberOfImages || startImage > endImage)
            {
                throw new ArgumentOutOfRangeException(nameof(startImage), "Images " + startImage + " to " + endImage + " are not a run within 0.." + numberOfImages);
            }
            Time = endImage * finalTime / numberOfImages;
            Application.Tell("simulation ran images " + startImage + " to " + endImage + ", time " + Time + " s");
        }
    }
}
