/*
 * Restores a window's saved position and size from application settings when it is built, and lets
 * the user move it by dragging a TextBlock that acts as a title bar. Each constructor first checks
 * that every named setting can be read as a Rect, then stores the names and applies the preferred
 * bounds unless they equal the all-zero Rect, which marks bounds that were never saved. Overloads
 * given an original-bounds name also record the first rendered bounds once and restore them on a
 * right click. Overloads given a minimized name use that Rect instead when settings.isMinimized is
 * set.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Mega_Lotto.Properties;

namespace Mega_Lotto
{
    public class BoundsManagement
    {
        /// <summary>
        /// Receives the result of each existence check and is not read anywhere else in the class.
        /// </summary>
        Rect testExist;
        TextBlock fauxTitleBarOverlayRef;
        Window windowRef;

        /// <summary>
        /// Shared settings instance; every read, write and Save in the class goes through it.
        /// </summary>
        Properties.Settings settings = Mega_Lotto.Properties.Settings.Default;

        String preferredBoundsSetting = String.Empty;
        String origBoundsSetting = String.Empty;
        String minimizedBoundsSetting = String.Empty;
        String logoImageFileName = String.Empty;

        /// <summary>
        /// Rect(0,0,0,0) marks a setting that holds no saved bounds; comparing against it decides
        /// whether bounds are applied, recorded or restored.
        /// </summary>
        Rect nullRefBounds = new Rect(0, 0, 0, 0);

        public BoundsManagement(TextBlock fauxTitleBarOverlay, String preferredBoundsSettingName, Window originatingWindow)
        {
            // Casting the indexer result to Rect fails when the setting is missing or is not a
            // Rect; either failure is rethrown as an Exception naming the setting, before any
            // field is assigned.
            try
            {
                testExist = (Rect)settings[preferredBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + preferredBoundsSettingName + " setting does not exist");
            }
            fauxTitleBarOverlayRef = fauxTitleBarOverlay;
            preferredBoundsSetting = preferredBoundsSettingName;
            windowRef = originatingWindow;

            // Manual startup location is set before Top and Left so WPF uses these values instead
            // of placing the window itself; this overload restores only position, and width and
            // height stay as the window declares them.
            if ((Rect)settings[preferredBoundsSetting] != nullRefBounds)
            {
                windowRef.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                Rect rb = (Rect)settings[preferredBoundsSetting];
                windowRef.Top = rb.Top;
                windowRef.Left = rb.Left;
            }

            // Passing true invokes the handler even when an element inside the title bar has
            // already marked the event handled, so dragging still works there.
            fauxTitleBarOverlayRef.AddHandler(
                TextBlock.MouseLeftButtonDownEvent,
                new MouseButtonEventHandler(fauxTitleBar_MouseLeftButtonDown), true);
        }

        /// <summary>
        /// notUsed is never read; without the extra string, this signature would be identical to
        /// the (TextBlock, string, string, Window) overload that takes an original-bounds name.
        /// </summary>
        public BoundsManagement(TextBlock fauxTitleBarOverlay, String preferredBoundsSettingName, String minimizedBoundsSettingName, String notUsed, Window originatingWindow)
        {
            try
            {
                testExist = (Rect)settings[preferredBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + preferredBoundsSettingName + " setting does not exist");
            }
            try
            {
                testExist = (Rect)settings[minimizedBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + minimizedBoundsSettingName + " setting does not exist");
            }

            windowRef = originatingWindow;
            fauxTitleBarOverlayRef = fauxTitleBarOverlay;

            preferredBoundsSetting = preferredBoundsSettingName;
            minimizedBoundsSetting = minimizedBoundsSettingName;

            if ((Rect)settings[preferredBoundsSetting] != nullRefBounds)
            {

                windowRef.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                Rect rb = nullRefBounds;
                // A window last saved as minimized gets the minimized Rect, which also becomes its
                // minimum size; e.g. Rect(100, 50, 300, 200) puts it at Left 100, Top 50, with
                // size and minimum size both 300 by 200.
                if (!settings.isMinimized)
                {
                    rb = (Rect)settings[preferredBoundsSetting];
                }
                else
                {
                    rb = (Rect)settings[minimizedBoundsSetting];
                    windowRef.MinHeight = rb.Height;
                    windowRef.MinWidth = rb.Width;

                }
                windowRef.Top = rb.Top;
                windowRef.Left = rb.Left;
                windowRef.Width = rb.Width;
                windowRef.Height = rb.Height;
            }

            fauxTitleBarOverlayRef.AddHandler(TextBlock.MouseLeftButtonDownEvent
                , new MouseButtonEventHandler
                (fauxTitleBar_MouseLeftButtonDown), true);
        }

        public BoundsManagement(TextBlock fauxTitleBarOverlay, String preferredBoundsSettingName, String origBoundsSettingName, Window originatingWindow)
        {
            try
            {
                testExist = (Rect)settings[preferredBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + preferredBoundsSettingName + " settng does not exist");
            }
            try
            {
                testExist = (Rect)settings[origBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + origBoundsSettingName + " setting does not exist");
            }


            fauxTitleBarOverlayRef = fauxTitleBarOverlay;

            preferredBoundsSetting = preferredBoundsSettingName;
            origBoundsSetting = origBoundsSettingName;
            windowRef = originatingWindow;

            // ContentRendered fires after the first render, once RestoreBounds reflects the
            // laid-out window; windowRef is assigned first because the handler reads it.
            windowRef.ContentRendered += SaveOriginalBounds;

            if ((Rect)settings[preferredBoundsSetting] != nullRefBounds)
            {
                windowRef.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                Rect rb = (Rect)settings[preferredBoundsSetting];
                windowRef.Top = rb.Top;
                windowRef.Left = rb.Left;
                windowRef.Width = rb.Width;
                windowRef.Height = rb.Height;
            }

            fauxTitleBarOverlayRef.AddHandler(TextBlock.MouseLeftButtonDownEvent,
                new MouseButtonEventHandler(fauxTitleBar_MouseLeftButtonDown), true);
            fauxTitleBarOverlayRef.AddHandler(TextBlock.MouseRightButtonUpEvent,
            new MouseButtonEventHandler(fauxTitleBar_MouseRightButtonUp), true);

        }



        /// <summary>
        /// Combines both variants: the original bounds are recorded and restored on a right click,
        /// and settings.isMinimized chooses between the preferred and minimized bounds.
        /// </summary>
        public BoundsManagement(TextBlock fauxTitleBarOverlay, String preferredBoundsSettingName, String origBoundsSettingName, String minimizedBoundsSettingName, String notUsed, Window originatingWindow)
        {
            try
            {
                testExist = (Rect)settings[preferredBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + preferredBoundsSettingName + " setting does not exist");
            }
            try
            {
                testExist = (Rect)settings[origBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + origBoundsSettingName + " setting does not exist");
            }
            try
            {
                testExist = (Rect)settings[minimizedBoundsSettingName];
            }
            catch
            {
                throw new Exception("The " + minimizedBoundsSettingName + " setting does not exist");
            }

            windowRef = originatingWindow;
            fauxTitleBarOverlayRef = fauxTitleBarOverlay;

            preferredBoundsSetting = preferredBoundsSettingName;
            origBoundsSetting = origBoundsSettingName;
            minimizedBoundsSetting = minimizedBoundsSettingName;


            windowRef.ContentRendered += SaveOriginalBounds;

            if ((Rect)settings[preferredBoundsSetting] != nullRefBounds)
            {

                windowRef.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                Rect rb = nullRefBounds;
                if (!settings.isMinimized)
                {
                    rb = (Rect)settings[preferredBoundsSetting];
                }
                else
                {
                    rb = (Rect)settings[minimizedBoundsSetting];
                    windowRef.MinHeight = rb.Height;
                    windowRef.MinWidth = rb.Width;
                }
                windowRef.Top = rb.Top;
                windowRef.Left = rb.Left;
                windowRef.Width = rb.Width;
                windowRef.Height = rb.Height;
            }

            fauxTitleBarOverlayRef.AddHandler(TextBlock.MouseLeftButtonDownEvent,
                new MouseButtonEventHandler(fauxTitleBar_MouseLeftButtonDown), true);
            fauxTitleBarOverlayRef.AddHandler(TextBlock.MouseRightButtonUpEvent,
            new MouseButtonEventHandler(fauxTitleBar_MouseRightButtonUp), true);
        }

        /// <summary>
        /// Writes RestoreBounds to the original-bounds setting and saves only while that setting
        /// still holds the zero Rect, so the first value recorded is kept on every later run.
        /// </summary>
        private void SaveOriginalBounds(object sender, EventArgs e)
        {
            if ((Rect)settings[origBoundsSetting] == nullRefBounds)
            {
                settings[origBoundsSetting] = windowRef.RestoreBounds;
                settings.Save();
            }
        }

        private void fauxTitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Runs on left-button down, so the button is pressed as DragMove requires; the window
            // then follows the mouse until the button is released.
            windowRef.DragMove();
        }
        /// <summary>
        /// Releasing the right button restores the recorded original size and position; while that
        /// setting still holds the zero Rect, the window is left unchanged.
        /// </summary>
        private void fauxTitleBar_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if ((Rect)settings[origBoundsSetting] != nullRefBounds)
            {
                Rect rb = (Rect)settings[origBoundsSetting];
                windowRef.Width = rb.Width;
                windowRef.Height = rb.Height;
                windowRef.Top = rb.Top;
                windowRef.Left = rb.Left;
            }
        }
    }
}
