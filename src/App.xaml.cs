using System.Windows;

namespace Mega_Lotto
{

    public partial class App : Application
    {
        public static string[] commandLine;
        /// <summary>
        /// Event fires when windows app starts.
        /// </summary>

        protected override void OnStartup(StartupEventArgs e)
        {
            // Saved before base startup so the window created from StartupUri can read the
            // arguments.
            commandLine = e.Args;

            base.OnStartup(e);


        }
    }
}
