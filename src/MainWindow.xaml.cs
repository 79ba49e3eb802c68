/*
 * Runs a desktop lottery widget window: a chain of System.Timers.Timer ticks fetches two RSS
 * feeds, the parsed numbers and jackpot details reach the XAML through properties that raise
 * PropertyChanged, and stored bets are scored against the saved winning numbers so that a clip or
 * a spoken message can announce a win. Each tick compares the Eastern-time clock with the
 * persisted next drawing time. Once that time has passed, it reads the results feed and schedules
 * the next drawing; before it, it reads the narrative feed and times the next tick toward the
 * drawing. The tick and both fetch methods share the retry counters and the dataRequestRetry flag,
 * and DeactivateProgram stops polling when the retries run out. The same window also shrinks to a
 * logo and back, saving its bounds in the application settings, animates its four image buttons
 * and runs a random luck meter. The constructor must finish its checks and bounds setup before
 * InitRssTimer schedules the first tick eight seconds later.
 */
using Mega_Lotto.Properties;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Timers;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Controls;
using System.Speech.Synthesis;
using System.Media;

namespace Mega_Lotto
{
    public partial class MainWindow : Window, System.ComponentModel.INotifyPropertyChanged, IMainWindow
    {
        #region winning text output members
       
        /// <summary>
        /// Backing stores for the six drawn numbers; drawNumber_mega holds the last number without
        /// the "+" marker that settings.winners uses.
        /// </summary>
        private string drawNumber_1 = string.Empty;
        private string drawNumber_2 = string.Empty;
        private string drawNumber_3 = string.Empty;
        private string drawNumber_4 = string.Empty;
        private string drawNumber_5 = string.Empty;
        private string drawNumber_mega = string.Empty;
        /// <summary>
        /// Winner count text, filled from the narrative feed only.
        /// </summary>
        private string numberOfJackpotWinners = string.Empty;
        private string nextJackpotValue = string.Empty;
        /// <summary>
        /// Starts Hidden so the word after the jackpot amount stays out of view until
        /// ParseNarrativeResponse fills NextJackpot and sets it Visible; this class only ever sets
        /// it to Visible.
        /// </summary>
        private Visibility millions = Visibility.Hidden;
        /// <summary>
        /// Chosen over the plural label when the narrative reports exactly "1" winner.
        /// </summary>
        private string winnersSingular = "Jackpot winner";
        /// <summary>
        /// Initial value of JackpotWinnersText; ParseNarrativeResponse writes the plural as a
        /// literal, not from this field.
        /// </summary>
        private string winnersText = "Jackpot winners";

        /// <summary>
        /// Each setter stores the value and raises PropertyChanged with the property name, and that
        /// event is what refreshes the bound text, so the name string must match the property
        /// exactly. Both feed parsers write DrawnNumber1 to DrawnNumber5 in draw order.
        /// </summary>
        public string DrawnNumber1
        {
            get { return drawNumber_1; }
            set
            {
                drawNumber_1 = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumber1"));
            }
        }

        public string DrawnNumber2
        {
            get { return drawNumber_2; }
            set
            {
                drawNumber_2 = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumber2"));
            }
        }

        public string DrawnNumber3
        {
            get { return drawNumber_3; }
            set
            {
                drawNumber_3 = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumber3"));
            }
        }

        public string DrawnNumber4
        {
            get { return drawNumber_4; }
            set
            {
                drawNumber_4 = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumber4"));
            }
        }

        public string DrawnNumber5
        {
            get { return drawNumber_5; }
            set
            {
                drawNumber_5 = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumber5"));
            }
        }

        /// <summary>
        /// Set from the sixth token of the results feed or from the Mega Ball segment of the
        /// narrative, in both cases without a "+" prefix.
        /// </summary>
        public string DrawnNumberMega
        {
            get { return drawNumber_mega; }
            set
            {
                drawNumber_mega = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DrawnNumberMega"));
            }
        }

        /// <summary>
        /// Only the narrative path sets this, so it keeps its old value after a results-only
        /// update.
        /// </summary>
        public string JackpotWinners
        {
            get { return numberOfJackpotWinners; }
            set
            {
                numberOfJackpotWinners = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("JackpotWinners"));
            }
        }

