using System;
using System.Windows.Forms;

namespace pDocProOriginatorDemo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // log4net takes its settings from the application configuration file, as in the
            // Automatic Originator.
            log4net.Config.XmlConfigurator.Configure();
            Application.Run(new frmOriginator1());
        }
    }
}
