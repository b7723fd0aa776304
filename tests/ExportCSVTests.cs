/*
 * Runs ExportCSV's data log and configuration exports into temp files and compares the text line
 * by line after splitting on CRLF. ExportLog wraps the given modules in one provider with fixed
 * header values. ModuleLines cuts the first seven lines (the four header lines, the blank line,
 * the module name and the Module ID line), so a test sees only the output of its blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.PresentationLayer.UIController;
using Dorrero.InsightII.Utilities;
using Example;
using Xunit;

namespace Tests
{
    public class ExportCSVTests
    {
        /// <summary>
        /// The expected header line joins this by string concatenation, which formats it with the
        /// current culture.
        /// </summary>
        private static readonly DateTime MachineTime = new DateTime(2026, 12, 13, 9, 30, 0);

        private static DataBlock Block(ushort id, params byte[][] rows)
        {
            DataBlock block = new DataBlock { ID = id };
            block.RowDataList.AddRange(rows);
            return block;
        }

        private static byte[] B(params byte[] bytes)
        {
            return bytes;
        }

        private static string[] ExportLog(params DataLogModule[] modules)
        {
            DataLoggerDataProvider log = new DataLoggerDataProvider { DeviceType = "IQ3", MachineTime = MachineTime, FileID = 7, DeviceTickTime = 5000 };
            log.DataLogModules.AddRange(modules);
            string file = Path.GetTempFileName();
            ExportCSV.ExportDataLog(new ReadOnlyCollection<AssetDataLoggerInfo>(new[] { new AssetDataLoggerInfo { DataLoggers = log } }), file);
            // Splitting on CRLF leaves an empty last element after the final line break, which is
            // why each expected array ends with an empty string.
            return File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        private static string[] ModuleLines(params DataBlock[] blocks)
        {
            DataLogModule module = new DataLogModule { ID = 1 };
            module.DataBlocks.AddRange(blocks);
            string[] lines = ExportLog(module);
            return new List<string>(lines).GetRange(7, lines.Length - 7).ToArray();
        }

        [Fact]
        public void ExportDataLog_WritesHeaderSingleValuesAndEntryTable()
        {
            DataLogModule module = new DataLogModule { ID = 1 };
            module.DataBlocks.Add(Block(0, B(1), B(2), B(3)));
            module.DataBlocks.Add(Block(45, Encoding.ASCII.GetBytes("ABCDEFGH")));
            module.DataBlocks.Add(Block(6, B(100), B(101), B(102)));

            // Single-row blocks become "name,value" lines placed before the table, with the valve
            // label as text. Multi-row blocks become table columns whose header ends with a comma,
            // with rows numbered from 0.
            Assert.Equal(new[]
            {
                "Device Type,IQ3", "Download Machine Time," + MachineTime, "File ID,7", "Device Tick Time,5000", "",
                "Event Log", "Module ID,1", "Valve Label,ABCDEFGH", "Entry No.,Index,Position,",
                "0,1,100", "1,2,101", "2,3,102", ""
            }, ExportLog(module));
        }

        [Fact]
        public void ExportDataLog_ReadsOneTwoAndFourBytesAsNumbersAndOtherLengthsAsText()
        {
            string[] lines = ModuleLines(
                Block(5, B(0x01, 0x02)),
                Block(3, B(0x05), B(0x01, 0x02), B(0x00, 0x01, 0xE2, 0x40), Encoding.ASCII.GetBytes("{0}"), Encoding.ASCII.GetBytes("8 bytes!")));

            // Lengths 1, 2 and 4 are read as big-endian numbers: 0x05 = 5, 0x0102 = 258 and
            // 0x0001E240 = 123456. Three and eight bytes are ASCII text, and "{0}" comes out
            // literally.
            Assert.Equal(new[] { "Source,258", "Entry No.,New Value,", "0,5", "1,258", "2,123456", "3,{0}", "4,8 bytes!", "" }, lines);
        }

        [Fact]
        public void ExportDataLog_PadsShorterColumns()
        {
            string[] lines = ModuleLines(Block(3, B(1), B(2)), Block(4, B(10), B(20), B(30)), Block(5, B(7), B(8)));

            // Columns of two, three and two rows leave row 2 holding only Old Value, so "2,,30,"
            // has New Value and Source empty.
            Assert.Equal(new[] { "Entry No.,New Value,Old Value,Source,", "0,1,10,7", "1,2,20,8", "2,,30,", "" }, lines);
        }

        [Fact]
        public void ExportDataLog_WritesNumbersForUnknownModulesAndFields()
        {
            DataLogModule module = new DataLogModule { ID = 42 };
            module.DataBlocks.Add(Block(99, B(9)));
            module.DataBlocks.Add(Block(98, B(1), B(2)));

            string[] lines = ExportLog(module);

            // Module 42 and fields 99 and 98 have no names, so their numbers are written in their
            // place. GetRange(5, 7) skips the four header lines and the blank one.
            Assert.Equal(new[] { "42", "Module ID,42", "99,9", "Entry No.,98,", "0,1", "1,2", "" }, new List<string>(lines).GetRange(5, 7).ToArray());
        }

        [Fact]
        public void ExportDataLog_FailsAndLogsWhenNoDataLogIsAvailable()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ReadOnlyCollection<AssetDataLoggerInfo> withoutLog = new ReadOnlyCollection<AssetDataLoggerInfo>(new[] { new AssetDataLoggerInfo() });
            ReadOnlyCollection<AssetDataLoggerInfo> empty = new ReadOnlyCollection<AssetDataLoggerInfo>(new AssetDataLoggerInfo[0]);

            foreach (ReadOnlyCollection<AssetDataLoggerInfo> collection in new[] { withoutLog, empty })
            {
                // An asset without a data log and an empty collection fail alike with the same
                // message. No file is created, and the log gets a tab-separated error line.
                Exception failure = Assert.Throws<Exception>(() => ExportCSV.ExportDataLog(collection, file));
                Assert.Equal("Failed to export datalogger. Please see the log.", failure.Message);
            }
            Assert.False(File.Exists(file));
            Assert.Contains("\tError\tDataLogs are not available.", File.ReadAllText(LogWriter.LogFilePath));
        }

        [Fact]
        public void ExportConfiguration_MarksUsedAndUnusedAndNamesKnownIndexes()
        {
            string file = Path.GetTempFileName();

            // Each file, object and index is marked Used or Unused. A known index is written by
            // name with its value, and any other index as hex bytes.
            ExportCSV.ExportConfiguration(SampleData.Configuration(), file);

            Assert.Equal(new[]
            {
                "File ID,1,Used", "Calibration ID,3,Used", "", "",
                "Object ID,16,Used", "", "Index ID,1,Used", "Open Limit,95 %", "", "Index ID,2,Used", "Raw Index Data (Hex),0AFF",
                "", "Index ID,3,Unused", "Raw Index Data (Hex),01", "", "",
                "Object ID,17,Unused", "", "Index ID,1,Unused", "Raw Index Data (Hex),0010",
                "File ID,2,Unused", "Calibration ID,4,Unused", "", "",
                "Object ID,20,Unused", "", "Index ID,1,Unused", "Raw Index Data (Hex),7F", ""
            }, File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.None));
        }
    }
}
