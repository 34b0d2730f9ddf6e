using System;
using rentenix.UI.View;

namespace rentenix
{
    static class Program
    {
        /// <summary>
        /// Starts the call-exchange client: the application with its main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new App().Run(new MainWindow());
        }
    }
}
