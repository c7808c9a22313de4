// Replacement for the maker's CommonLib.Control library, which can't be had. Access's engine can't be
// had either: the work is handed to SQLite through Mono.Data.Sqlite, so here the .mdb file is an SQLite
// database.
using Mono.Data.Sqlite;

namespace CommonLib.Control
{
    public class OLEDBAdapter
    {
        private string m_strConnection = "";

        /// <summary>
        /// 주어진 경로의 데이터베이스를 엽니다.
        /// </summary>
        public void CreateDBWithFullPath(string strFullPath)
        {
            m_strConnection = "Data Source=" + strFullPath + ";FailIfMissing=True";
        }

        /// <summary>
        /// 데이터베이스의 로그온 테이블에서 Windows 로그온 사용자명과 암호를 읽습니다.
        /// </summary>
        public void SelectWindowsLogonInfo(ref string strUserName, ref string strPassword)
        {
            using (SqliteConnection conn = new SqliteConnection(m_strConnection))
            using (SqliteCommand cmd = new SqliteCommand("SELECT UserName, Password FROM WindowsLogonInfo", conn))
            {
                conn.Open();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        strUserName = reader.IsDBNull(0) ? "" : reader.GetString(0);
                        strPassword = reader.IsDBNull(1) ? "" : reader.GetString(1);
                    }
                }
            }
        }
    }
}
