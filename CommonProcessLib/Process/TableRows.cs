/*
 * Runs a query through the shared Globals.Accessor, which must be set before the first call. Each
 * result row is copied into a new T by matching column names to T's public properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using CommonClassLib;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// SELECT の結果を、列と同名のプロパティを持つ行型に詰め替えます。
    /// （PostgreSQL は引用符のない列名の英字を小文字にするため、大文字小文字は区別しません）
    /// </summary>
    internal static class TableRows
    {
        public static List<T> Select<T>(string sql, params object[] values) where T : new()
        {
            var rows = new List<T>();
            DataTable table = Globals.Accessor.Select(sql, values);
            foreach (DataRow dataRow in table.Rows)
            {
                var row = new T();
                foreach (DataColumn column in table.Columns)
                {
                    object value = dataRow[column];
                    // A column with no matching property makes GetProperty return null, and this
                    // line then throws. DBNull becomes null, and the column's runtime type must be
                    // assignable to the property's type.
                    typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(row, value == DBNull.Value ? null : value);
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
