using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Mega_Lotto
{
    /// <summary>
    /// The Bet Manager: up to ten bets and the period they are played for. MainWindow creates one
    /// and hides it instead of closing it, so the same window is reused while the program runs.
    /// </summary>
    public partial class Bets : Window
    {
        private Properties.Settings settings;
        private TextBox[] betBoxes;
        private DateTime nullRefDate = new DateTime(2013, 1, 1);

        /// <summary>
        /// Constructor
        /// </summary>
        public Bets()
        {
            settings = Properties.Settings.Default;

            InitializeComponent();

            // Box i holds setting "bet_" + (i + 1), the names MainWindow's betSetting lists.
            betBoxes = new TextBox[] { bet_1, bet_2, bet_3, bet_4, bet_5, bet_6, bet_7, bet_8, bet_9, bet_10 };

            // Read only here, so a new Hints setting takes effect when the program is restarted.
            if (settings.noHints)
                betHint.Visibility = Visibility.Collapsed;

            new BoundsManagement(fauxTitleBarOverlay, "betBounds", this);
        }

        /// <summary>
        /// Fills the window from the settings each time it opens, since the timer may have cleared
        /// the bets and the play period after the last drawing of the period.
        /// </summary>
        public void PopulateData()
        {
            for (int i = 0; i < betBoxes.Length; i++)
                betBoxes[i].Text = (string)settings["bet_" + (i + 1)];

            playFor_0.IsChecked = settings.playFor_0;
            playThrough.IsChecked = !settings.playFor_0;

            // An unset play-through date shows the next drawing's date.
            DateTime shownDate = settings.playThroughDate == nullRefDate
                ? settings.nextDrawingDateTime.Date : settings.playThroughDate;
            playThroughCalendar.SelectedDate = shownDate;
            playThroughCalendar.DisplayDate = shownDate;
        }

        /// <summary>
        /// Writes the bets and the play period back. The timer clears the bets after the first
        /// drawing past playThroughDate, so next drawing only stores that drawing's date.
        /// </summary>
        private void SaveBets(object sender,
            RoutedEventArgs e)
        {
            for (int i = 0; i < betBoxes.Length; i++)
                settings["bet_" + (i + 1)] = betBoxes[i].Text.Trim();

            settings.playFor_0 = playFor_0.IsChecked == true;
            if (settings.playFor_0)
                settings.playThroughDate = settings.nextDrawingDateTime.Date;
            else
                settings.playThroughDate = playThroughCalendar.SelectedDate ?? settings.nextDrawingDateTime.Date;

            settings.Save();
        }

        /// <summary>
        /// A click on a day leaves the mouse captured by the calendar, which would swallow the next
        /// click, on Save for one; releasing the capture lets that click through.
        /// </summary>
        private void ReleaseCalendarCapture(object sender,
            MouseButtonEventArgs e)
        {
            if (Mouse.Captured is CalendarItem)
                Mouse.Capture(null);
        }

        /// <summary>
        /// Hide the window instead of closing it.
        /// </summary>
        private void HideBets(object sender,
            RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Save new bounds if window is dragged during execution.
        /// </summary>
        private void Window_Closing(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            Rect bounds = this.RestoreBounds;

            if (bounds != settings.betBounds && bounds.ToString() != "Empty")
            {
                settings.betBounds = bounds;
                settings.Save();
            }
        }
    }
}
