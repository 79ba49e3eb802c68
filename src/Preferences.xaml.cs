using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Speech.Synthesis;
using System.Windows.Data;

namespace Mega_Lotto
{
    /// <summary>
    /// Interaction logic for Preferences.xaml
    /// </summary>
    public partial class Preferences :
        Window,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property bound in the window changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, SoundPlayer> demoClips;
        private SoundPlayer selectedClip;
        private SpeechSynthesizer synthesizer = new SpeechSynthesizer();
        private string[] settingNames;
        private List<RadioButton> preferencesRadioButtons;
        private string displayedStatusMessage = string.Empty;
        private List<string> tabItemHeaders = new List<string>();
        private List<object> tabItemTagAccessors = new List<object>();
        private Color messageBrushColor = Colors.MediumBlue;
        private Color currentPrefsShown = Colors.MediumBlue;
        private Color noChanges = Colors.Red;
        private Color changesSaved = Colors.DarkGreen;
        private string soundsTabTag = "Your current preferences are shown";
        private string autoStartTabTag = "Your current preference is shown";
        private string hintsTabTag = "Your current preference is shown";
        private Dictionary<string, bool> currentPreferences = new Dictionary<string, bool>();
        private Properties.Settings settings;
        private DialogWindow PrefWindowDialog;
        private TabControl tabControl;
        private Binding tabBinding = new Binding();
        private Binding accessorBinding;
        public bool betWindowOpened = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public Preferences()
        {
            PrefWindowDialog = new DialogWindow();

            //convenient that instead of using string to access properties using the Settings class via: settings[stringvalue]
            settings = Properties.Settings.Default;

            demoClips = new Dictionary<string, SoundPlayer>();

            //used to detect changes when saving.
            preferencesRadioButtons = new List<RadioButton>();

            // Order matters: the first twelve names pair by index with preferencesRadioButtons,
            // and the last must be "noHints", which SavePreferences reads as the final entry.
            settingNames = new string[]
            {
                "noSounds","playForAnyWinner", "playFor150Winner", "useFloyd",
                "useLauper", "useMiller", "useXylophone", "useCharge", "useSpeech",
                "neverAutoStart","autoStart", "selectiveAutoStart", "noHints"
            };

            InitializeComponent();
            // contentWrapper's children exist only after InitializeComponent, so this search must
            // follow it; the TabControl has no x:Name.
            for (short i = 0; i < VisualTreeHelper.GetChildrenCount(contentWrapper); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(contentWrapper, i);
                if (child.GetType() == typeof(TabControl))
                {
                    tabControl = (TabControl) child;
                }
            }

            //arrange embedded sounds as a collection to choose from for this window and the user's choice
            BuildDemoClipCollection();

            new BoundsManagement(fauxTitleBarOverlay, "prefBounds", this);

            //used to bind to the TabControl.SelectedItem.Tag property to show the message of the selected tab
            tabBinding.Source = tabControl;
            // The status box shows the Tag of whichever tab is selected, which is that tab's bound
            // status text.
            tabBinding.Path = new PropertyPath("SelectedItem.Tag");
            accessorBinding = new Binding("SavePreferencesMessage");

            //Display the message of the selected tab in the TextBox at the bottom of the window
            this.StatusMessage.SetBinding(TextBox.TextProperty, tabBinding);

            // Must keep the same order as settingNames; index 9 is neverAutoStart, which
            // SavePreferences reads by position.
            preferencesRadioButtons.Add(noSounds);
            preferencesRadioButtons.Add(playForAnyWinner);
            preferencesRadioButtons.Add(playFor150Winner);
            preferencesRadioButtons.Add(useFloyd);
            preferencesRadioButtons.Add(useLauper);
            preferencesRadioButtons.Add(useMiller);
            preferencesRadioButtons.Add(useXylophone);
            preferencesRadioButtons.Add(useCharge);
            preferencesRadioButtons.Add(useSpeech);
            preferencesRadioButtons.Add(neverAutoStart);
            preferencesRadioButtons.Add(autoStart);
            preferencesRadioButtons.Add(selectiveAutoStart);

            // These add the current string values, not bindings, so later changes to the
            // properties are not reflected here.
            tabItemTagAccessors.Add(SoundsTabTagText);
            tabItemTagAccessors.Add(AutoStartTabTagText);
            tabItemTagAccessors.Add(HintsTabTagText);

            // Headers are read on Loaded, after the tab items exist.
            this.Loaded += (a, b) => BuildTabItemHeaderList(tabControl);
            // The dialog's owner is set once this window has loaded so it can sit over it.
            this.Loaded += (a, b) => { this.PrefWindowDialog.Owner = this; };
        }

