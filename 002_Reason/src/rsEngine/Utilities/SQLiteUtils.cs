using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;

namespace Reason.rsEngine.Utilities
{
    /// <summary>
    /// Reads the SQLite databases browsers keep (history, cookies), read-only, through the ADO.NET provider the
    /// runtime registers: Mono.Data.Sqlite under Mono, System.Data.SQLite on Windows.
    /// </summary>
    internal static class SQLiteUtils
    {
        private static DbConnection open(string dbPath)
        {
            DbConnection connection = DbProviderFactories.GetFactory(Type.GetType("Mono.Runtime") != null ? "Mono.Data.Sqlite" : "System.Data.SQLite").CreateConnection();
            connection.ConnectionString = "Data Source=" + dbPath + ";Read Only=True";
            connection.Open();
            return connection;
        }

        private static List<string> query(string dbPath, string sql, params object[] parameters)
        {
            List<string> values = new List<string>();
            try
            {
                using (DbConnection connection = open(dbPath))
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = parameters[i];
                        command.Parameters.Add(parameter);
                    }
                    using (DbDataReader reader = command.ExecuteReader())
                        while (reader.Read()) if (!reader.IsDBNull(0)) values.Add(Convert.ToString(reader.GetValue(0)));
                }
            }
            catch (Exception ex) { LogManager.logError("SQLiteUtils", "query", dbPath, sql, ex); }
            return values;
        }

        /// <summary>An identifier ("table" or "column") quoted for SQL.</summary>
        private static string quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        /// <summary>True when the file starts with the SQLite header.</summary>
        internal static bool isDatabase(string filePath)
        {
            try
            {
                byte[] header = FileSystemUtils.getFileBuffer(filePath, 16);
                return header != null && header.Length == 16 && Encoding.ASCII.GetString(header, 0, 15) == "SQLite format 3";
            }
            catch { return false; }
        }

        internal static List<string> getTables(string dbPath)
        {
            return query(dbPath, "SELECT name FROM sqlite_master WHERE type = @p0", "table");
        }

        internal static List<string> getColumns(string dbPath, string table)
        {
            return query(dbPath, "SELECT name FROM pragma_table_info(@p0)", table);
        }

        /// <summary>The values of one column of a table (null values left out).</summary>
        internal static List<string> readColumn(string dbPath, string table, string column)
        {
            return query(dbPath, "SELECT " + quote(column) + " FROM " + quote(table));
        }
    }
}
