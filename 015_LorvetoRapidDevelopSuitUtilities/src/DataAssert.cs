/*
 * Compares DataSets and DataTables for test checks and throws AssertionFailure at the first
 * difference found, saying where it was. AreEqualDataSet checks the table count and optionally the
 * table names. It then hands each pair of tables, matched by index, to AreEqualDataTable, which
 * checks column and row counts, optionally column names, and finally every cell. The shorter
 * overloads fill in an empty message and turn both name checks off. GetDataSet loads a DataSet
 * from an XML stream, which gives tests a way to build the expected data.
 */
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using System;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 断言帮助类
    /// </summary>
    public class DataAssert
    {
        /// <summary>
        /// 断言2个数据集相等
        /// </summary>
        /// <param name="expected">期望的数据集</param>
        /// <param name="actual">实际数据集</param>
        public static void AreEqualDataSet(DataSet expected,
                                           DataSet actual)
        {
            AreEqualDataSet(expected,
                            actual,
                            string.Empty,
                            false,
                            false);
        }

        /// <summary>
        /// 断言2个数据集相等
        /// </summary>
        /// <param name="expected">期望的数据集</param>
        /// <param name="actual">实际数据集</param>
        /// <param name="message">断言失败的错误信息（可选）</param>
        public static void AreEqualDataSet(DataSet expected,
                                           DataSet actual,
                                           string message)
        {
            AreEqualDataSet(
                expected,
                actual,
                message,
                false,
                false);
        }

        /// <summary>
        /// 断言2个数据集相等
        /// </summary>
        /// <param name="expected">期望的数据集</param>
        /// <param name="actual">实际数据集</param>
        /// <param name="message">断言失败的错误信息（可选）</param>
        /// <param name="testTableName">是否需要比较表名</param>
        /// <param name="testColumnName">是否需要比较列名</param>
        public static void AreEqualDataSet(DataSet expected,
                                           DataSet actual,
                                           string message,
                                           bool testTableName,
                                           bool testColumnName)
        {
            // A null argument on either side is treated as a usage error and raises
            // ArgumentNullException rather than an assertion failure.
            if( expected != null &&
                    actual != null)
            {
                if(expected.Tables.Count == actual.Tables.Count)
                {
                    // Tables are paired by position, not by name, so two sets holding the same
                    // tables in a different order fail.
                    for(int i = 0; i < expected.Tables.Count; i++)
                    {
                        if (testTableName)
                        {
                            if (expected.Tables[i].TableName != actual.Tables[i].TableName)
                            {
                                throw new AssertionFailure(message + String.Format(" (第{0}列的列名不等)", i));
                            }
                        }

                        // The per-table call gets a label such as DataTable[1] as its message, so
                        // a failing cell reports which table it sits in; testColumnName is passed
                        // on unchanged.
                        AreEqualDataTable(
                                        expected.Tables[i],
                                        actual.Tables[i],
                                        String.Format("DataTable[{0}]", i),
                                        testColumnName
                            );
                    }
                }
                else
                {
                    throw new AssertionFailure(message + "(Tables数目不等)");
                }
            }
            else
            {
                throw new ArgumentNullException("Source is null");
            }
        }

        /// <summary>
        /// 断言2个DataTable相等
        /// </summary>
        /// <param name="expected"></param>
        /// <param name="actual"></param>
        public static void AreEqualDataTable(DataTable expected,
                                          DataTable actual)
        {
            AreEqualDataTable(expected,
                              actual,
                              "",
                              false);
        }

        /// <summary>
        /// 断言2个DataTable相等
        /// </summary>
        /// <param name="expected"></param>
        /// <param name="actual"></param>
        /// <param name="message"></param>
        public static void AreEqualDataTable(DataTable expected,
                                          DataTable actual,
                                          string message)
        {
            AreEqualDataTable(expected,
                              actual,
                              message,
                              false);
        }

        /// <summary>
        /// Full comparison that the other AreEqualDataTable overloads delegate to; testColumnName
        /// adds the column-name check before the cell scan.
        /// </summary>
        public static void AreEqualDataTable(DataTable expected,
                                          DataTable actual,
                                          string message,
                                          bool testColumnName)
        {
            if ((expected != null) && (actual != null))
            {
                // Shape is checked before content, so a table with an extra row fails here with
                // one message instead of failing at some cell.
                if ((expected.Columns.Count == actual.Columns.Count) &&
                     (expected.Rows.Count == actual.Rows.Count))
                {
                    if (testColumnName)
                    {
                        // Column names are compared by position and with case-sensitive string
                        // equality.
                        for (int i = 0; i < expected.Columns.Count; i++)
                        {
                            if (expected.Columns[i].ColumnName != actual.Columns[i].ColumnName)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(message);
                                sb.Append(" (第");
                                sb.Append(i);
                                sb.Append("列的列名不等：expected[");
                                sb.Append(expected.Columns[i].ColumnName);
                                sb.Append("]，actual[");
                                sb.Append(actual.Columns[i].ColumnName);
                                sb.Append("]");
                                throw new AssertionFailure(sb.ToString());
                            }
                        }
                    }

                    for (int i = 0; i < expected.Rows.Count; i++)
                    {
                        for (int j = 0; j < expected.Columns.Count; j++)
                        {
                            // Cells are compared through ToString, so their types need not match:
                            // an int 5 and a string "5" count as equal, and DBNull.Value equals an
                            // empty string because its ToString gives "". The scan goes row by row
                            // and stops at the first mismatch.
                            if (expected.Rows[i][j].ToString() != actual.Rows[i][j].ToString())
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(message);
                                sb.Append(" (第[");
                                // For row 2, column 3 this writes 2][3, so the message shows the
                                // position as [2][3].
                                sb.Append(i + "][" + j);
                                sb.Append("]位置的值不等：expected[");
                                sb.Append(expected.Rows[i][j].ToString());
                                sb.Append("]，actual[");
                                sb.Append(actual.Rows[i][j].ToString());
                                sb.Append("])");

                                throw new AssertionFailure(sb.ToString());
                            }
                        }
                    }
                }
                else
                {
                    throw new AssertionFailure(message + "(列数或行数不等)");
                }
            }
            else
            {
                throw new ArgumentNullException("Source is null");
            }
        }

        public static DataSet GetDataSet(Stream xmlFile)
        {
            // The DataSet behind the XmlDataDocument reads the stream, using a schema inline in
            // the XML or inferring one from the elements.
            XmlDataDocument xmldata = new XmlDataDocument();
            xmldata.DataSet.ReadXml(xmlFile);
            return xmldata.DataSet;
        }
    }
}
