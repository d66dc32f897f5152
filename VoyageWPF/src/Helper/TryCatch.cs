using System;
using System.Windows;

namespace VoyageWPF.Helper
{
    public static class TryCatch
    {
        /// <summary>
        /// Runs the action; an exception it throws is shown to the user instead of ending the program.
        /// </summary>
        public static void BeginTryCatch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
