using System;
using System.Linq;
using System.Windows.Forms;

namespace SensoWin
{


    /// <summary>
    /// Runs the app through the Visual Basic application model, so a second launch is folded into
    /// the window that is already open.
    /// </summary>
    public class SingleInstanceController : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {

        /// <summary>
        /// the command-line arguments
        /// </summary>
        private string[] m_args = null;


        /// <summary>
        /// Constructor for the SingleInstaceController class
        /// </summary>
        public SingleInstanceController()
        {
            // With this set, a later launch hands its command line to the running instance through
            // StartupNextInstance and then ends.
            IsSingleInstance = true;
            StartupNextInstance += this_StartupNextInstance;
        }

        /// <summary>
        /// Called if an instance of the application was already started.
        /// </summary>
        /// <param name="sender">Sender is the SingleInstanceController</param>
        /// <param name="e">The event contains the command-line args of the second instance</param>
        private void this_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {

            // Create a copy of the command-line args of the second instance

            string[] cmdargs = new string[e.CommandLine.Count];
            e.CommandLine.CopyTo(cmdargs, 0);

            // Each argument after the executable path goes to the existing main form as a file to open.
            foreach (string arg in cmdargs.Skip(1))
            {
                ((MDIParent)MainForm).HandleFile(arg);
            }
        }

        /// <summary>
        /// Creates the main form
        /// </summary>
        protected override void OnCreateMainForm()
        {
            // args must be assigned before Run, because Run calls this method and the form is
            // built from them here.
            MainForm = new MDIParent(this.args);
        }


        /// <summary>
        /// the command-line arguments passed to the main form
        /// </summary>
        public string[] args
        {
            set { m_args = value; }
            get => m_args;
        }
    }




    static class Program
    {

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Element 0 is the executable path, so the main form receives it ahead of any file
            // names.
            string[] args = Environment.GetCommandLineArgs();
            Application.EnableVisualStyles();

            // use GDI+ text rendering only where a control asks for it
            Application.SetCompatibleTextRenderingDefault(false);

            // prepare the SingleInstanceController
            SingleInstanceController controller = new SingleInstanceController { args = args };

            // Show the main window
            controller.Run(args);
        }
    }
}
