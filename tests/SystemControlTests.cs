/*
 * Exercises SystemControl's static helpers: starting and stopping a Windows service by name, and
 * reading the Windows logon pair from the system database.
 */
using System.IO;
using Mono.Data.Sqlite;
using MSLib.MSInfo;
using Xunit;

namespace StorageService.Tests
{
    public class SystemControlTests
    {
        [Fact]
        public void StartAndStopOfAServiceNoManagerKnowsReturnFalse()
        {
            // A name the Service Control Manager doesn't know yields false rather than an
            // exception.
            Assert.False(SystemControl.StartWin32Service("No Such Service"));
            Assert.False(SystemControl.StopWin32Service("No Such Service"));
        }

        [Fact]
        public void GetLogOnUserInfoReadsTheLogonRowOfTheSystemDatabase()
        {
            string strDir = Path.Combine(MSInfoManager.Path, "system");
            Directory.CreateDirectory(strDir);
            // The database file goes where the server folder, a system subfolder and the DBVersion
            // value from MSInfo.ini point; it is deleted first so rows from an earlier run can't
            // remain.
            string strDB = Path.Combine(strDir, MSInfoManager.IniReadValue(MSInfoManager.CommonSession, "DBVersion") + ".mdb");
            File.Delete(strDB);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + strDB))
            {
                conn.Open();
                new SqliteCommand("CREATE TABLE WindowsLogonInfo (UserName TEXT, Password TEXT); " +
                    "INSERT INTO WindowsLogonInfo VALUES ('recorder', 'secret')", conn).ExecuteNonQuery();

                string strUserName = "";
                string strPassword = "";
                Assert.True(SystemControl.GetLogOnUserInfo(ref strUserName, ref strPassword));
                Assert.Equal("recorder", strUserName);
                Assert.Equal("secret", strPassword);

                // With an empty user name in the row, the read must report false.
                new SqliteCommand("UPDATE WindowsLogonInfo SET UserName = ''", conn).ExecuteNonQuery();
                strUserName = "";
                Assert.False(SystemControl.GetLogOnUserInfo(ref strUserName, ref strPassword));
            }
        }
    }
}
