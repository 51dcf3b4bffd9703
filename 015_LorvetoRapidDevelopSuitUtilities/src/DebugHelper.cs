/*
 * Renders an IDbCommand's text, and optionally one name:value line per parameter, as a string for
 * inspecting the SQL being run.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 调试帮助类
    /// 用于取得当前的SQL语句
    /// </summary>
    public class DebugHelper
    {
        /// <summary>
        /// 取得当前的SQL语句
        /// </summary>
        /// <param name="cmd">IDbCommand</param>
        /// <param name="showParameters">是否需要显示参数</param>
        /// <returns></returns>
        public static string GetCommandText(IDbCommand cmd, bool showParameters)
        {
            // A null command yields a readable note instead of throwing.
            if (cmd == null)
                return "IDbCommand is null.";

            StringBuilder sb = new StringBuilder();
            sb.Append(cmd.CommandText);

            if (showParameters)
            {
                sb.AppendLine("");
                foreach (IDbDataParameter p in cmd.Parameters)
                {
                    // Only a real null prints the word null. DBNull.Value is not null and its
                    // ToString is empty, so a parameter @id set to DBNull.Value prints as @id:
                    // with nothing after it.
                    if (p.Value == null)
                    {
                        sb.AppendLine(string.Format("{0}:{1}", p.ParameterName, "null"));
                    }
                    else
                    {
                        sb.AppendLine(string.Format("{0}:{1}", p.ParameterName, p.Value));
                    }
                }
            }
            return sb.ToString();
        }


    }
}
