// Stand-in for the DAO database engine (a COM server that this machine lacks). The program's
// database is an SQLite file, so CompactDatabase writes a compacted copy of it with VACUUM INTO.
using Mono.Data.Sqlite;

namespace dao
{
    public class DBEngine : _DBEngine
    {
        public void CompactDatabase(string SrcName, string DstName, object DstLocale, object Options, object SrcLocale)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + SrcName))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dst", conn))
                {
                    cmd.Parameters.Add(new SqliteParameter("@dst", DstName));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
