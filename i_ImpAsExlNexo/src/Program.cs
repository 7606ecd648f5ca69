using System;
using System.Windows.Forms;

namespace i_ImpAsExlNexo
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia programu: otwiera okno główne.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Glowny());
        }
    }
}
