using System.ComponentModel;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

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
        /// The message that appears in the TextBox at the bottom of the window
        /// that notifies the user the new preferences were saved or no changes
        /// were made.
        /// </summary>
        public string SavePreferencesMessage
        {
            get
            {
                return this.displayedStatusMessage;
            }
            set
            {
                this.displayedStatusMessage = value;
                // Raising PropertyChanged makes the StatusMessage TextBox, bound here after a
                // save, show the new text.
                OnPropertyChanged(new PropertyChangedEventArgs("SavePreferencesMessage"));
            }
        }

        /// <summary>
        /// Color object to set the color of the text in the TextBox at the bottom of the window.
        /// Bound to the TextBox in XAML.
        /// </summary>
        public Color StatusMessageTextColor
        {
            get
            {
                return messageBrushColor;
            }
            set
            {
                messageBrushColor = value;
                // The StatusMessage Foreground brush binds its Color to this property.
                OnPropertyChanged(new PropertyChangedEventArgs("StatusMessageTextColor"));
            }
        }

        /// <summary>
        /// Text of the message when the user has made changes to one of the controls in the Sounds TabItem
        /// TabPage, bound to its Tag property to reflect if the changes were saved or not.
        /// </summary>
        public string SoundsTabTagText
        {
            get
            {
                return soundsTabTag;
            }
            set
            {
                soundsTabTag = value;
                // The Sounds TabItem's Tag binds to this property, and the status box shows the
                // selected tab's Tag.
                OnPropertyChanged(new PropertyChangedEventArgs("SoundsTabTagText"));
            }
        }

        /// <summary>
        /// Text of the message when the user has made changes to one of the controls in the AutoStart
        /// TabItem TabPage, bound to its Tag property to reflect if the changes were saved or not.
        /// </summary>
        public string AutoStartTabTagText
        {
            get
            {
                return autoStartTabTag;
            }
            set
            {
                autoStartTabTag = value;
                // Bound to the Auto Start TabItem's Tag.
                OnPropertyChanged(new PropertyChangedEventArgs("AutoStartTabTagText"));
            }
        }

        /// <summary>
        /// Text of the message when the user has made changes to one of the controls in the Hints TabItem
        /// TabPage based on the HintsTab.Tag being bound to notification property changing to reflect
        /// if the changes were saved or not.
        /// </summary>
        public string HintsTabTagText
        {
            get
            {
                return hintsTabTag;
            }
            set
            {
                hintsTabTag = value;
                // Bound to the Hints TabItem's Tag.
                OnPropertyChanged(new PropertyChangedEventArgs("HintsTabTagText"));
            }
        }
    }
}
