using System;
using System.Linq;
using rentenix.Data.Connect;
using rentenix.Service;
using rentenix.UI.View;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace rentenix
{
    static class Program
    {
        /// <summary>
        /// Starts the call-exchange client: rentenix &lt;login&gt; &lt;password&gt; [office id]. The
        /// window opens at once and connects to the office's server (Call-exchange.offices) in the
        /// background; without a login it opens unconnected.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The core's lists and commands send through Global.Commander: this client's commander;
            // they log through Global.Logger: this client's log.
            cyvadex.core.Utils.Global.Logger = AlleRixLogger.Instance;
            cyvadex.core.Utils.Global.Commander = ConnectManager.Commander;
            var window = new MainWindow();
            if (args.Length >= 2)
            {
                ConnectManager.Init(args[0], args[1], args[1], null);
                var office = args.Length > 2 ? AlleRixOfficesManager.GetOfficeById(args[2]) : AlleRixOfficesManager.Offices.FirstOrDefault();
                if (office != null)
                {
                    ConnectManager.CurrentIdCity = office.IdCity;
                    window.Connect(office);
                }
            }
            new App().Run(window);
        }
    }
}
