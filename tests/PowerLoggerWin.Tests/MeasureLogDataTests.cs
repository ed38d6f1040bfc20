/*
 * Checks MeasureLogData's failure paths. Reading a missing or malformed file after a good read
 * returns false, empties the records and leaves a message, and saving to an unwritable path
 * returns false with its message.
 */
using System.IO;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    [TestFixture]
    public class MeasureLogDataTests
    {
        /// <summary>
        /// A valid 13-field record whose last field is a whole number of minutes.
        /// </summary>
        private const string Record = "50.00,1.000E+02,0.000E+00,0.000E+00,2.400E+00,0.000E+00,0.000E+00,2.208E+02,0.000E+00,2.400E+02,92.0,3.680E+00,1";

        /// <summary>
        /// Null content leaves the file uncreated. Each other case breaks one check: date format,
        /// interval, wiring name, field count, a number, integer minutes, or having any record.
        /// </summary>
        [TestCase(null, Description = "no such file")]
        [TestCase("2026-11-05 13:30,1,1P2W\r\n" + Record, Description = "date")]
        [TestCase("2026/11/05 13:30,0,1P2W\r\n" + Record, Description = "interval")]
        [TestCase("2026/11/05 13:30,1,2P2W\r\n" + Record, Description = "wiring")]
        [TestCase("2026/11/05 13:30,1,1P2W\r\n" + Record + "\r\n50.00,1.000E+02", Description = "fields")]
        [TestCase("2026/11/05 13:30,1,1P2W\r\n" + Record + "\r\n" + Record + "x", Description = "not a number")]
        [TestCase("2026/11/05 13:30,1,1P2W\r\n" + Record + ".5", Description = "minutes")]
        [TestCase("2026/11/05 13:30,1,1P2W\r\n", Description = "no record")]
        public void UnreadableFileGivesFalseAMessageAndNoRecords(string content)
        {
            string path = Path.Combine(Driver.TempDir(), "MP601DT9.DAT");
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            MeasureLogData logData = new MeasureLogData();
            // A good read comes first to show that a failing read clears the earlier records.
            Assert.IsTrue(logData.ReadDataFromFile(Driver.StubFile("MP601DT2.DAT")));

            Assert.IsFalse(logData.ReadDataFromFile(path));

            Assert.AreEqual(0, logData.MeasDataArray.Count);
            StringAssert.Contains("。", logData.GetLastErrorMessage());
        }

        [Test]
        public void UnwritableFileGivesFalseAndAMessage()
        {
            MeasureLogData logData = new MeasureLogData();
            logData.ReadDataFromFile(Driver.StubFile("MP601DT2.DAT"));

            // The missing folder makes the write throw, and WriteText turns that into false.
            Assert.IsFalse(logData.WriteDataToFile(Path.Combine(Driver.TempDir(), "missing", "saved.csv")));
            StringAssert.StartsWith("ファイルに書き込めません。", logData.GetLastErrorMessage());
        }
    }
}
