/*
 * Loads and saves a power logger's measurement log. The log is a header line holding the start
 * time, the interval in minutes and the wiring type, followed by 13-field comma-separated records
 * kept as the strings read. ReadDataFromFile checks every line before it changes any state. A
 * failed read leaves no records and a message for GetLastErrorMessage, and the header properties
 * keep their earlier values. WriteDataToFile writes the same format back. WriteDataToCSVFile adds
 * a heading row and a time column stepped by the interval, and both writers share WriteText's
 * error handling.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace PowerLoggerWin
{
    /// <summary>
    /// 電力ロガーの計測データ<br />
    /// ロガーの .dat ファイルと保存した .csv ファイルは同じテキスト形式で、1行目が
    /// 「yyyy/MM/dd HH:mm,インターバル(分),相線式」、2行目以降が1レコード13項目のカンマ区切り。
    /// </summary>
    public class MeasureLogData
    {
        /// <summary>
        /// レコード内の値の種類 (レコードの項目順)
        /// </summary>
        public enum DataKind
        {
            /// <summary>
            /// D_MIN and D_FREQ share the value 0, so frequency is field 0 and D_VRVALUE is 1.
            /// D_WHVALUE is 11, which leaves index 12 for the minutes field.
            /// </summary>
            D_MIN = 0,
            D_FREQ = 0,
            D_VRVALUE,
            D_VSVALUE,
            D_VTVALUE,
            D_IRVALUE,
            D_ISVALUE,
            D_ITVALUE,
            D_POWVALUE,
            D_RGVALUE,
            D_VAVALUE,
            D_PFVALUE,
            D_WHVALUE,
        }

        /// <summary>
        /// 相線式 (ファイルには L_ を除いた名前で書かれる)
        /// </summary>
        public enum LineType
        {
            /// <summary>
            /// The names without the L_ prefix, such as 1P2W, are the header's third field. Reading
            /// adds the prefix back and writing strips its two characters.
            /// </summary>
            L_1P2W,
            L_1P3W,
            L_3P3W,
            L_3P4W,
        }

        // 1レコードの項目数: DataKind の12個の値と積算時間 (分)
        private const int RecordFields = 13;
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm";

        // レコードの配列 (各要素は string[13]、値はファイルに書かれた文字列のまま)
        public ArrayList MeasDataArray { get; private set; }
        public DateTime MeasTopDateTime { get; private set; }
        public int MeasIntervalMin { get; private set; }
        public LineType MeasLineType { get; private set; }

        /// <summary>
        /// This is set by each failing read or write and is never cleared on success, so it only
        /// describes the latest false return.
        /// </summary>
        private string lastErrorMessage = "";

        public MeasureLogData()
        {
            MeasDataArray = new ArrayList();
        }

        public string GetLastErrorMessage()
        {
            return lastErrorMessage;
        }

        /// <summary>
        /// ファイルから計測データを読み込む<br />
        /// </summary>
        /// <param name="path">読み込むファイル</param>
        /// <returns>読み込めたら true (失敗したときはレコードを持たない)</returns>
        public bool ReadDataFromFile(string path)
        {
            // The list is cleared first so that every failing return below leaves no records, even
            // after an earlier successful read.
            MeasDataArray = new ArrayList();
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (Exception ex)
            {
                lastErrorMessage = "ファイルを読み込めません。\n" + ex.Message;
                return false;
            }

            // 1行目: 測定開始日時,インターバル(分),相線式
            string[] head = lines.Length > 0 ? lines[0].Split(',') : new string[0];
            DateTime topDateTime;
            int interval;
            // An empty file gives an empty head and fails the count check. NumberStyles.None
            // refuses signs, spaces and separators in the interval, and zero is rejected
            // explicitly. The wiring must name a LineType once L_ is prefixed.
            if (head.Length != 3
                || !DateTime.TryParseExact(head[0], DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out topDateTime)
                || !int.TryParse(head[1], NumberStyles.None, CultureInfo.InvariantCulture, out interval) || interval <= 0
                || !Enum.IsDefined(typeof(LineType), "L_" + head[2]))
            {
                lastErrorMessage = "計測データのファイルではありません。\n" + path;
                return false;
            }

            ArrayList records = new ArrayList();
            for (int wi = 1; wi < lines.Length; wi++)
            {
                // Empty lines are skipped rather than rejected.
                if (lines[wi].Length == 0)
                {
                    continue;
                }
                string[] record = lines[wi].Split(',');
                bool isValid = record.Length == RecordFields;
                double val;
                int minutes;
                // The first twelve fields must parse as invariant-culture floating-point numbers,
                // such as 2.208E+02. The loop stops at the first failure, and the parsed value is
                // discarded because the record keeps its strings.
                for (int col = 0; isValid && col < RecordFields - 1; col++)
                {
                    isValid = double.TryParse(record[col], NumberStyles.Float, CultureInfo.InvariantCulture, out val);
                }
                // 積算時間は分単位の整数
                if (!isValid || !int.TryParse(record[RecordFields - 1], NumberStyles.None, CultureInfo.InvariantCulture, out minutes))
                {
                    lastErrorMessage = "計測データが正しくありません。(" + (wi + 1).ToString() + "行目)\n" + path;
                    return false;
                }
                records.Add(record);
            }
            // A header with no records is refused, so a successful read always has at least one
            // record.
            if (records.Count == 0)
            {
                lastErrorMessage = "計測データがありません。\n" + path;
                return false;
            }

            // State changes only here, after every line has passed. Enum.Parse cannot fail because
            // IsDefined already checked the same name.
            MeasTopDateTime = topDateTime;
            MeasIntervalMin = interval;
            MeasLineType = (LineType)Enum.Parse(typeof(LineType), "L_" + head[2]);
            MeasDataArray = records;
            return true;
        }

        /// <summary>
        /// 読み込みと同じ形式でファイルに保存する<br />
        /// </summary>
        public bool WriteDataToFile(string path)
        {
            StringBuilder text = new StringBuilder();
            // Substring(2) drops the L_ prefix, and the records are joined unchanged, so a file
            // written here reads back with the same header and values.
            text.Append(MeasTopDateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture) + ","
                + MeasIntervalMin.ToString("D") + "," + MeasLineType.ToString().Substring(2) + "\r\n");
            foreach (string[] record in MeasDataArray)
            {
                text.Append(string.Join(",", record) + "\r\n");
            }
            return WriteText(path, text.ToString());
        }

        /// <summary>
        /// 表計算ソフト用に見出しと日時の付いた CSV ファイルを書く<br />
        /// </summary>
        public bool WriteDataToCSVFile(string path)
        {
            StringBuilder text = new StringBuilder();
            text.Append("日時,周波数(Hz),電圧R(V),電圧S(V),電圧T(V),電流R(A),電流S(A),電流T(A),"
                + "有効電力(W),回生電力(W),皮相電力(VA),力率(%),積算電力(Wh),積算時間(分)\r\n");
            // Each row's time is the start time plus the row index times the interval. For
            // example, with a 10-minute interval the third row is 20 minutes after the start.
            DateTime measTime = MeasTopDateTime;
            foreach (string[] record in MeasDataArray)
            {
                text.Append(measTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture) + "," + string.Join(",", record) + "\r\n");
                measTime = measTime.AddMinutes(MeasIntervalMin);
            }
            return WriteText(path, text.ToString());
        }

        /// <summary>
        /// Returns false and keeps the exception's message instead of throwing.
        /// </summary>
        private bool WriteText(string path, string text)
        {
            try
            {
                // BOM 付き UTF-8 (表計算ソフトが日本語の見出しを正しく読めるように)
                File.WriteAllText(path, text, Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                lastErrorMessage = "ファイルに書き込めません。\n" + ex.Message;
                return false;
            }
        }
    }
}
