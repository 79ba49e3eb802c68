/*
 * Runs start-up checks through one multicast delegate: invoking compatibility calls the
 * single-instance test, the Windows product-name test and CompatibilityStatus, in that order. A
 * test that finds a problem shows a message box and increments compatibilityErrors. Because a
 * multicast delegate returns the value of its last target, the caller receives
 * CompatibilityStatus's answer, which is false when any test counted an error.
 */
using System;
using System.Windows;
using System.Threading;
using Microsoft.Win32;


namespace Compatibility
{
    /// <summary>
    /// This class is for testing software for compatibility.
    /// If incompatibilty we're found an error
    /// message would be pumped.
    /// </summary>
    class VouchSafe
    {
        public delegate Boolean VouchSafeDelegate();
        public VouchSafeDelegate
        compatibility;

        private short compatibilityErrors;
        MessageBoxResult result;

        /// <summary>
        /// Constructor to set what is being tested for at
        /// this time.
        /// </summary>
        public VouchSafe()
        {
            // CompatibilityStatus must be added last so that it sees the counts left by the tests
            // before it.
            compatibility
                += Test_ForAlreadyRunning;
            compatibility += Test_ForWindowsProductName;
            compatibility += CompatibilityStatus;
            compatibilityErrors = 0;
        }

        private Boolean Test_ForAlreadyRunning()
        {
            string mutexName = "c0a76b5a-10ab-45y5-b9d9-d693faa6e7z9";
            try
            {
                // OpenExisting succeeds only if another process has already created the named
                // mutex; when it throws, this instance creates and owns the mutex and keeps a
                // reference to it in the static field.
                Mutex.OpenExisting(mutexName);
            }
            catch
            {
                mutex = new Mutex(true, mutexName);
                return true;
            }

            MessageBox.Show("The program is already running");
            compatibilityErrors += 1;
            return true;

        }

        private Boolean Test_ForWindowsProductName()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey currentVersionKey = localMachine.OpenSubKey
                ("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
            string productName = currentVersionKey.GetValue("ProductName").ToString();
            currentVersionKey.Close();
            // A product name containing "Windows XP" counts as an error once the user confirms the
            // message.
            if (productName.IndexOf("Windows XP") != -1)
            {
                result
                    =
                    MessageBox.Show
                    ("You need Windows Vista, 7 or 8 \nto use this program."
                    , "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (result == MessageBoxResult.OK)
                    compatibilityErrors += 1;
                return true;
            }
            return true;
        }

        private Boolean CompatibilityStatus()
        {
            if (compatibilityErrors != 0)
            {
                return false;
            }
            return true;
        }
        private static Mutex mutex;

    }
}
