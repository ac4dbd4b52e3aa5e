using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    static class Program
    {
        /// <summary>
        /// The start: the database must answer, the licence must be registered, then the user signs
        /// in and the main window opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!new ClsCheckMySqlConnection().isMySqlConnectionExist())
            {
                MessageBox.Show("Could not Connect to MySql Server", "Error in Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!new ClsRegistration().FunPubIsRegistered())
            {
                using (FrmRegistration objRegistration = new FrmRegistration())
                {
                    objRegistration.ShowDialog();
                }
                if (!new ClsRegistration().FunPubIsRegistered())
                    return;
            }

            // A successful login opens the main window.
            Application.Run(new FrmLogin());
        }
    }
}
