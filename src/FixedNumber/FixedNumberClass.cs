/*
 * Holds the template's relative path, the output folder and the exporter's file name pattern.
 */
namespace DailyReportOutput.FixedNumber
{
    public class FixedNumberClass
    {
        public const string FILE_PATH = "\\template\\日報出力テンプレート.xls";
        public const string FILE_NAME_TEMPLATE = "【日報】{0}{1}{2}-{3}{4}{5}({6}).xls";
        public const string FILE_PATH_TEMP = "\\temp\\";
    }
}