        /// <summary>
        /// Holds the amount, such as " $120", that the regex in ParseNarrativeResponse cuts from
        /// the jackpot segment; the word after it is shown through MillionsWord.
        /// </summary>
        public string NextJackpot
        {
            get { return nextJackpotValue; }
            set
            {
                nextJackpotValue = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("NextJackpot"));
            }
        }

        public Visibility MillionsWord
        {
            get { return millions; }
            set
            {
                millions = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MillionsWord"));
            }
        }

        /// <summary>
        /// Bound label shown beside JackpotWinners; singular or plural depending on the reported
        /// count.
        /// </summary>
        public string JackpotWinnersText
        {
            get { return winnersText; }
            set
            {
                winnersText = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("JackpotWinnersText"));
            }
        }
        #endregion winning text output members

        #region Filteration members

        /// <summary>
        /// Speaks settings.congratulations when a win is found and no clip is enabled; Speak blocks
        /// the calling timer thread until it finishes.
        /// </summary>
        private SpeechSynthesizer synthesizer = new SpeechSynthesizer();
        /// <summary>
        /// Drives all polling. Each Elapsed handler stops it first and restarts it with a new
        /// interval, so it works as a chain of single shots rather than at a fixed period.
        /// </summary>
        private Timer rssInit_timer = new Timer();
        /// <summary>
        /// Clip picked from the use settings by ApplyBetSettings; null means the synthesizer speaks
        /// instead.
        /// </summary>
        public SoundPlayer preferredWav = null;

        #endregion Filteration members

        #region feed properties

        /// <summary>
        /// Both feed addresses are read from settings once, when the window is built, so a later
        /// settings change takes effect only in a new window instance.
        /// </summary>
        private string megaResultsURL = Mega_Lotto.Properties.Settings.Default.megaResultsURL;
        private string narrativeURL = Mega_Lotto.Properties.Settings.Default.narrativeURL;
        /// <summary>
        /// Indexed by DateTime.Month - 1, so month 1 maps to element 0.
        /// </summary>
        private string[] monthNames = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

        #endregion feed properties

        #region bet setting members

        /// <summary>
        /// Names of the ten settings that each hold one bet as space-separated numbers, with the
        /// Mega Ball written with a leading "+" to match settings.winners. They are blanked once
        /// the play-through date has passed.
        /// </summary>
        private string[] betSetting = new string[] { "bet_1", "bet_2", "bet_3", "bet_4", "bet_5", "bet_6", "bet_7", "bet_8", "bet_9", "bet_10" };

        /// <summary>
        /// Boolean settings that pick the win clip. They are read in this order and each enabled
        /// one replaces the previous choice, so the last enabled entry wins.
        /// </summary>
        private string[] waveSetting = new string[] { "useFloyd", "useLauper", "useMiller", "useCharge", "useXylophone" };

        #endregion  bet setting members

        #region bet comparison members

        /// <summary>
        /// One prize amount per entry of betSetting, rebuilt on every ApplyBetSettings call.
        /// </summary>
        private List<int> prizes = new List<int>();

        #endregion bet comparison members

        #region restart timer members

        /// <summary>
        /// Timer intervals in milliseconds; six hours is 21,600,000, well inside int range for
        /// Timer.Interval and Convert.ToInt32.
        /// </summary>
        private const int six_hours = 6 * 60 * 60 * 1000;
        private const int one_hour = 60 * 60 * 1000;
        private const int five_minutes = 5 * 60 * 1000;
        /// <summary>
        /// Set by CalcNextDrawingDateTime(false) and read by the narrative branch of the tick to
        /// time the next poll.
        /// </summary>
        private TimeSpan timeUntilNextDrawing = new TimeSpan();
        /// <summary>
        /// A span of minus one tick, so before a next drawing time is stored the tick sees a
        /// negative value and takes the narrative branch.
        /// </summary>
        private TimeSpan timeBeyondDrawing = new TimeSpan(-1);
        /// <summary>
        /// Last drawing date minus play-through date; positive whole days mean the bets have
        /// expired.
        /// </summary>
        private TimeSpan timeBeyondPlayThroughDate = new TimeSpan();

        #endregion restart timer members

        #region DateTime members

        private DateTime localToAtlantaTime;
        /// <summary>
        /// Sentinel for "not set": nextDrawingDateTime, lastDrawingDate and playThroughDate are
        /// compared with it to detect a first run or a cleared play period.
        /// </summary>
        private DateTime nullRefDate = new DateTime(2013, 1, 1);
        /// <summary>
        /// Date of the drawing just parsed from the results feed; CalcNextDrawingDateTime(true)
        /// projects the next drawing from it.
        /// </summary>
        private DateTime drawingDate;

        #endregion DateTime members

        #region retry members
        //stale Mega data
        private int dataRequestRetries = 0;
        /// <summary>
        /// Counts consecutive results-feed polls that returned the drawing already stored; five are
        /// allowed, five minutes apart.
        /// </summary>
        private int staleMegaDataRetries = 0;
        /// <summary>
        /// The same count for the narrative feed, used when its date doesn't match the last
        /// drawing.
        /// </summary>
        private int staleNarrativeDataRetries = 0;
        #endregion retry members

        #region sound checking usability
        /// <summary>
        /// True while network failures are being retried; dataRequestRetries then counts the
        /// attempts up to four.
        /// </summary>
        private bool dataRequestRetry = false; 

        /// <summary>
        /// Set when any bet in the current check is worth 150 or more.
        /// </summary>
        private bool winner150 = false; 

        /// <summary>
        /// Set when any bet in the current check is worth more than 0.
        /// </summary>
        private bool winnerAny = false; 

        public static bool restartRssRequested = false;

        /// <summary>
        /// False while a win clip or speech plays on the timer thread; during that time the Bet
        /// Manager button ignores presses and shows a wait tooltip.
        /// </summary>
        private bool soundDone = true;

        #endregion sound checking useability

        #region status window members

        /// <summary>
        /// Spinner storyboard from the window resources; timer-thread code stops it through the
        /// Dispatcher.
        /// </summary>
        private Storyboard loadingGIFAnimation;
        string diskWriteError = "Disk write error, open Preferences and use the Reset button";
        string allRetriesFailed = "All data request retries failed, open Preferences and use Re-Activate";

        #endregion status window members

        #region Initialization/update routines

        /// <summary>
        /// Resets the status area to the in-progress state, starts the spinner and begins the
        /// polling chain. Called by the constructor and by RestartRss.
        /// </summary>
        private void InitRssTimer()
        {
            StatusMessagePadding = leftAndTop;
            // While StatusMessage equals dataRequest, the Bet Manager button is blocked and its
            // tooltip asks the user to wait for data.
            StatusMessage = dataRequest;
            StatusImageUri = loadingUri;
            StatusImageTooltip = dataRequest;
            loadingGIFAnimation = (Storyboard)Resources["LoadingGIFAnimation"];
            loadingGIFAnimation.Begin();
            // Detached first, so a restart through RestartRss leaves one handler on the timer.
            rssInit_timer.Elapsed -= new ElapsedEventHandler(rssInit_timer_Tick);
            rssInit_timer.Elapsed += new ElapsedEventHandler(rssInit_timer_Tick);
            // First tick eight seconds after start-up or restart.
            InitRssInitTimer(8000);
        }

        /// <summary>
        /// Every reschedule in the tick and the fetch methods goes through here; nInterval must be
        /// above zero, because Timer.Interval rejects zero or negative values.
        /// </summary>
        private void InitRssInitTimer(int nInterval)
        {
            rssInit_timer.Interval = nInterval;
            rssInit_timer.Start();
        }

        /// <summary>
        /// One polling step, run on a thread-pool thread. It stops the timer so that no second
        /// Elapsed arrives while a feed request of up to 7.5 seconds is pending. It then picks a
        /// branch by timeBeyondDrawing: at or after the stored drawing time it reads the results
        /// feed, settles the bet period and reschedules; before that time it reads the narrative
        /// feed and times the next poll toward the drawing.
        /// </summary>
        private void rssInit_timer_Tick(object sender, EventArgs e)
        {
            rssInit_timer.Stop();

            #region calculate elapsed time and/or hide the BetManagerWindow
            // While no drawing time is stored, the value from the previous tick is kept; on the
            // first tick that is the negative initial span.
            if (settings.nextDrawingDateTime != nullRefDate)
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread. That is why this
                // window and the bet window are reached through their Dispatchers below. The
                // clock is converted to Eastern time so it can be compared with the stored drawing
                // time, which is computed on the same basis.
                localToAtlantaTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, "Eastern Standard Time");
                // Example: a drawing stored for 21:00 and an Eastern clock of 21:12 give +12
                // minutes, so the results branch runs; at 19:30 the span is negative and the
                // narrative branch runs.
                timeBeyondDrawing = localToAtlantaTime - settings.nextDrawingDateTime;
            }

            // A minimized widget is restored once the drawing time has passed, so the new results
            // are visible; UnMinimize changes window properties, hence the Dispatcher call.
            if (settings.isMinimized && timeBeyondDrawing.TotalMilliseconds >= 0)
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { UnMinimize(null, null); }));
            }

            if (timeBeyondDrawing.TotalMilliseconds >= 0)
            {
                // hide the bet window until new data is acquired
                BetManagerWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { BetManagerWindow.Hide(); }));
            } 
                
            #endregion calculate elapsed time and/or hide the BetManagerWindow

            #region obtain current drawing results

            if (timeBeyondDrawing.TotalMilliseconds >= 0)
            {
                // True only when a new drawing was parsed; on false, ObtainLastDrawingResults has
                // already rescheduled or stopped the timer itself.
                if (ObtainLastDrawingResults())
                {
                    #region set play days
                    // Example: a play-through date on a Tuesday and the last drawing on the
                    // following Friday give 3 days, so the bets are cleared and not scored. The
                    // same day gives 0, so the period ends but the bets are still scored once. A
                    // later play-through date gives a negative span and nothing is reset. A
                    // play-through date still equal to nullRefDate also yields a positive span.
                    timeBeyondPlayThroughDate = settings.lastDrawingDate - settings.playThroughDate;
                    if (timeBeyondPlayThroughDate.Days > 0)
                    {
                        // Blanks all ten bets and the saved winning numbers, and marks the play
                        // period as ended.
                        for (int i = 0; i < betSetting.Length; i++)
                        {
                            settings[betSetting[i]] = String.Empty;
                        }
                        settings.winners = String.Empty;
                        settings.playThroughDate = nullRefDate;
                        settings.playFor_0 = true;
                        settings.Save();
                    }

                    if (timeBeyondPlayThroughDate.Days == 0)
                    {
                        settings.playFor_0 = true;
                        settings.playThroughDate = nullRefDate;
                        settings.Save();
                    }
                    #endregion set play dates
                    
                    #region if settings allow, compare bets, notify winner through sound
             
                    // Uses the span computed before the resets above, so the last day of a play
                    // period is still scored.
                    if(timeBeyondPlayThroughDate.Days <= 0)
                    {
                        ApplyBetSettings();
                    }
                    #endregion

                    #region set re-drawing timer
                    // CalcNextDrawingDateTime(true) has already moved the stored drawing time
                    // forward, so the next tick goes to the narrative branch. If the results
                    // arrived an hour or more after the drawing, that happens in eight seconds;
                    // otherwise it waits an hour.
                    if (timeBeyondDrawing.TotalHours >= 1)
                    {
                        InitRssInitTimer(8000);
                    }
                        
                    else
                    {
                        InitRssInitTimer(one_hour);
                    }
                    #endregion
                }
            }
            #endregion obtain todays data 
            
            #region obtain narrattive
            else
            {
                // True only when the narrative matches the last drawing, or on a first run, and
                // was displayed.
                if (ObtainPostDrawingNarrative())
                {
                    staleNarrativeDataRetries = 0;
                    // Polls at most every six hours, otherwise at the next drawing time. Example:
                    // 2.5 hours to go gives a 9,000,000 ms interval; 10 hours to go gives six
                    // hours, and the next tick recomputes. CalcNextDrawingDateTime has already
                    // turned a past drawing time into 10 seconds.
                    if (timeUntilNextDrawing.TotalMilliseconds >= six_hours || timeUntilNextDrawing.TotalMilliseconds ==3500)
                        InitRssInitTimer(six_hours);
                    else
                        InitRssInitTimer(Convert.ToInt32(timeUntilNextDrawing.TotalMilliseconds));
                }
                else
                {
                    // The flag is only still true here when ObtainPostDrawingNarrative hit a
                    // network error and RetryDataRequest had already restarted the timer, so this
                    // branch reschedules nothing.
                    if (dataRequestRetry)
                    {
                        if (dataRequestRetries == 3)
                        {
                            dataRequestRetry = false;
                        }
                    }
                    else if (staleNarrativeDataRetries < 5)
                    {
                        // Stale narrative: up to five retries five minutes apart; the next stale
                        // read after the fifth deactivates the program.
                        staleNarrativeDataRetries++;
                        StatusMessagePadding = leftOnly;
                        StatusMessage = "Found stale data, retries in progress... Retry: " + staleNarrativeDataRetries.ToString() + " of 5";
                        StatusImageUri = exclamationUri;
                        StatusImageTooltip = stale;
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                        InitRssInitTimer(five_minutes);
                    }
                    else
                    {
                        staleNarrativeDataRetries = 0;
                        DeactivateProgram();
                    }
                }
            }
            #endregion narrative
        }

        /// <summary>
        /// This resets the prize list, the winner flags and the chosen clip each time, so results
        /// from an earlier drawing and a clip chosen before never carry over.
        /// </summary>
        private void ApplyBetSettings()
        {
            prizes.Clear();
            winnerAny = false;
            winner150 = false;
            preferredWav = null;

            //set wav assets
            #region set wav assets
            for (int i = 0; i < waveSetting.Length; i++)
            {
                // Each enabled flag overwrites preferredWav, so with useLauper and useCharge both
                // on, the charge clip is the one played.
                if((Boolean)settings[waveSetting[i]])
                {
                    switch (waveSetting[i])
                    {
                        case "useFloyd":
                            preferredWav = new SoundPlayer(Properties.Resources.pink_floyd);
                            break;
                        case "useLauper":
                            preferredWav = new SoundPlayer(Properties.Resources.lauper);
                            break;
                        case "useMiller":
                            preferredWav = new SoundPlayer(Properties.Resources.take_money);
                            break;
                        case "useCharge":
                            preferredWav = new SoundPlayer(Properties.Resources.charge);
                            break;
                        case "useXylophone":
                            preferredWav = new SoundPlayer(Properties.Resources.xylophone);
                            break;
                        default:
                            preferredWav = null;
                            break;
                    }
                }
            }
            #endregion
            
            //get all bet values
            #region get all bet values
            for (int i = 0; i < betSetting.Length; i++)
            {
                // Scores every bet slot, empty ones included, so prizes ends up with exactly ten
                // entries.
                prizes.Add(WinningBet((String)settings[betSetting[i]]));
            }
            #endregion
            
            //if any prize > 0, winnerAny = true
            //if any prize >= 150, winner150 = true
            #region check winners
            foreach (int bet in prizes)
            {
                if (bet > 0)
                {
                    winnerAny = true;
                }
                if (bet >= 150)
                {
                    winner150 = true;
                }
            }
            #endregion

            #region sound playout
            // The 150-or-more rule is checked first, so a player with both options on hears one
            // announcement, not two. PlaySync and Speak block the timer thread, so the tick's next
            // reschedule waits until the sound ends.
            if (settings.playFor150Winner && winner150)
            {
                soundDone = false;
                if (preferredWav != null)
                {
                    preferredWav.PlaySync();
                    soundDone = true;
                }
                else
                {
                    synthesizer.Speak(settings.congratulations);
                    soundDone = true;
                }
                
            }
            else if (settings.playForAnyWinner && winnerAny)
            {
                soundDone = false;
                if (preferredWav != null)
                {
                    preferredWav.PlaySync();
                    soundDone = true;
                }
                else
                {
                    synthesizer.Speak(settings.congratulations);
                    soundDone = true;
                }
            }
            #endregion

        }

        /// <summary>
        /// Scores one bet string against settings.winners, which ParseMegaRequest stores padded
        /// with spaces and with the Mega Ball written as "+N". Each token is looked up as " token
        /// ", so 5 doesn't match inside 15, and only a token containing "+" can set the Mega Ball
        /// hit. Each token is checked separately, so a repeated number counts every time it
        /// appears. Example: winners "   3    15    22    40    47     +9   " and bet "3 15 22 +9"
        /// give three balls plus the Mega Ball, which the first table maps to 150.
        /// </summary>
        private int WinningBet(string currBet)
        {
            bool megaBall = false;
            int standardBalls = 0;
            int winningBet = 0;
            string[] numbers = currBet.Split(new char[] { ' ' });

            foreach (string number in numbers)
            {
                if (settings.winners.Contains(" " + number + " "))
                {
                    if (number.Contains("+"))
                    {
                        megaBall = true;
                    }
                    else
                    {
                        standardBalls++;
                    }
                }
            }

            // With the Mega Ball, 0 to 5 matched balls pay from 2 up to 1,000,000; more than five
            // matches falls through and pays 0.
            if (megaBall)
            {
                switch (standardBalls)
                {
                    case 0:
                        winningBet = 2;
                        break;
                    case 1:
                        winningBet = 3;
                        break;
                    case 2:
                        winningBet = 10;
                        break;
                    case 3:
                        winningBet = 150;
                        break;
                    case 4:
                        winningBet = 10000;
                        break;
                    case 5:
                        winningBet = 1000000;
                        break;
                }
            }
            else
            {
                // Without the Mega Ball, fewer than three matches pay 0.
                switch (standardBalls)
                {
                    case 3:
                        winningBet = 7;
                        break;
                    case 4:
                        winningBet = 150;
                        break;
                    case 5:
                        winningBet = 250000;
                        break;
                }
            }

            return winningBet;
        }

        /// <summary>
        /// Counts one network retry, shows it as "n of 4" and schedules the next tick 20 seconds
        /// later. Calling Stop before changing the interval restarts the countdown from zero even
        /// if the timer was running.
        /// </summary>
        private void RetryDataRequest()
        {
            dataRequestRetries++;
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
            StatusMessagePadding = leftOnly;
            StatusMessage = "A data request failed, retries in progress Retry: " + dataRequestRetries.ToString() + " of  4";
            StatusImageUri = exclamationUri;
            StatusImageTooltip = stale;
            rssInit_timer.Stop();
            rssInit_timer.Interval = 20000;
            rssInit_timer.Start();
        }

        /// <summary>
        /// Stops polling until InitRssTimer runs again through RestartRss; every counter and the
        /// retry flag are cleared so that such a restart begins from zero.
        /// </summary>
        private void DeactivateProgram()
        {
            dataRequestRetries = 0;
            staleMegaDataRetries = 0;
            staleNarrativeDataRetries = 0;
            dataRequestRetry = false;
            StatusMessagePadding = leftOnly;
            StatusMessage = allRetriesFailed;
            StatusImageUri = exclamationUri;
            StatusImageTooltip = "The program is inactive Open Preferences and use the Re-Acitvate button";
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
            rssInit_timer.Stop();
        }

        /// <summary>
        /// Returns the English ordinal suffix for a day number given as text without leading zeros.
        /// Example: "12" lies between 11 and 13 and gets "th"; "22" is judged by its last digit 2
        /// and gets "nd"; "3" gets "rd". Non-numeric text makes Convert.ToInt16 throw.
        /// </summary>
        string SelectDateSuffix(string numericDate)
        {
            string suffix = "";
            int singleDigit = 0;
            int twoCharAsOneInt = Convert.ToInt16(numericDate);

            if(twoCharAsOneInt > 10 && twoCharAsOneInt < 14)
            {
                suffix = "th";
            }
            else
            {
                // For two-digit days, only the second character decides the suffix.
                if (numericDate.Length == 2)
                {
                    singleDigit = Convert.ToInt16(numericDate.Substring(1));
                }
                else
                {
                    singleDigit = Convert.ToInt16(numericDate);
                }

                switch (singleDigit)
                {
                    case 1:
                        suffix = "st";
                        break;
                    case 2:
                        suffix = "nd";
                        break;
                    case 3:
                        suffix = "rd";
                        break;
                    default:
                        suffix = "th";
                        break;
                }
            }
            return suffix;
        }

        /// <summary>
        /// Reads the newest results item. When the drawing date equals the stored last drawing or
        /// the date first seen in the narrative, it returns false without changing anything.
        /// Otherwise it fills the six DrawnNumber properties, updates the status text and saves the
        /// winning numbers and drawing date. Any parse failure throws to ObtainLastDrawingResults,
        /// which treats it as a failed request.
        /// </summary>
        private bool ParseMegaRequest(XmlNode date, XmlNode winners)
        {
            // Keeps only the trailing m/d/yyyy of the title; a title that doesn't end that way is
            // left whole, and DateTime.Parse gets the full text.
            Regex nonCaptureDate = new System.Text.RegularExpressions.Regex(@"^.+\s(\d{1,2}\/\d{1,2}\/\d{4}$)");

            string dateTimeString = date.InnerText;
            dateTimeString = nonCaptureDate.Replace(dateTimeString, "$1");
            drawingDate = DateTime.Parse(dateTimeString);

            // initialNarrativeDate is set on a first run, so the drawing already shown from the
            // narrative isn't reported a second time as new.
            if (drawingDate == settings.lastDrawingDate || drawingDate == settings.initialNarrativeDate)
            {
                return false;
            }

            else
            {
                //slightly formatted last drawing date;  informs the user of the most recent lottery play numbers
                string month = monthNames[drawingDate.Month - 1];
                string dayAsString = drawingDate.Day.ToString();
                string suffix = SelectDateSuffix(dayAsString);

                // Example: a Friday on day 22 gives "Friday, <month> 22 nd", with a space before
                // the suffix.
                string formattedDate = drawingDate.DayOfWeek + ", " + month + " " + dayAsString + " " + suffix;

                string unformattedNumbers = winners.InnerText.Replace("<strong>", "").Replace("</strong>", "").Trim();

                // Keeps the first six two-digit numbers, each with its trailing space, and drops
                // any text after them; text that doesn't start with six such numbers passes
                // through unchanged.
                Regex nonCapture2 = new System.Text.RegularExpressions.Regex(@"^(\d{2}\s\d{2}\s\d{2}\s\d{2}\s\d{2}\s\d{2}\s)(.+)$");
                unformattedNumbers = nonCapture2.Replace(unformattedNumbers, "$1");

                // Drops the leading zero of a single digit followed by a space: "05 12 23 31 40 07
                // " becomes "5 12 23 31 40 7 ". The space kept after the sixth number lets the
                // last number lose its zero too.
                Regex nonCapture3 = new System.Text.RegularExpressions.Regex(@"0(\d{1})\s");
                unformattedNumbers = nonCapture3.Replace(unformattedNumbers, "$1 ");
                unformattedNumbers = unformattedNumbers.Trim();  // just trims any trailing space

                // Splitting on single spaces needs exactly one space between numbers; fewer than
                // six tokens throw on the indexing below.
                string[] winningNumbers = unformattedNumbers.Split(new char[] { ' ' });

                DrawnNumber1 = winningNumbers[0].Trim();
                DrawnNumber2 = winningNumbers[1].Trim();
                DrawnNumber3 = winningNumbers[2].Trim();
                DrawnNumber4 = winningNumbers[3].Trim();
                DrawnNumber5 = winningNumbers[4].Trim();
                DrawnNumberMega = winningNumbers[5].Trim();

                // An hour or more after the drawing, the spinner keeps running because the tick
                // asks for jackpot details eight seconds later; sooner than that, the status
                // settles on a checkmark until the hour-long wait ends.
                if (timeBeyondDrawing.TotalHours >= 1)
                {
                    StatusMessagePadding = leftOnly;
                    StatusMessage = "Results for " + formattedDate + "\nRequesting Jackpot information...";
                }
                else
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                    StatusMessagePadding = leftOnly;
                    StatusMessage = "Results for " + formattedDate + "\nJackpot info will follow when available";
                    StatusImageUri = checkmarkUri;
                    StatusImageTooltip = normal;
                }

                try
                {
                    // Builds the match string that WinningBet needs. The greedy regex splits off
                    // the last number and prefixes it with "+", and the outer three spaces let the
                    // first and last numbers match as " N ". Example: "3 15 22 40 47 9" becomes "
                    // 3    15    22    40    47     +9   ".
                    unformattedNumbers = unformattedNumbers.Replace(" " , "    ");
                    nonCapture2 = new System.Text.RegularExpressions.Regex(@"^(.+)(\s+)(\d{1,2})$");
                    unformattedNumbers = nonCapture2.Replace(unformattedNumbers, "$1$2 +$3");
                    settings.winners = "   " + unformattedNumbers + "   ";

                    // Written after the winners string so that one Save call stores both; a failed
                    // save only changes the status, and the method still returns true.
                    settings.lastDrawingDate = drawingDate;
                    settings.Save();
                }
                catch
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                    StatusMessagePadding = leftOnly;
                    StatusMessage = diskWriteError;
                    StatusImageUri = exclamationUri;
                    StatusImageTooltip = writeError;
                }

                return true;
            }
        }

        /// <summary>
        /// With true, it projects the next drawing from the one just parsed. With false, used by
        /// the narrative branch, it measures the time left until the stored drawing and creates
        /// that stored value on a first run. All times are read on the Eastern clock, so they
        /// compare with the tick's localToAtlantaTime.
        /// </summary>
        private void CalcNextDrawingDateTime(bool byWayOfNewDrawing)
        {
            DateTime today = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, "Eastern Standard Time");
            string thisDay = today.DayOfWeek.ToString();
            int offset = 0;
            DateTime nextDate;
            DateTime nextDateTime;

            if (byWayOfNewDrawing)
            {
                #region calculate projected next drawing date
                // Drawings are projected on a Tuesday-Friday cycle: Tuesday plus 3 days is Friday,
                // Friday plus 4 is Tuesday; any other weekday keeps offset 0 and yields the same
                // date.
                switch (drawingDate.DayOfWeek.ToString())
                {
                    case "Tuesday":
                        offset = 3;
                        break;
                    case "Friday":
                        offset = 4;
                        break;
                }
                nextDate = drawingDate.AddDays(offset);

                // The date is rebuilt as text with a fixed clock time and parsed back, so the time
                // of day in drawingDate is not carried over.
                nextDateTime = DateTime.Parse(
                    nextDate.Month.ToString() + " " + nextDate.Day.ToString() + " " +
                        nextDate.Year.ToString() + " " + "23:18:00");
                #endregion
                
                try
                {
                    settings.nextDrawingDateTime = nextDateTime;
                    settings.Save();
                }
                catch
                {
                    StatusMessagePadding = leftOnly;
                    StatusMessage = diskWriteError;
                    StatusImageUri = exclamationUri;
                    StatusImageTooltip = writeError;
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                }

            }
            else if (!byWayOfNewDrawing && settings.nextDrawingDateTime != nullRefDate)
            {
                #region calculate timer duration until next drawng date
                // Example: a stored drawing at 21:00 and a clock of 19:30 give 1.5 hours. A
                // drawing time already past becomes 10 seconds, so the tick returns soon, sees a
                // non-negative timeBeyondDrawing and reads the results feed.
                timeUntilNextDrawing = settings.nextDrawingDateTime - today;

                if (timeUntilNextDrawing.TotalMilliseconds < 0)
                {
                    timeUntilNextDrawing = new TimeSpan(0, 0, 0, 10);
                }
                #endregion
            }
            else if (!byWayOfNewDrawing && settings.nextDrawingDateTime == nullRefDate)
            {
                //set next drawign time for first time
                #region calculate initial timer duration until next drawng date
                switch (thisDay)
                {
                    // Counts days forward to the next Tuesday or Friday, 0 when today is one of
                    // them. Example: Wednesday plus 2 is Friday, Saturday plus 3 is Tuesday.
                    case "Monday":
                        offset = 1;
                        break;
                    case "Tuesday":
                        offset = 0;
                        break;
                    case "Wednesday":
                        offset = 2;
                        break;
                    case "Thursday":
                        offset = 1;
                        break;
                    case "Friday":
                        offset = 0;
                        break;
                    case "Saturday":
                        offset = 3;
                        break;
                    case "Sunday":
                        offset = 2;
                        break;
                }

                nextDate = today.Date.AddDays(offset);
                nextDateTime = DateTime.Parse(
                   nextDate.Month.ToString() + " " + nextDate.Day.ToString() + " " +
                        nextDate.Year.ToString() + " " + " 23:18:00");

                #endregion

                try
                {
                    settings.nextDrawingDateTime = nextDateTime;
                    settings.Save();

                    // When today is a drawing day whose drawing time has already passed, the span
                    // would be negative, so 10 seconds is used and the results branch runs on the
                    // next tick.
                    if (settings.nextDrawingDateTime >= today)
                    {
                        timeUntilNextDrawing = settings.nextDrawingDateTime - today;
                    }
                    else
                    {
                        timeUntilNextDrawing = new TimeSpan(0, 0, 0, 10);
                    }
                }
                catch
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                    StatusMessagePadding = leftOnly;
                    StatusMessage = diskWriteError;
                    StatusImageUri = exclamationUri;
                    StatusImageTooltip = writeError;
                }
            }

        }

        /// <summary>
        /// Reads the newest narrative item. Title and description are joined with "~", and every
        /// "&lt;br /&gt;" also becomes "~", giving segments used by index: 0 is the date line, 1
        /// the comma-separated numbers, 2 the Mega Ball, 4 the winner count and 5 the jackpot.
        /// Missing segments or an unparseable date throw to ObtainPostDrawingNarrative, which
        /// counts a failed request. The method returns "valid data" after updating the display, or
        /// an empty string when the narrative belongs to another drawing.
        /// </summary>
        private string ParseNarrativeResponse(XmlNode descriptionNode, XmlNode titleNode)
        {
            Regex nonCapture;
            string formattedResponse = string.Empty;
            formattedResponse += titleNode.InnerText + "~";
            formattedResponse += descriptionNode.InnerText;

            string postOHIOLotteryNarrative = formattedResponse.Replace("<br />", "~");
            string[] everything = postOHIOLotteryNarrative.Split(new char[] { '~' });

            everything[0] = everything[0].Trim().Replace("Draw Date:", "").Replace(",", " ").Replace("Winning Numbers:", "");

            // Keeps the m/d/yy date and the whitespace after it and drops the text around it, so
            // DateTime.Parse gets just the date.
            nonCapture = new Regex(@".+\s(\d{1,2}\/\d{1,2}\/\d{1,2}\s+).+");
            string leanNarrativeDate = nonCapture.Replace(everything[0], "$1");
            DateTime narrativeDate = DateTime.Parse(leanNarrativeDate);

            string month = monthNames[narrativeDate.Month - 1];
            string dayAsString = narrativeDate.Day.ToString();
            string suffix = SelectDateSuffix(dayAsString);

            nonCapture = new Regex(@"\s\d{1,2}\/\d{1,2}\/\d{1,2}");
            // Replaces the space and the short date with the month name, day and suffix, as in "22
            // nd".
            everything[0] = nonCapture.Replace(everything[0], month + " " + dayAsString + " " + suffix);

            // The bracket is a character class, so this matches one of those letters followed by
            // "day" and adds a comma after the weekday: "Friday" becomes "Friday,".
            nonCapture = new Regex(@"([Fri|Tues]day)");
            everything[0] = nonCapture.Replace(everything[0], "$1,");

            string[] narrativeDrawingNumbers = everything[1].Replace("Winning Numbers:", "").Trim().Split(new char[] { ',' });

            string megaBallNumber = everything[2].Replace("Mega Ball:", "");

            // Keeps " $" plus a two- or three-digit amount from a segment ending in " Million";
            // other shapes, such as a four-digit amount, are left as the whole segment.
            nonCapture = new Regex(@".+(\s\$\d{2,3}) Million$");
            everything[5] = nonCapture.Replace(everything[5], "$1");

            // Everything after the last colon, trimmed; a segment without a colon is taken whole,
            // because LastIndexOf returns -1.
            string numberOfWinners = everything[4].Substring(everything[4].LastIndexOf(":") + 1).Trim();

            // On a first run, before any drawing from the results feed is stored, the narrative's
            // date is saved so that ParseMegaRequest later treats that same drawing as stale.
            if (settings.lastDrawingDate == nullRefDate)
            {
                try
                {
                    settings.initialNarrativeDate = narrativeDate;
                    settings.Save();
                }
                catch
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                    StatusMessagePadding = leftOnly;
                    StatusMessage = diskWriteError;
                    StatusImageUri = exclamationUri;
                    StatusImageTooltip = writeError;
                }
            } 
            
            // Displays only when the narrative describes the drawing already taken from the
            // results feed, or on a first run; otherwise the caller gets an empty string and
            // counts a stale retry.
            if (narrativeDate == settings.lastDrawingDate || settings.lastDrawingDate == nullRefDate)
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                StatusMessagePadding = leftAndTop;
                StatusMessage = "Results for" + everything[0];
                StatusImageUri = checkmarkUri;
                StatusImageTooltip = normal;
                
                DrawnNumber1 = narrativeDrawingNumbers[0].Trim();
                DrawnNumber2 = narrativeDrawingNumbers[1].Trim();
                DrawnNumber3 = narrativeDrawingNumbers[2].Trim();
                DrawnNumber4 = narrativeDrawingNumbers[3].Trim();
                DrawnNumber5 = narrativeDrawingNumbers[4].Trim();
                DrawnNumberMega = megaBallNumber.Trim();

                // The exact text "1" selects the singular label; any other count, including "0",
                // uses the plural.
                if (numberOfWinners == "1")
                {
                    JackpotWinnersText = winnersSingular;
                }
                else
                {
                    JackpotWinnersText = "Jackpot winners";
                }

                JackpotWinners = numberOfWinners;
                NextJackpot = everything[5];
                MillionsWord = Visibility.Visible;

                return "valid data";
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Fetches and parses the results feed. It returns true only for a new drawing; on a stale
        /// drawing or a request failure it reschedules the timer itself, or deactivates once the
        /// retries run out, and returns false.
        /// </summary>
        private bool ObtainLastDrawingResults()
        {
            WebRequest resultsReader = null;

            try
            {
                resultsReader = WebRequest.Create(megaResultsURL);
                // In milliseconds. The tick stops the timer first, so a slow request delays the
                // next poll instead of overlapping it.
                resultsReader.Timeout = 7500;
                WebResponse resultsResponse = resultsReader.GetResponse();

                XmlDocument xmlResultsDocument = new XmlDocument();
                // With no resolver, no external entities or DTDs are fetched while the feed loads.
                xmlResultsDocument.XmlResolver = null;
                xmlResultsDocument.Load(resultsResponse.GetResponseStream());
                resultsResponse.Close();

                XmlNodeList megaResultsNodes = xmlResultsDocument.SelectNodes("rss/channel/item");
                
                // Only the first item, the newest in the feed, is used; an empty feed makes
                // Item(0) null, and the resulting exception falls to the catch.
                XmlNode title = megaResultsNodes.Item(0).SelectSingleNode("title");

                XmlNamespaceManager contentEncodedManager = new XmlNamespaceManager(xmlResultsDocument.NameTable);
                contentEncodedManager.AddNamespace("content", "http://purl.org/rss/1.0/modules/content/");

                // The leading // searches from the document root, so this returns the first
                // content:encoded element in the whole document, not only one inside the first
                // item.
                XmlNode winners = megaResultsNodes.Item(0).SelectSingleNode(@"//content:encoded", contentEncodedManager);

                if (ParseMegaRequest(title, winners))
                {
                    dataRequestRetry = false;
                    dataRequestRetries = 0;
                    staleMegaDataRetries = 0;
                    // Moves the stored drawing time to the next drawing, which sends the following
                    // tick into the narrative branch.
                    CalcNextDrawingDateTime(true);
                }
                else
                {
                    if (staleMegaDataRetries < 5)
                    {
                        staleMegaDataRetries++;
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { loadingGIFAnimation.Stop(); }));
                        StatusMessagePadding = leftOnly;
                        StatusMessage = "Found stale drawing data, retries in progress... Retry: " + staleMegaDataRetries.ToString() + " of  5.";
                        StatusImageUri = exclamationUri;
                        StatusImageTooltip = stale;
                        rssInit_timer.Stop();
                        InitRssInitTimer(five_minutes);
                        return false;
                    }
                    else
                    {
                        staleMegaDataRetries = 0;
                        DeactivateProgram();
                        return false;
                    }
                }
            }
            catch
            {
                resultsReader.Abort();
                
                // Network failures: the first one sets the retry flag and counts retry 1, later
                // ones count up to 4, and the fifth consecutive failure deactivates the program.
                // Each retry comes 20 seconds later through RetryDataRequest.
                if (!dataRequestRetry)
                {
                   rssInit_timer.Stop();
                   dataRequestRetry = true;
                   RetryDataRequest();
                   return false;
                }

                else if (dataRequestRetries < 4)
                {
                    RetryDataRequest();
                    return false;
                }
                else
                {
                    dataRequestRetry = false;
                    dataRequestRetries = 0;
                    DeactivateProgram();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches the narrative feed, displays it through ParseNarrativeResponse, then refreshes
        /// timeUntilNextDrawing for the tick. True means the narrative was shown. False means stale
        /// data or a request failure; for a failure, the timer has already been rescheduled here or
        /// the program deactivated.
        /// </summary>
        private bool ObtainPostDrawingNarrative()
        {
            WebRequest narrativeReader = null;

            try
            {
                narrativeReader = WebRequest.Create(narrativeURL);
                narrativeReader.Timeout = 7500;
                WebResponse narrativeResponse = narrativeReader.GetResponse();

                XmlDocument xmlNarrativeDocument = new XmlDocument();
                xmlNarrativeDocument.XmlResolver = null;
                xmlNarrativeDocument.Load(narrativeResponse.GetResponseStream());
                narrativeResponse.Close();

                XmlNodeList narrativeNodes = xmlNarrativeDocument.SelectNodes("rss/channel/item");

                XmlNode description = narrativeNodes.Item(0).SelectSingleNode("description");
                XmlNode title = narrativeNodes.Item(0).SelectSingleNode("title");

                String parsedData = ParseNarrativeResponse(description, title);
                // Runs even when the narrative is stale, so the tick reschedules with a fresh time
                // until the drawing.
                CalcNextDrawingDateTime(false);
                // The request went through, stale or not, so a later failure counts from retry 1.
                dataRequestRetry = false;
                dataRequestRetries = 0;

                if (parsedData == "")
                {
                    return false;
                }
            }
            catch
            {
                narrativeReader.Abort();

                // Same four-retry scheme as the results feed, sharing dataRequestRetries and the
                // flag with it.
                if (!dataRequestRetry)
                {
                    dataRequestRetry = true;
                    rssInit_timer.Stop();
                    RetryDataRequest();
                    return false;
                }
                else if (dataRequestRetries < 4)
                {
                    RetryDataRequest();
                    return false;
                }
                else
                {
                    dataRequestRetries = 0;
                    DeactivateProgram();
                    return false;
                }
            }

            return true;
        }
     
        #endregion Initialization/update routines
        
        #region status alert logics

        private string displayedStatusMessage = String.Empty;
        /// <summary>
        /// The two strings this class assigns to StatusMessagePadding: leftAndTop goes with the
        /// in-progress and narrative result messages, leftOnly with all other messages.
        /// </summary>
        private string leftOnly = "3,0";
        private string leftAndTop = "3,4";
        private string messagePadding = string.Empty;

        /// <summary>
        /// Besides feeding the status text, the button handlers compare its value with dataRequest
        /// to tell whether the first request is still pending.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return displayedStatusMessage;
            }
            set
            {
                displayedStatusMessage = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StatusMessage"));
            }
        }

        public string StatusMessagePadding
        {
            get
            {
                return messagePadding;
            }
            set
            {
                messagePadding = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StatusMessagePadding"));
            }
        }
       
        #endregion status alert logics

        #region action cluster logics

        private Storyboard imageButtonAnimation;
        /// <summary>
        /// The handler last attached to the press animation's Completed event, kept so it can be
        /// detached when another press happens.
        /// </summary>
        private EventHandler previousEventHandler;
        private System.Media.SoundPlayer softClick;
        /// <summary>
        /// Names of buttons pressed at least once; their hover tooltips stop appearing after that.
        /// </summary>
        private List<String> tooltipHasBeenShown = new List<String>();
        /// <summary>
        /// Maps each button image name to the action that runs when its press animation completes.
        /// </summary>
        private Dictionary<String, EventHandler> imageButtonEventHandlers = new Dictionary<String, EventHandler>();
        private string defaultBetManagerTooltip = "Bet Manager";
        private string waitForDataTooltip = "Wait for data...";
        private string waitForSoundTooltip = "Wait for sound...";
        private string betManagerTooltip = string.Empty;

        public string BetManagerButtonTooltip
        {
            get
            {
                return betManagerTooltip;
            }
            set
            {
                betManagerTooltip = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("BetManagerButtonTooltip"));
            }
        }


        private System.Windows.Media.Color tooltipBackgroundColor;

        public System.Windows.Media.Color TooltipBackgroundColor
        {
            get
            {
                return tooltipBackgroundColor;
            }
            set
            {
                tooltipBackgroundColor = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("TooltipBackgroundColor"));
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so this setup runs once, from the constructor.
        /// </summary>
        private void ImageButtonAnimationInit()
        {
            imageButtonAnimation = (Storyboard)Resources["ImageButtonAnimation"];
            //dictionary the associated click events with their corresponding image names, the images get their events through XAML styling
            imageButtonEventHandlers.Add("BetManager",   new EventHandler(OpenBetManager));
            imageButtonEventHandlers.Add("Minimize",     new EventHandler(EngageMinimizeManager));
            imageButtonEventHandlers.Add("Preferences",  new EventHandler(OpenPreferences));
            imageButtonEventHandlers.Add("CloseProgram", new EventHandler(Done));

            softClick = new SoundPlayer(Properties.Resources.click);
        }

        /// <summary>
        /// Handles both mouse enter and mouse leave for the four button images. The Bet Manager
        /// tooltip text and colour are refreshed on every call: Tomato with a wait text while the
        /// first request runs, Yellow while a sound plays, MediumSpringGreen otherwise.
        /// </summary>
        private void ToggleActionClusterTooltip(object sender, MouseEventArgs e)
        {
            Image SelectedImage = sender as Image;
            string imageName = SelectedImage.Name;

            if (imageName == "BetManager" && displayedStatusMessage == dataRequest)
            {
                BetManagerButtonTooltip = waitForDataTooltip;
                TooltipBackgroundColor = System.Windows.Media.Colors.Tomato;
            }
            else if(imageName == "BetManager" && !soundDone)
            {
                BetManagerButtonTooltip = waitForSoundTooltip;
                TooltipBackgroundColor = System.Windows.Media.Colors.Yellow;
            }
            else
            {
                BetManagerButtonTooltip = defaultBetManagerTooltip;
                TooltipBackgroundColor = System.Windows.Media.Colors.MediumSpringGreen;
            }

            // A tooltip shows on enter only for a button never pressed; a leave, or an enter on a
            // button already pressed, hides it.
            if (e.RoutedEvent.ToString() == "Mouse.MouseEnter" && !tooltipHasBeenShown.Contains(imageName))
            {
                switch (imageName)
                {
                    case "BetManager":
                        BetManager_Tooltip.Visibility = Visibility.Visible;
                        break;
                    case "Preferences":
                        Preferences_Tooltip.Visibility = Visibility.Visible;
                        break;
                    case "Minimize":
                        Minimize_Tooltip.Visibility = Visibility.Visible;
                        break;
                    case "CloseProgram":
                        Close_Tooltip.Visibility = Visibility.Visible;
                        break;
                }
            }
            else
            {
                switch (SelectedImage.Name)
                {
                    case "BetManager":
                        BetManager_Tooltip.Visibility = Visibility.Hidden;
                        break;
                    case "Preferences":
                        Preferences_Tooltip.Visibility = Visibility.Hidden;
                        break;
                    case "Minimize":
                        Minimize_Tooltip.Visibility = Visibility.Hidden;
                        break;
                    case "CloseProgram":
                        Close_Tooltip.Visibility = Visibility.Hidden;
                        break;
                }
            }
        }

        /// <summary>
        /// Plays the press nudge on the pressed image and runs its action when the nudge ends. Bet
        /// Manager is ignored while the first request runs or a sound plays, and Close is ignored
        /// while the bet window is visible.
        /// </summary>
        private void AnimateButtonPressEffect(object sender, MouseButtonEventArgs e)
        {
            Image pressedImage = sender as Image;
            
            string imageName = pressedImage.Name;

            if (imageName == "BetManager" && displayedStatusMessage == dataRequest)
            {
                return;
            }

            if (imageName == "BetManager" && !soundDone)
            {
                return;
            }

            if (imageName == "CloseProgram" && BetManagerWindow.Visibility == Visibility.Visible)
            {
                return;
            }
             
            tooltipHasBeenShown.Add(imageName);

            // The single shared storyboard is retargeted to the pressed image before each run.
            for (short i = 0; i < imageButtonAnimation.Children.Count; i++)
            {
                Storyboard.SetTargetName(imageButtonAnimation.Children[i], imageName);
            }

            // Rounded canvas position; the nudge moves the image 5 up and 3 right. Example: Top
            // 40.4 and Left 12.6 animate from 40 to 35 and from 13 to 16. Children 1 and 2 must be
            // the top and left DoubleAnimations.
            double Y = Math.Round(Canvas.GetTop(pressedImage), 0, MidpointRounding.AwayFromZero);
            double X = Math.Round(Canvas.GetLeft(pressedImage), 0, MidpointRounding.AwayFromZero);

            double modY = Y - 5;
            double modX = X + 3;

            DoubleAnimation topGrowth = (DoubleAnimation)imageButtonAnimation.Children[1];
            DoubleAnimation leftGrowth = (DoubleAnimation)imageButtonAnimation.Children[2];

            topGrowth.From = Y;
            topGrowth.To = modY;
            leftGrowth.From = X;
            leftGrowth.To = modX;

            EventHandler indirectEventHandler = imageButtonEventHandlers[imageName];

            // Adding the new handler before removing the previous one leaves exactly one attached:
            // pressing the same button twice adds a second copy and removes one, and pressing
            // another button swaps them. The dictionary returns the same delegate each time, so
            // the removal matches.
            leftGrowth.Completed += indirectEventHandler;

            if(previousEventHandler!= null)
            {
                leftGrowth.Completed -= previousEventHandler;
            }
            
            
            previousEventHandler = indirectEventHandler;

            // Play is asynchronous, so the click sound overlaps the animation.
            softClick.Play();

            imageButtonAnimation.Begin();
        }

        #endregion action cluster logics

        #region config luck meter logics

        private Random random = new Random();
        /// <summary>
        /// Vertical range for the random luck position: from the slider's starting top down to four
        /// pixels short of its lowest position.
        /// </summary>
        private int rangeTopLuckMax;
        private int rangeBottomLuckMax;
        /// <summary>
        /// Lowest top the slider can take inside the meter drawing; the placeholder animation moves
        /// the slider there.
        /// </summary>
        private int rangeBottomMax;
        private DoubleAnimation luckMeterValueAnimation = new DoubleAnimation();
        private Storyboard placeHolderAnimation;
        private short cycleCount = 0;

        /// <summary>
        /// Measures the meter, starts the placeholder storyboard after three seconds and makes each
        /// random move restart that storyboard when it finishes. Example: a slider top of 10, meter
        /// height 100 and slider height 20 give rangeBottomMax 88 and rangeBottomLuckMax 84.
        /// </summary>
        private void ConfigureLuckMeterAnimation()
        {
            placeHolderAnimation = (Storyboard)Resources["PlaceHolderAnimation"];

            rangeTopLuckMax = (int)Math.Round(Canvas.GetTop(luckMeterSliderContainer), 0, MidpointRounding.AwayFromZero);
            rangeBottomMax = (int)luckMeterMetricDrawing.Height - (int)luckMeterSliderContainer.Height - 2 + rangeTopLuckMax;
            rangeBottomLuckMax = rangeBottomMax - 4;

            DoubleAnimation placeHolderDoubleAnimation = (DoubleAnimation)placeHolderAnimation.Children[0];
            placeHolderDoubleAnimation.To = rangeBottomMax;
            placeHolderAnimation.BeginTime = TimeSpan.FromSeconds(3);
            placeHolderAnimation.Begin();
            // Anonymous handler added once here, so the value animation and the placeholder
            // storyboard alternate.
            luckMeterValueAnimation.Completed += delegate(object sender, EventArgs e)
            {
                placeHolderAnimation.Begin();
            };

            // A ratio of 1 makes the move accelerate for its whole duration; the move starts a
            // third of a second after BeginAnimation.
            luckMeterValueAnimation.AccelerationRatio = 1;
            luckMeterValueAnimation.BeginTime = TimeSpan.FromSeconds(.33);
        }

        private void BeginLuckMeterCycle(object sender, EventArgs e)
        {
            cycleCount++;
            // Random.Next excludes the upper bound and throws if the lower bound is larger, so the
            // meter must be measured with rangeTopLuckMax no greater than rangeBottomLuckMax.
            luckMeterValueAnimation.To = this.random.Next(rangeTopLuckMax, rangeBottomLuckMax);
            luckMeterSliderContainer.BeginAnimation(Canvas.TopProperty, luckMeterValueAnimation);

            // The BeginTime set here applies to the next run of the placeholder storyboard: 0.75 s
            // after each of the first two cycles; after the third, the count resets and the next
            // run waits four hours.
            if (cycleCount < 3)
            {
                placeHolderAnimation.BeginTime = TimeSpan.FromSeconds(.75);
            }
            else
            {
                cycleCount = 0;
                placeHolderAnimation.BeginTime = TimeSpan.FromHours(4);
            }
        }

        #endregion

        #region un/minimize logic and members

        private string logoImageName = "logo.png";
        /// <summary>
        /// Read-only values with no change notification, so bindings see the values they hold when
        /// first read.
        /// </summary>
        public Uri LogoImageUri
        {
            get
            {
                return new Uri("Resources/" + logoImageName, UriKind.RelativeOrAbsolute);
            }
        }
        private string logoTooltip = "Mega Lotto Widget Gold";
        public string logoImageTooltip
        {
            get
            {
                return logoTooltip;
            }
        }

        private double logoWidth  = 95;
        public double logoImageRenderWidth 
        {
            get
            {
                return logoWidth;
            }
        }
        private double  logoHeight = 70;
        public double logoImageRenderHeight
        {
            get
            {
                return logoHeight;
            }
        }

        private String exceptionDescription = string.Empty;
        /// <summary>
        /// Collects every problem found by MinimizeManagement so they are reported together in one
        /// message box.
        /// </summary>
        private String exceptionMessage 
        {
            set
            {
                exceptionDescription = value;
            }
            get
            {
                return exceptionDescription;
            }
        }
        /// <summary>
        /// Screen midpoint taken once at construction; MinimizeToLogo uses it to choose which
        /// corner stays fixed.
        /// </summary>
        private double midScreenX = SystemParameters.PrimaryScreenWidth / 2;
        private double midScreenY = SystemParameters.PrimaryScreenHeight / 2;
        /// <summary>
        /// These receive the casts below only so that a missing or mistyped setting throws.
        /// </summary>
        private double testExistDouble = 0;
        private bool testExistBool = false;
        /// <summary>
        /// Runs after the first render, when logo.ActualWidth and ActualHeight are known. It checks
        /// the four named settings and the resize minimums, measures the border style and saves the
        /// minimized size and normal minimums on first use. It then either shows the logo, when the
        /// window starts minimized, or hooks bounds saving to Closing. If any problem was recorded,
        /// it shows a message box and shuts the application down.
        /// </summary>
        private void MinimizeManagement(string minMainWidthSettingName, string minMainHeightSettingName, 
                                        string isResizableSettingName, string isMinimizedSettingName, 
                                        string windowBorderStyleKey, Window originatingWindow  )
        {
            //if the settings exist...
            #region test settings exist
            try
            {
                // The indexer throws for a setting that doesn't exist, and the cast throws for a
                // wrong type; either case is recorded.
                testExistDouble = (Double)settings[minMainWidthSettingName];
            }
            catch
            {
                exceptionMessage += "The " + minMainWidthSettingName + " setting does not exist\n";
            }
            try
            {
                testExistDouble = (Double)settings[minMainHeightSettingName];
            }
            catch
            {
                exceptionMessage += "The " + minMainHeightSettingName + " setting does not exist\n";
            }
            try
            {
                testExistBool = (Boolean)settings[isResizableSettingName];
            }
            catch
            {
                exceptionMessage += "The " + isResizableSettingName + " setting does not exist\n";
            }
            try
            {
                testExistBool = (Boolean)settings[isMinimizedSettingName];
            }
            catch
            {
                exceptionMessage += "The " + isMinimizedSettingName + " setting does not exist\n";
            }
            #endregion test settings exist

            if (ResizeMode == ResizeMode.CanResizeWithGrip && (MinWidth == 0 || MinHeight == 0) )
            {
                //always initialize the project with non-zero values in these properties for WindowState.Normal/ResizeMode.CanResizewithGrip windows
                exceptionMessage += "A re-sizable window must have a minimum height and width\n";
            }

            Rect minimizedBounds = new Rect(0, 0, 0, 0);
            double borderStyleThicknessWidth = 0;
            double borderStyleThicknessHeight = 0;

            try
            {
                // A missing key gives null, and the Setters access then throws, which is recorded
                // as a border error.
                Style windowBorderStyle = (Style)this.Resources[windowBorderStyleKey];
                SetterBaseCollection windowBorderSetters = windowBorderStyle.Setters;
                foreach (Setter s in windowBorderSetters)
                {
                    // Only the BorderThickness setter counts; its left plus right and top plus
                    // bottom are added to the minimized size.
                    if (s.Property.ToString() == "BorderThickness")
                    {
                        Thickness appliedstyleThickness = (Thickness)s.Value;
                        borderStyleThicknessWidth = appliedstyleThickness.Left + appliedstyleThickness.Right;
                        borderStyleThicknessHeight = appliedstyleThickness.Top + appliedstyleThickness.Bottom;
                    }
                }
            }
            catch
            {
                exceptionMessage += "An error occured while attempting to retrieve the BorderThickness property value\n";
            }

            // Example: a 95 by 70 logo with a 2-pixel border on every side gives 99 by 74.
            minimizedBounds.Width = logo.ActualWidth + borderStyleThicknessWidth;
            minimizedBounds.Height = logo.ActualHeight + borderStyleThicknessHeight;

            Rect restoreBounds = RestoreBounds;

            //persisting the minimized size and the min normal settings
            if (restoreBounds.Width != minimizedBounds.Width && settings.minMainWidth == 0)
            {
                settings.minMainHeight = MinHeight;
                settings.minMainWidth = MinWidth;
                settings.minimizedBounds = minimizedBounds;

                if (ResizeMode == ResizeMode.CanResizeWithGrip)
                {
                    settings.isResizable = true;
                }

                settings.Save();
            }

            //First launch is minimized should always be false
            if (settings.isMinimized)
            {
                logo.Visibility = Visibility.Visible;
            }
            else
            {
               
                Closing += SaveCurrentBounds;
            }

            #region alert host
            if (exceptionMessage != String.Empty)
            {
                MessageBox.Show(exceptionMessage + "\nThe application cannot continue");
                exceptionMessage = string.Empty;
                ApplicationClose(null, null);
            }
            #endregion alert host
        }

        /// <summary>
        /// Closing handler, attached only while the window is at normal size; it writes only when
        /// the bounds changed, and the isMinimized check also stops a minimized size from being
        /// stored as mainBounds.
        /// </summary>
        private void SaveCurrentBounds(object sender, CancelEventArgs e)
        {
            Rect restoreBounds = RestoreBounds;

            if (restoreBounds != settings.mainBounds && settings.isMinimized == false)
            {
                settings.mainBounds = restoreBounds;
                settings.Save();
            }
        }

        /// <summary>
        /// Shrinks the window to the logo. MinWidth and MinHeight are lowered first because WPF
        /// won't size a window below its minimums, and the normal bounds are saved while
        /// isMinimized is still false, so SaveCurrentBounds accepts them.
        /// </summary>
        private void MinimizeToLogo()
        {
            // Detached so that closing while minimized doesn't go through SaveCurrentBounds.
            Closing -= SaveCurrentBounds;

            //first change min settings programatically
            MinWidth = settings.minimizedBounds.Width;
            MinHeight = settings.minimizedBounds.Height;
            SaveCurrentBounds(null, null);
            Rect mainBounds = settings.mainBounds;

            double mainWindowLeft = mainBounds.Left;
            double mainWindowTop = mainBounds.Top;
            double mainWindowWidth = mainBounds.Width;
            double mainWindowHeight = mainBounds.Height;

            //then change widow size programatically
            if (mainWindowLeft >= midScreenX && mainWindowTop >= midScreenY)
            {
                // In the lower-right quarter, the bottom-right corner stays put. Example: Left
                // 1200 and Width 400 with a 99-wide logo give Left 1501. The other branches keep
                // the right edge (upper right) or the bottom edge (lower left); in the upper left,
                // the top-left corner stays.
                Top = mainWindowTop + mainWindowHeight - settings.minimizedBounds.Height;
                Left = mainWindowLeft + mainWindowWidth - settings.minimizedBounds.Width;
            }
            else if (mainWindowLeft >= midScreenX && mainWindowTop <= midScreenY)
            {
                Left = mainWindowLeft + mainWindowWidth - settings.minimizedBounds.Width;
            }
            else if (mainWindowLeft <= midScreenX && mainWindowTop >= midScreenY)
            {
                Top = mainWindowTop + mainWindowHeight - settings.minimizedBounds.Height;
            }

            Width = settings.minimizedBounds.Width;
            Height = settings.minimizedBounds.Height;

            //finally change UI
            logo.Visibility = Visibility.Visible;
            mask.Visibility = Visibility.Visible;

            if (settings.isResizable)
            {
                // Resizing is turned off while minimized; UnMinimize turns it back on when
                // isResizable is set.
                ResizeMode = ResizeMode.NoResize;
            }

            // Stores the actual logo bounds, position included, after the move.
            settings.minimizedBounds = RestoreBounds;
            settings.isMinimized = true;
            settings.Save();
        }

        //MouseUp
        private void UnMinimize(object sender, MouseButtonEventArgs e)
        {
            // Restores the normal window from the saved bounds; the timer tick also calls this
            // through the Dispatcher with null arguments. The normal minimums are restored before
            // the size, and a failure there is ignored.
            try
            {
                if (settings.isResizable)
                {
                    ResizeMode = ResizeMode.CanResizeWithGrip;
                    MinWidth = settings.minMainWidth;
                    MinHeight = settings.minMainHeight;
                }
            }
            catch
            {
            }

            Rect mainBounds = settings.mainBounds;

            logo.Visibility = Visibility.Hidden;
            mask.Visibility = Visibility.Hidden;

            if (settings.isResizable)
            {
                ResizeMode = ResizeMode.CanResizeWithGrip;
            }

            Top = mainBounds.Top;
            Left = mainBounds.Left;
            Width = mainBounds.Width;
            Height = mainBounds.Height;

            settings.isMinimized = false;
            settings.Save();

            // Bounds saving on close resumes now that the window is at normal size.
            Closing += SaveCurrentBounds;
        }

        /// <summary>
        /// Runs when the Bet Manager press animation completes. PopulateData follows Show, and the
        /// preferences window is told that the bet window has been opened.
        /// </summary>
        void OpenBetManager(object sender, EventArgs e)
        {
            BetManagerWindow.Show();
            BetManagerWindow.PopulateData();
            PreferencesWindow.betWindowOpened = true;
        }

        void EngageMinimizeManager(object sender, EventArgs e)
        {
            MinimizeToLogo();
        }

        void OpenPreferences(object sender, EventArgs e)
        {
            PreferencesWindow.Show();
        }

        void Done(object sender, EventArgs e)
        {
            ApplicationClose(null, null);
        }
        private Uri exclamationUri = new Uri(@"Resources/exclamation.png", UriKind.RelativeOrAbsolute);

        private Uri checkmarkUri = new Uri(@"Resources/checkmark.png", UriKind.RelativeOrAbsolute);

        private Uri loadingUri = new Uri(@"Resources/loading.gif", UriKind.RelativeOrAbsolute);

        private Uri dynamicStatusUri;
        public Uri StatusImageUri
        {
            set
            {
                dynamicStatusUri = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StatusImageUri"));
            }
            get
            {
                return dynamicStatusUri;
            }
        }

        private string dynamicTooltip = String.Empty;
        public string StatusImageTooltip    //to be used on all state changes
        {
            set
            {
                dynamicTooltip = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StatusImageTooltip"));
            }
            get
            {
                return dynamicTooltip;
            }
        }

        private string dataRequest = "Data request in progress...";

        private string normal = "The program is working normally";

        private string writeError = "A disk write error occured\nYou must reset the program";

        private string stale = "Stale data was found\nRetries are in progress...";
        #endregion status alert images

        private Mega_Lotto.Properties.Settings settings = Mega_Lotto.Properties.Settings.Default;
        private Preferences PreferencesWindow = new Preferences();
        private Bets BetManagerWindow = new Bets();
        private DialogWindow MainWindowDialog = new DialogWindow();
        /// <summary>
        /// Start-up order matters: the command-line and compatibility checks can end the
        /// application, BoundsManagement must succeed before anything else touches the window size,
        /// size-dependent work waits for ContentRendered, and polling starts last with
        /// InitRssTimer.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            ProcessCommandLine();
            Compatibility.VouchSafe isThisAppCompatible = new Compatibility.VouchSafe();

            if (!isThisAppCompatible.compatibility())
            {
                // Shutdown doesn't end this constructor, hence the return that skips the rest.
                ApplicationClose(null, null);
                return;
            }

            try
            {
                new BoundsManagement(fauxTitleBarOverlay, "mainBounds", "mainOrigBounds",
                                     "minimizedBounds", string.Empty, this);
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.Message);
                ApplicationClose(null, null);
                return;
            }
            
            // Deferred because MinimizeManagement needs the logo's rendered size.
            ContentRendered +=
                            new EventHandler((a, b) => MinimizeManagement("minMainWidth", "minMainHeight",
                                                                         "isResizable", "isMinimized",
                                                                         "WindowBorderConstruct", this));
            
            
            ConfigureLuckMeterAnimation();
            ImageButtonAnimationInit();

            // Creates the desktop shortcut once and records that, so later starts skip it.
            if (!settings.shortcutCreated)
            {
                PreferencesWindow.CreateDesktopShortcut(null, null);
                settings.shortcutCreated = true;
                settings.Save();
            }
            
            
            InitRssTimer();


            // Owners are assigned from window events rather than here, while this window hasn't
            // yet been shown.
            this.Loaded += new RoutedEventHandler((a,b)=>{MainWindowDialog.Owner=this;});
            ContentRendered += new EventHandler((a, b) => { PreferencesWindow.Owner = this; }); 
        }

        #region Logo Visibility logic
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check covers the case where nothing has subscribed to the event yet.
        /// </summary>
        void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Public restart of polling after DeactivateProgram; the counters were already cleared
        /// there, and the handler swap in InitRssTimer keeps a single Elapsed handler.
        /// </summary>
        public void RestartRss()
        {
            InitRssTimer();
        }

        /// <summary>
        /// With no command-line arguments and selectiveAutoStart on, start-up continues only on a
        /// Wednesday or Saturday by the local date; on any other day the application shuts down.
        /// </summary>
        void ProcessCommandLine()
        {
            if(App.commandLine.Length == 0 && settings.selectiveAutoStart)
            {
                string dayOfWeek = DateTime.Today.DayOfWeek.ToString();

                if(dayOfWeek == "Wednesday" || dayOfWeek == "Saturday")
                {
                    return;
                }

                ApplicationClose(null, null);
            }
        }
        private void ApplicationClose(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        #region event handlers

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        { 
        }
        /// <summary>
        /// Ctrl+L runs the luck meter after a quarter second. SystemKey is checked too, for presses
        /// that WPF reports as system keys.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
                ((e.Key == Key.L) || (e.SystemKey == Key.L)))
            {
                placeHolderAnimation.BeginTime = TimeSpan.FromSeconds(.25);
                placeHolderAnimation.Begin();
            }

            base.OnKeyDown(e);
        }

        #endregion
    }
}
