namespace Mega_Lotto
{
    /// <summary>
    /// What a child window may ask of the main window that owns it. Preferences' Restart button
    /// reaches the main window through its Owner as this interface.
    /// </summary>
    public interface IMainWindow
    {
        /// <summary>
        /// Starts the feed polling again, as after a deactivation.
        /// </summary>
        void RestartRss();
    }
}
