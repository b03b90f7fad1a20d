/*
 * Builds a PostgreSQL connection string once from the settings read from the initialization file.
 * Each Select call then opens its own connection, runs one parameterized query, loads the whole
 * result into a DataTable and disposes the connection before returning.
 */
using System.Data;

using CommonClassLib.Initialize;

using Npgsql;

namespace CommonClassLib.Accessor
{
    /// <summary>
    /// PostgreSQL へのアクセサ
    /// </summary>
    public class Accessor
    {
        private readonly string connectionString;

        /// <summary>
        /// コンストラクタ（接続先は初期化ファイルの値）
        /// </summary>
        public Accessor(InitializingInfo info)
        {
            // The settings must have been read before construction: a missing or non-numeric
            // DB_PORT makes int.Parse throw here.
            this.connectionString = new NpgsqlConnectionStringBuilder
            {
                Host = info.DB_HOST,
                Port = int.Parse(info.DB_PORT),
                Database = info.DB_NAME,
                Username = info.DB_USER,
                Password = info.DB_PASSWORD,
            }.ConnectionString;
        }

        /// <summary>
        /// SELECT を実行し、結果を返します。値は @p0, @p1 … のパラメータで渡します。
        /// </summary>
        public DataTable Select(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(this.connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // The i-th value is bound under the name "p" + i, so SQL text that refers to
                    // @p0 and @p1 receives values[0] and values[1].
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                connection.Open();
                var table = new DataTable();
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }
    }
}
