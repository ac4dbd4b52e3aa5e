using System;
using System.Configuration;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FATCA_Return.Tests
{
    /// <summary>Runs SQL against the database of the MySqlConnStr setting.</summary>
    static class TestDb
    {
        public static object Scalar(string sql, params object[] nameValues)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings["MySqlConnStr"]))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < nameValues.Length; i += 2)
                    command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                return command.ExecuteScalar();
            }
        }

        public static void Exec(string sql, params object[] nameValues)
        {
            Scalar(sql, nameValues);
        }
    }

    /// <summary>
    /// Closes every open form, a MessageBox among them, on a Windows Forms timer of the calling
    /// thread, so that a job that ends with a modal message does not leave a test waiting.
    /// </summary>
    sealed class MessageBoxCloser : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 300 };

        public MessageBoxCloser()
        {
            timer.Tick += (sender, e) =>
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    Application.OpenForms[i].Close();
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