        /// <summary>
        /// Raises the PropertyChanged event for the properties bound in the window.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Hide the window instead of closing it.
        /// </summary>
        private void HidePreferences(object sender,
            RoutedEventArgs e)
        {
            if (selectedClip != null)
                selectedClip.Stop();

            Hide();
        }

        /// <summary>
        /// Set the status message back to the message of the selected tab
        /// everytime the window is displayed.
        /// </summary>
        private void PreferencesVisibilityChanged(object sender,
            System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                // An empty list means the window is shown for the first time; after a save it is
                // rebuilt in SavePreferences.
                if (currentPreferences.Count == 0)
                    //*****First time opening this window, load the current preferences of the saved user settings.
                    BuildCurrentPreferecesList();

                // Each time the window is shown, the status box goes back to the selected tab's
                // message.
                RestoreInitialBinding(null, null);

                this.StatusMessageTextColor = currentPrefsShown;
            }
        }

        /// <summary>
        /// Save new bounds if window is dragged during execution.
        /// </summary>
        private void Window_Closing(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            Rect bounds = this.RestoreBounds;

            // A RestoreBounds that prints as "Empty" is not saved, so a window never placed keeps
            // the stored bounds.
            if (bounds != settings.prefBounds && bounds.ToString() != "Empty")
            {
                settings.prefBounds = bounds;
                settings.Save();
            }
        }

        /// <summary>
        /// Create a collection of the TabItem header values to identify which tab item
        /// a changed control belongs to, so the Tag text of that tab can be updated.
        /// </summary>
        private void BuildTabItemHeaderList(TabControl control)
        {
            foreach (TabItem item in control.Items)
                //needs the ToString method here to work
                tabItemHeaders.Add(item.Header.ToString());
        }

        /// <summary>
        /// Records the saved value of each preference so that changes made by the user
        /// can be detected.
        /// </summary>
        private void BuildCurrentPreferecesList()
        {
            // Cleared first so rebuilding after a save does not throw on duplicate keys.
            currentPreferences.Clear();
            for (short i = 0; i < settingNames.Length; i++)
                currentPreferences.Add(settingNames[i], (bool)settings[settingNames[i]]);
        }

        /// <summary>
        /// Save preferences if necessary and give a status message if not. Also does necessary checks:
        /// Sounds tab - nothing, AutoStart tab - registry check.
        /// </summary>
        private void SavePreferences(object sender,
            RoutedEventArgs e)
        {
            bool anyChange = false;
            short settingIndex = 0;

            // The last setting name is noHints; it is checked separately because it is a CheckBox,
            // not in the radio list.
            if (noHints.IsChecked != this.currentPreferences[settingNames[settingNames.Length - 1]])
            {
                anyChange = true;
                if (betWindowOpened)
                    PrefWindowDialog.OpenInfoMessage("FYI", "The new Hints setting will take effect when the program is restarted");
            }

            //detect pre-save RadioButton setting changes.
            if (!anyChange)
                foreach (RadioButton rb in preferencesRadioButtons)
                {
                    // settingIndex pairs each button with the setting name at the same position.
                    if (rb.IsChecked != this.currentPreferences[settingNames[settingIndex]])
                    {
                        anyChange = true;
                        break;
                    }
                    else
                        ++settingIndex;
                }

            if (anyChange)
            {
                this.SavePreferencesMessage = "Your new preferences were saved";
                this.StatusMessageTextColor = this.changesSaved;
                // The controls bind TwoWay to Settings.Default, so the values are already set;
                // only persisting is needed.
                settings.Save();

                // Compared before BuildCurrentPreferecesList so the old value is still recorded;
                // the Run key changes only when "never" was switched on or off.
                if (preferencesRadioButtons[9].IsChecked != this.currentPreferences["neverAutoStart"])
                {
                    ManageStartupKey();
                }

                //resets the collection for the next iteration within the current program run
                BuildCurrentPreferecesList();

                SoundsTabTagText = "Your current preferences are shown";
                AutoStartTabTagText = "Your current preference is shown";
                HintsTabTagText = "Your current preference is shown";
            }
            else
            {
                StatusMessageTextColor = noChanges;
                SavePreferencesMessage = "No changes were made";
            }

            //Present the message regarding the changes made by the user
            BindingOperations.ClearAllBindings(StatusMessage);
            // Switch the status box from the tab text to the save result; focusing the TabControl
            // switches it back.
            StatusMessage.SetBinding(TextBox.TextProperty, accessorBinding);
        }

        /// <summary>
        /// Bound to the GotFocus event of the TabControl, binds the TextBox at the bottom of the window
        /// back to the message of the selected tab page.
        /// </summary>
        private void RestoreInitialBinding(object sender,
            RoutedEventArgs e)
        {
            BindingOperations.ClearAllBindings(StatusMessage);
            StatusMessage.SetBinding(TextBox.TextProperty, tabBinding);
            this.StatusMessageTextColor = currentPrefsShown;
        }

        /// <summary>
        /// Detects when a user changes one of the selections in the Sounds or AutoStart tabs and updates the Tag text
        /// of the tab so the user knows which tabs had a change made and whether they were saved or not.
        /// </summary>
        private void DetectRadioChanges(object sender,
            RoutedEventArgs e)
        {
            FrameworkElement sendObj = sender as FrameworkElement;
            // The parent panel's Tag names the tab ("Sounds" or "Auto Start") and must equal that
            // tab's Header.
            FrameworkElement senderParent = (FrameworkElement)VisualTreeHelper.GetParent(sendObj);
            RadioButton radioSent = sender as RadioButton;

            //RadioButton clicked changed value
            bool newValue = (bool)radioSent.IsChecked;

            //value of it in current preferences list
            bool oldValue = currentPreferences[radioSent.Name];

            //get the tag value of the tab item where the change was detected
            string myTabItemHeaderType = (string)senderParent.Tag;

            // Comparing to the saved value means reverting a choice restores the "current"
            // message.
            if (oldValue != newValue)
            {
                if (myTabItemHeaderType == tabItemHeaders[0])
                    this.SoundsTabTagText = "Changed but not saved";
                if (myTabItemHeaderType == tabItemHeaders[1])
                    this.AutoStartTabTagText = "Changed but not saved";
            }

            if (oldValue == newValue)
            {
                if (myTabItemHeaderType == tabItemHeaders[0])
                    this.SoundsTabTagText = "Your current preferences are shown";
                if (myTabItemHeaderType == tabItemHeaders[1])
                    this.AutoStartTabTagText = "Your current preference is shown";
            }
        }

        /// <summary>
        /// Detects when a user changes the selection in the Hints tab and updates the Tag text
        /// of the tab so the user knows whether the change was saved or not.
        /// </summary>
        private void DetectCheckboxChange(object sender,
            RoutedEventArgs e)
        {
            FrameworkElement sendObj = sender as FrameworkElement;
            // The Hints panel's Tag must equal the Hints tab's Header, the third in
            // tabItemHeaders.
            FrameworkElement senderParent = (FrameworkElement)VisualTreeHelper.GetParent(sendObj);
            CheckBox checkSent = sender as CheckBox;

            //CheckBox clicked changed value
            bool newValue = (bool)checkSent.IsChecked;

            //value of it in current preferences list
            bool oldValue = currentPreferences[checkSent.Name];

            //get the tag value of the tab item where the change was detected
            string myTabItemHeaderType = (string)senderParent.Tag;

            if (oldValue != newValue)
            {
                if (myTabItemHeaderType == tabItemHeaders[2])
                    this.HintsTabTagText = "Changed but not saved";
            }

            if (oldValue == newValue)
            {
                if (myTabItemHeaderType == tabItemHeaders[2])
                    this.HintsTabTagText = "Your current preference is shown";
            }
        }

        /// <summary>
        /// Reset to default settings.
        /// </summary>
        private void ResetApplicationSettings(object sender,
            RoutedEventArgs e)
        {
            PrefWindowDialog.OpenQuestionMessage("Confirm Reset", "Are you sure you want to reset all preferences?");
            // dialogChoice is read right after OpenQuestionMessage, so that call has to return
            // only once the user chooses.
            if (PrefWindowDialog.dialogChoice == DialogWindow.DialogChoice.Yes)
            {
                // Reset restores the defaults, so the saved-value list is rebuilt from them.
                settings.Reset();
                BuildCurrentPreferecesList();
                ResetMessage.Visibility =
                    System.Windows.Visibility.Visible;
                // Disabled so the reset runs once per showing of this message.
                ResetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Create a shortcut to the program on the desktop so the user can
        /// restart the program with its icon on the desktop.
        /// </summary>
        private void RecreateDesktopShortcut(object sender,
            RoutedEventArgs e)
        {
            CreateDesktopShortcut(null, null);
            RecreateMessage.Visibility =
                System.Windows.Visibility.Visible;
            RecreateButton.IsEnabled = false;
        }

        /// <summary>
        /// Restart the app if the users wants to run it without having to do it manually.
        /// </summary>
        private void RestartApplication(object sender,
            RoutedEventArgs e)
        {
            // Only an owner that implements IMainWindow can restart; otherwise nothing happens.
            IMainWindow owner = this.Owner as IMainWindow;
            if (owner != null)
                owner.RestartRss();
        }
    }
}
