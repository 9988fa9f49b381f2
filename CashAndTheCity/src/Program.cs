using System;
using System.Reflection;
using System.Windows.Forms;

using CashFlowPlanner.App;
using JaldeTec.App;
using CashAndTheCity.Forms;

namespace CashAndTheCity
{
    static class Program
    {
        /// <summary>
        /// Starts the free edition: the application object (settings, install data, run log), the
        /// culture chosen in the settings, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new CYRIDORApplicationWin(CYRIDORSolutionType.Free, Assembly.GetExecutingAssembly());
            CYRIDORApplication.TheInstance.SetCulture();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
