/*
 * Runs one-value queries against the database named by the CQ connection string. ExecuteScalar
 * opens a connection through that string's provider factory, binds its arguments in order as @p0,
 * @p1 and so on, and returns the first column of the first row. The two public methods turn that
 * result into a store number or a count of menu rights.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace mainlib
{
    public class mainfunc
    {
        //以 web.config 的連線字串(CQ)與其 provider 查詢一個值
        private object ExecuteScalar(string sql, params string[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["CQ"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
            using (DbConnection conn = factory.CreateConnection())
            {
                conn.ConnectionString = setting.ConnectionString;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    // A null argument is sent as DBNull, so `UserId = @p0` matches no row.
                    p.Value = (object)values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                return cmd.ExecuteScalar();
            }
        }

        //使用者串聯的店號；總部帳號或不明的使用者為 ""
        public string GetUserNO_STORE(string userId)
        {
            // When no row matches, ExecuteScalar gives null, and Convert.ToString turns that into
            // "".
            return Convert.ToString(ExecuteScalar("SELECT NO_STORE FROM Users WHERE UserId = @p0", userId));
        }

        //使用者沒有程式(sel)的權限時為 0
        public int CheckUserMenu(string userId, string sel)
        {
            // COUNT(*) always returns one row, so there is never a null here, and no match gives
            // 0.
            return Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM UserMenu WHERE UserId = @p0 AND Sel = @p1", userId, sel));
        }
    }
}
