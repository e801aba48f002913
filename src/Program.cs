using System;
using System.Windows.Forms;
using Anchor.Labyrinth.Forms;

namespace Anchor.Labyrinth
{
    /// <summary>
    /// Точка входа программы.
    /// </summary>
    static class Program
    {
        #region Методы

        /// <summary>
        /// Запускает главное окно программы.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // SetCompatibleTextRenderingDefault must run before any window is created. STAThread
            // is required for the file dialogs.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        #endregion
    }
}
