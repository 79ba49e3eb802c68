using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;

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
        /// Builds collection of demo sounds of the available sounds so
        /// the user can pick the sound to be played at win time.
        /// </summary>
        private void BuildDemoClipCollection()
        {
            //From the embedded sound clips in the Properties.Resources object,
            // builds a SoundPlayer object for each clip and populates a
            // Dictionary object with them using the key to each clip given below.
            demoClips.Add("floyd", new SoundPlayer(Mega_Lotto.Properties.Resources.pink_floyd));

            // Each key must match the Tag of a Play button in the XAML; PlayDemoClip looks clips
            // up by that Tag.
            demoClips.Add("lauper", new SoundPlayer(Mega_Lotto.Properties.Resources.lauper));

            demoClips.Add("xylophone", new SoundPlayer(Mega_Lotto.Properties.Resources.xylophone));

            demoClips.Add("charge", new SoundPlayer(Mega_Lotto.Properties.Resources.charge));

            // The "take_money" clip is the preview for the Miller choice, whose button carries
            // this key.
            demoClips.Add("take_money", new SoundPlayer(Mega_Lotto.Properties.Resources.take_money));
        }

        /// <summary>
        /// Plays the sound associated with the button clicked based on the clip's key assigned in
        /// the Tag property of the button.
        /// </summary>
        private void PlayDemoClip(object sender, RoutedEventArgs e)
        {
            FrameworkElement src = e.Source as FrameworkElement;
            // The Tag holds a clip key; a key not in demoClips throws KeyNotFoundException.
            string myKey = (string)src.Tag;

            // Remembering the clip lets PlaySpeech and HidePreferences stop it later.
            selectedClip = demoClips[myKey];
            selectedClip.Play();
        }

        /// <summary>
        /// Plays the speech message of what a user would hear at win time based on the text
        ///  message assigned in the Tag property of the button that is clicked.
        /// </summary>
        public void PlaySpeech(object sender, RoutedEventArgs e)
        {
            FrameworkElement src = e.Source as FrameworkElement;
            // For the speech button the Tag holds the words to speak, not a clip key.
            string spkWords = (string)src.Tag;

            // Stops a clip preview so it does not overlap the spoken message.
            if (selectedClip != null)
                selectedClip.Stop();

            // Speak is synchronous, so the window does not respond until the message ends.
            synthesizer.Speak(spkWords);
        }
    }
}
