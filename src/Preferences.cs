using System;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;

namespace Mega_Lotto
{
    /// <summary>
    /// The second window of the widget.
    /// </summary>
    public partial class Preferences :
        Window,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Adds the program to or removes it from the programs started when the
        /// current user logs on, based on the auto start preference.
        /// </summary>
        private void ManageStartupKey()
        {
            // The value name is the file name without ".exe", so the Run entry matches the running
            // executable's name.
            string pathToExe = Assembly.GetExecutingAssembly().Location;
            string name = Path.GetFileName(pathToExe).Replace(".exe", "");
            Microsoft.Win32.RegistryKey key =
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey
                    ("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            // Both the always and the selective choices register the program; only "never" removes
            // the entry.
            if (settings.autoStart || settings.selectiveAutoStart)
                key.SetValue(name, pathToExe);
            else
                key.DeleteValue(name, false);
            key.Close();
        }

        /// <summary>
        /// Creates the desktop shortcut to start the program with the "manual"
        /// argument to indicate that it was not started at system startup.
        /// </summary>
        public void CreateDesktopShortcut(object sender,
             RoutedEventArgs e)
        {
            // ShellLink is created through COM and cast to IShellLink to set the target, then to
            // IPersistFile to write the .lnk file.
            IShellLink link = (IShellLink)new ShellLink();

            // setup shortcut information
            string pathToExe = Assembly.GetExecutingAssembly().Location;
            link.SetDescription("Mega Lotto Widget Gold");
            link.SetPath(pathToExe);
            // The "manual" argument marks a start by the user rather than at logon.
            link.SetArguments("manual");

            // save it
            IPersistFile file = (IPersistFile)link;
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Saving over an existing shortcut of the same name replaces it, so recreating it can
            // be repeated.
            file.Save(Path.Combine(desktopPath, "Mega Lotto Widget Gold.lnk"), false);
        }

        private void OpenPayPalDonationURL(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any failure to launch the browser is ignored; the finally block still restores the
            // cursor.
            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.AppStarting;
                System.Diagnostics.Process.Start(@"https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
            }
            catch (Exception)
            {
               
            }
            finally
            {
                // Clearing the override returns control of the cursor to the elements under the
                // mouse.
                Mouse.OverrideCursor = null;
            }
        }
    }
}
