namespace MediaGerbil
{
    using System;

    internal static class Program
    {
        /// <summary>
        /// Opens the Preferences dialog with the preferences saved in the working folder, or with
        /// the defaults when there are none.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            new PreferencesDialog().ShowDialog();
        }
    }
}
