// Stand-in for SQL Server, the host database, which cannot run here. A DbProviderFactory, registered
// in the exe's config, that hands every call on to Mono.Data.Sqlite (Debian's mono packages) and
// rewrites only the T-SQL the module sends: "#name" temp tables (created TEMP, so per connection like
// SQL Server's per session), int identity(1,1) columns, @@identity, getdate(), and a date literal in
// the current culture's general format, which SQL Server converts on its own. A new database file is
// created by running the connection string's Schema file through the same rewrite.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Stubs.SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        internal static DbProviderFactory Sqlite
        {
            get { return DbProviderFactories.GetFactory("Mono.Data.Sqlite"); }
        }

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlServerDataAdapter(); }

        /// <summary>Rewrites the T-SQL outside quoted literals; a literal is only re-dated.</summary>
        public static string Rewrite(string sql)
        {
            return Regex.Replace(sql, "'(?:[^']|'')*'|[^']+", m => m.Value[0] == '\'' ? RewriteLiteral(m.Value) : RewriteCode(m.Value));
        }

        private static string RewriteCode(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@identity\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bcreate\s+table\s+#", "create temp table #", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"#(\w+)", "\"#$1\"");
        }

        private static string RewriteLiteral(string literal)
        {
            DateTime date;
            string text = literal.Substring(1, literal.Length - 2);
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            if (DateTime.TryParseExact(text, format.GetAllDateTimePatterns('G'), format, DateTimeStyles.None, out date))
                return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return literal;
        }
    }

    public sealed class SqlServerConnection : DbConnection
    {
        internal readonly DbConnection Inner = SqlServerFactory.Sqlite.CreateConnection();
        private string mConnectionString = "";

        public override string ConnectionString
        {
            get { return mConnectionString; }
            set { mConnectionString = value ?? ""; }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        /// <summary>Opens the file named by Data Source (|DataDirectory| expanded); a new file gets the Schema.</summary>
        public override void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = mConnectionString };
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string path = Convert.ToString(builder["Data Source"]).Replace("|DataDirectory|", (AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? baseDir) + Path.DirectorySeparatorChar);
            bool isNew = !File.Exists(path);
            Inner.ConnectionString = "Data Source=" + path;
            Inner.Open();
            if (isNew && builder.ContainsKey("Schema"))
            {
                using (DbCommand command = CreateCommand())
                {
                    command.CommandText = File.ReadAllText(Path.Combine(baseDir, Convert.ToString(builder["Schema"])));
                    command.ExecuteNonQuery();
                }
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new SqlServerCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerCommand : DbCommand
    {
        private readonly DbCommand mInner = SqlServerFactory.Sqlite.CreateCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return mInner.CommandTimeout; } set { mInner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return mInner.CommandType; } set { mInner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return mInner.UpdatedRowSource; } set { mInner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return mInner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return mInner.Transaction; } set { mInner.Transaction = value; } }

        public override void Cancel() { mInner.Cancel(); }
        /// <summary>
        /// This stub has an empty body. SqlClient's SqlCommand.Prepare creates a prepared version
        /// of the command on the server, but here the call does nothing, and every execution sends
        /// the rewritten text again.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return mInner.CreateParameter(); }
        public override int ExecuteNonQuery() { return Ready().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Ready().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Ready().ExecuteReader(behavior); }

        private DbCommand Ready()
        {
            mInner.Connection = ((SqlServerConnection)DbConnection).Inner;
            mInner.CommandText = SqlServerFactory.Rewrite(CommandText);
            return mInner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mInner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// This stub adds no members, unlike SqlDataAdapter, which offers SqlCommand-typed Select,
    /// Insert, Update and Delete commands and RowUpdating and RowUpdated events. Only what
    /// DbDataAdapter itself provides is available here.
    /// </summary>
    public sealed class SqlServerDataAdapter : DbDataAdapter
    {
    }
}
