using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace TALVANEX.DB
{
    /// <summary>
    /// One open connection to the database named by the "TALVANEX" connection string of the exe's
    /// config; its providerName chooses the DbProviderFactory.
    /// </summary>
    public class DBAccess : IDisposable
    {
        private readonly DbProviderFactory mFactory;

        /// <summary>
        /// Every caller passes false, false: a plain connection.
        /// </summary>
        public DBAccess(bool blnOption1, bool blnOption2)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["TALVANEX"];
            mFactory = DbProviderFactories.GetFactory(setting.ProviderName);
            Con = mFactory.CreateConnection();
            Con.ConnectionString = setting.ConnectionString;
            Con.Open();
        }

        public DbConnection Con { get; private set; }

        private DbCommand CreateCommand(string strSql)
        {
            DbCommand command = Con.CreateCommand();
            command.CommandText = strSql;
            return command;
        }

        /// <summary>
        /// The query's rows in one table, named "Table" as a data adapter names it.
        /// </summary>
        public DataSet GetDataSet(string strSql)
        {
            DataSet ds = new DataSet();
            using (DbCommand command = CreateCommand(strSql))
            using (DbDataAdapter adapter = mFactory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(ds);
            }
            return ds;
        }

        public DataTable GetDataTable(string strSql)
        {
            return GetDataSet(strSql).Tables[0];
        }

        /// <summary>
        /// Null when the query returns no row.
        /// </summary>
        public DataRow GetDataFirstRow(string strSql)
        {
            DataTable dt = GetDataTable(strSql);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// First column of the first row, or null when there is no row.
        /// </summary>
        public object GetObjectValue(string strSql)
        {
            using (DbCommand command = CreateCommand(strSql))
            {
                return command.ExecuteScalar();
            }
        }

        public object GetValue(string strSql)
        {
            return GetObjectValue(strSql);
        }

        public int ExecuteSql(string strSql)
        {
            using (DbCommand command = CreateCommand(strSql))
            {
                return command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Con.Dispose();
        }
    }
}
