/*
 * Clears the stored registration key first, so the check can expect an unregistered install while
 * the database connection check still passes.
 */
using Xunit;

namespace FATCA_Return.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartChecksFindTheDatabaseAndNoRegistration()
        {
            TestDb.Exec("UPDATE tblintroinformation SET REGKEY = NULL");

            Assert.True(new ClsCheckMySqlConnection().isMySqlConnectionExist());
            Assert.False(new ClsRegistration().FunPubIsRegistered());
        }
    }
}
