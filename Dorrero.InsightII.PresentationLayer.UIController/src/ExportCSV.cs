/*
 * Writes two kinds of CSV text file: a data-logger dump and a configuration dump. The data-logger
 * export reads the provider of the first asset entry and walks its modules and data blocks. Two
 * static lookup tables turn module and data-block IDs into labels, and unknown IDs fall back to
 * their number. The configuration export walks files, then objects, then indexes through
 * ExportObject and ExportIndex, showing friendly index names and values where the data model has
 * them. Each export builds all its text in memory and writes it in one step, and failures are
 * logged and rethrown with a generic message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.ConfigurationManager;
using Dorrero.InsightII.Utilities;
using Dorrero.InsightII.DataClient.Models;
using System.Xml;

namespace Dorrero.InsightII.PresentationLayer.UIController
{

    public static class ExportCSV
    {
        private const string FILE_ID = "File ID";
        private const string DEVICE_TICK_TIME = "Device Tick Time";
        private const string DEVICE_TYPE = "Device Type";
        private const string DOWNLOAD_MACHINE_TIME = "Download Machine Time";
        private const string MODULE_ID = "Module ID";
        private const string DATABLOCK_ID = "DataBlock ID";
        private const string DATA = "Data";
        private const string CAL_ID = "Calibration ID";
        private const string USED = "Used";
        private const string UNUSED = "Unused";
        private const string OBJECT_ID = "Object ID";
        private const string INDEX_ID = "Index ID";
        private const string INDEX_DATA = "Raw Index Data (Hex)";
        /// <summary>
        /// CRLF is used as the line ending on every platform, and DOUBLE_SEPARATOR adds a blank
        /// line when written after a line that already ends in CRLF.
        /// </summary>
        private const string DOUBLE_SEPARATOR = "\r\n\r\n";
        private const string SINGLE_SEPARATOR = "\r\n";
        private const string ENTRY_NO = "Entry No.";
        /// <summary>
        /// Shared by every export in the process and set to a comma by the static constructor, so a
        /// caller that changes it changes all later output.
        /// </summary>
        public static String ValueSeparator { get; set; }
        /// <summary>
        /// Maps module IDs to section titles; IDs not listed here are printed as their decimal
        /// number.
        /// </summary>
        private static Dictionary<ushort, string> moduleID_ModuleName;
        private static Dictionary<ushort, string> fieldID_fieldName;

        /// <summary>
        /// Runs once before the class is first used, so both tables are filled before any export
        /// reads them.
        /// </summary>
        static ExportCSV()
        {
            ValueSeparator = ",";
            if (moduleID_ModuleName == null)
            {
                moduleID_ModuleName = new Dictionary<ushort, string>();
                moduleID_ModuleName.Add(0, "EOF Record");
                moduleID_ModuleName.Add(1, "Event Log");
                moduleID_ModuleName.Add(2, "Movement Log");
                moduleID_ModuleName.Add(3, "Profile Log");
                moduleID_ModuleName.Add(4, "Settings Log");
                moduleID_ModuleName.Add(5, "BlueTooth Log");
                moduleID_ModuleName.Add(6, "Misc Log");
                moduleID_ModuleName.Add(7, "Config Log");
            }
            if (fieldID_fieldName == null)
            {
                fieldID_fieldName = new Dictionary<ushort, string>();

                // Keys are data-block IDs within a module, and the names become column headers or
                // row labels; missing IDs are written as their decimal number.
                fieldID_fieldName.Add(0, "Index");
                fieldID_fieldName.Add(1, "Index Wrap Flag");
                fieldID_fieldName.Add(2, "Event Time Ticks");
                fieldID_fieldName.Add(3, "New Value");
                fieldID_fieldName.Add(4, "Old Value");
                fieldID_fieldName.Add(5, "Source");
                fieldID_fieldName.Add(6, "Position");
                fieldID_fieldName.Add(7, "Event Data");
                fieldID_fieldName.Add(8, "Status");
                fieldID_fieldName.Add(9, "Demand Pos");
                fieldID_fieldName.Add(10, "Meas Thrust");
                fieldID_fieldName.Add(11, "Meas Pos");
                fieldID_fieldName.Add(12, "Dwell Time");
                fieldID_fieldName.Add(13, "Open Load %");
                fieldID_fieldName.Add(14, "Open Load Time");
                fieldID_fieldName.Add(15, "Close Load %");
                fieldID_fieldName.Add(16, "Close Load Time");
                fieldID_fieldName.Add(17, "Ref Open Load %");
                fieldID_fieldName.Add(18, "Ref Open Load Time");
                fieldID_fieldName.Add(19, "Ref Close Load %");
                fieldID_fieldName.Add(20, "Ref Close Load Time");
                fieldID_fieldName.Add(21, "Min Open Load %");
                fieldID_fieldName.Add(22, "Min Open Load Time");
                fieldID_fieldName.Add(23, "Min Close Load");
                fieldID_fieldName.Add(24, "Min Close Load Time");
                fieldID_fieldName.Add(25, "Max Open Load %");
                fieldID_fieldName.Add(26, "Max Open Load Time");
                fieldID_fieldName.Add(27, "Max Close Load %");
                fieldID_fieldName.Add(28, "Max Close Load Time");
                fieldID_fieldName.Add(29, "10Pcnt Cycle Count");
                fieldID_fieldName.Add(30, "Time of Change (Ticks)");
                fieldID_fieldName.Add(31, "Current Value");
                fieldID_fieldName.Add(32, "Previous Value");
                fieldID_fieldName.Add(33, "Source of Change");
                fieldID_fieldName.Add(34, "BT No Conections");
                fieldID_fieldName.Add(35, "BT Conection Log 0");
                fieldID_fieldName.Add(36, "BT Conection Log 1");
                fieldID_fieldName.Add(37, "BT Conection Log 2");
                fieldID_fieldName.Add(38, "BT Conection Log 3");
                fieldID_fieldName.Add(39, "BT Conection Log 4");

                fieldID_fieldName.Add(40, "BT Conection Log 5");
                fieldID_fieldName.Add(41, "BT Conection Log 6");
                fieldID_fieldName.Add(42, "BT Conection Log 7");
                fieldID_fieldName.Add(43, "BT Conection Log 8");
                fieldID_fieldName.Add(44, "BT Conection Log 9");
                fieldID_fieldName.Add(45, "Valve Label");
                fieldID_fieldName.Add(46, "Serial number");
                fieldID_fieldName.Add(47, "Date of Manufacture((YYYYMMDD)");
                fieldID_fieldName.Add(48, "Current Tick Count");
                fieldID_fieldName.Add(49, "Software Version");
                fieldID_fieldName.Add(50, "Actuator Type");
                fieldID_fieldName.Add(51, "Solenoid Lock");
                fieldID_fieldName.Add(52, "Failsafe Module");
                fieldID_fieldName.Add(53, "Network Option 1");

                fieldID_fieldName.Add(54, "Network Option 2");
                fieldID_fieldName.Add(55, "Min Temp");
                fieldID_fieldName.Add(56, "Min Temp Time");
                fieldID_fieldName.Add(57, "Max Temp");
                fieldID_fieldName.Add(58, "Max Temp Time");
                fieldID_fieldName.Add(59, "Cycle Counter");
                fieldID_fieldName.Add(60, "Distance Travelled %");
            }
        }

        /// <summary>
        /// Only element 0 of the collection is read. An empty collection makes the indexer throw,
        /// and that error, like the null-provider case, is logged and replaced by the generic
        /// failure exception with no inner exception attached.
        /// </summary>
        public static void ExportDataLog(ReadOnlyCollection<Dorrero.InsightII.DataClient.AssetDataLoggerInfo> assetDataLoggerCollection, string CSVFile)
        {
            try
            {
                StringBuilder lineBuilder = new StringBuilder(string.Empty);

                DataLoggerDataProvider dataLoggerDataProvider = assetDataLoggerCollection[0].DataLoggers;

                if (dataLoggerDataProvider != null)
                {

                    // The four header lines have the form "label,value", for example "Device
                    // Type,<DeviceType>".
                    lineBuilder.Append(string.Format("{0}{1}{2}{3}", DEVICE_TYPE, ValueSeparator, dataLoggerDataProvider.DeviceType, SINGLE_SEPARATOR));

                    lineBuilder.Append(string.Format("{0}{1}{2}{3}", DOWNLOAD_MACHINE_TIME, ValueSeparator, dataLoggerDataProvider.MachineTime, SINGLE_SEPARATOR));

                    lineBuilder.Append(string.Format("{0}{1}{2}{3}", FILE_ID, ValueSeparator, dataLoggerDataProvider.FileID, SINGLE_SEPARATOR));
                    lineBuilder.Append(string.Format("{0}{1}{2}{3}", DEVICE_TICK_TIME, ValueSeparator, dataLoggerDataProvider.DeviceTickTime, SINGLE_SEPARATOR));


                    // Each module is written as a blank line, its title line and a "Module ID"
                    // line. After that come its single-row blocks as "name,value" lines, then one
                    // table with a header row for all its multi-row blocks.
                    foreach (var module in dataLoggerDataProvider.DataLogModules)
                    {
                        // Add a Blank Line
                        lineBuilder.Append(SINGLE_SEPARATOR);

                        // A module with ID 9, which has no entry in the table, gets the title "9".
                        string moduleName = string.Empty;
                        if (moduleID_ModuleName.ContainsKey(module.ID))
                        {
                            moduleName = moduleID_ModuleName[module.ID];
                        }
                        else
                        {
                            moduleName = module.ID.ToString();
                        }

                        // Add Module Data
                        lineBuilder.Append(string.Format("{0}{1}", moduleName, SINGLE_SEPARATOR));
                        lineBuilder.Append(string.Format("{0}{1}{2}{3}", MODULE_ID, ValueSeparator, module.ID, SINGLE_SEPARATOR));


                        #region Build Header Line
                        // moduleValueList holds one growing text row per record index.
                        // maxRecordCount is the row count of the longest multi-row block and sets
                        // how many table rows are written.
                        var moduleValueList = new List<string>();
                        int maxRecordCount = 0;
                        StringBuilder dataBlockLine = new StringBuilder();
                        StringBuilder singleValueLines = new StringBuilder();

                        foreach (DataBlock dataBlock in module.DataBlocks)
                        {
                            // A block with zero rows matches neither branch below and leaves no
                            // trace in the output.
                            string fieldName = string.Empty;
                            if (fieldID_fieldName.ContainsKey(dataBlock.ID))
                            {
                                fieldName = fieldID_fieldName[dataBlock.ID];
                            }
                            else
                            {
                                fieldName = dataBlock.ID.ToString();
                            }

                            // Header cells and their trailing separators go to dataBlockLine;
                            // "name,value" lines go to singleValueLines, written above the header.
                            if (dataBlock.RowDataList.Count > 1)
                            {
                                // Each header cell is followed by a separator, so the finished
                                // header row ends with a trailing separator.
                                dataBlockLine.Append(string.Format("{0}{1}", fieldName, ValueSeparator));
                                if (maxRecordCount < dataBlock.RowDataList.Count)
                                {
                                    maxRecordCount = dataBlock.RowDataList.Count;
                                }

                            }
                            else if (dataBlock.RowDataList.Count == 1)
                            {

                                StringBuilder valuesBuilder = new StringBuilder();
                                byte[] value = dataBlock.RowDataList[0];
                                UInt32 data = 0;
                                string valueString = string.Empty;

                                // Values of 1, 2 or 4 bytes are printed as unsigned decimal
                                // numbers, and the 2- and 4-byte cases use the byte order of
                                // CustomBitConverter. Any other length, such as 3 or 8 bytes, is
                                // read as ASCII text.
                                switch (value.Length)
                                {
                                    case 1:
                                        data = value[0];
                                        valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                        break;

                                    case 2:
                                        data = CustomBitConverter.ToUInt16(value, 0);
                                        valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                        break;

                                    case 4:
                                        data = CustomBitConverter.ToUInt32(value, 0);
                                        valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                        break;

                                    default:
                                        valueString = Encoding.ASCII.GetString(value);
                                        valuesBuilder.Append(string.Format("{0}", valueString));
                                        break;
                                }

                                singleValueLines.Append(string.Format("{0}{1}{2}{3}", fieldName, ValueSeparator, valuesBuilder.ToString(), SINGLE_SEPARATOR));

                            }
                        }

                        // The "Entry No." column is put in front only when a table exists. With no
                        // multi-row block the header is empty, and the line break appended next
                        // writes just a blank line.
                        if (maxRecordCount > 1)
                        {
                            string headerCells = dataBlockLine.ToString();
                            dataBlockLine = new StringBuilder();
                            dataBlockLine.Append(string.Format("{0}{1}", ENTRY_NO, ValueSeparator));
                            dataBlockLine.Append(headerCells);
                        }

                        dataBlockLine.Append(SINGLE_SEPARATOR);
                        #endregion

                        #region Build Data Lines
                        // The second pass visits blocks in the same order as the header pass, so
                        // each value lands under its own column.
                        foreach (DataBlock dataBlock in module.DataBlocks)
                        {
                            if (dataBlock.RowDataList.Count > 1)
                            {
                                // Every multi-row block is iterated up to maxRecordCount, so
                                // blocks shorter than the longest one must pad the rows they lack.
                                for (int i = 0; i < maxRecordCount; i++)
                                {
                                    // Padding example: block A has 2 rows and block B has 3. A
                                    // adds "a0" and "a1", then adds "" for row 2. B then turns
                                    // these into "a0,b0", "a1,b1" and ",b2", so row 2 shows an
                                    // empty A cell.
                                    if (i >= dataBlock.RowDataList.Count)
                                    {
                                        if (moduleValueList.Count > i)
                                        {
                                            // The row already exists, so only a separator is
                                            // added, which leaves this block's cell empty.
                                            moduleValueList[i] = moduleValueList[i] + string.Format(ValueSeparator);
                                        }
                                        else
                                        {
                                            // The row does not exist yet, so an empty string
                                            // starts it as an empty first cell that later blocks
                                            // append to.
                                            moduleValueList.Add(string.Empty);
                                        }
                                        continue;
                                    }

                                    byte[] value = dataBlock.RowDataList[i];
                                    StringBuilder valuesBuilder = new StringBuilder();
                                    UInt32 data = 0;
                                    string valueString = string.Empty;

                                    switch (value.Length)
                                    {
                                        case 1:
                                            data = value[0];
                                            valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                            break;

                                        case 2:
                                            data = CustomBitConverter.ToUInt16(value, 0);
                                            valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                            break;

                                        case 4:
                                            data = CustomBitConverter.ToUInt32(value, 0);
                                            valuesBuilder.Append(string.Format("{0}", data.ToString()));
                                            break;

                                        default:
                                            valueString = Encoding.ASCII.GetString(value);
                                            valuesBuilder.Append(string.Format("{0}", valueString));
                                            break;
                                    }

                                    // Later blocks append a separator and their value, while the
                                    // first block to reach row i creates the row.
                                    if (moduleValueList.Count > i)
                                    {
                                        moduleValueList[i] = moduleValueList[i] + string.Format("{0}{1}", ValueSeparator, valuesBuilder.ToString());
                                    }
                                    else
                                    {
                                        moduleValueList.Add(valuesBuilder.ToString());
                                    }
                                }

                            }
                        }

                        // Rows are numbered from 0, so the entry number equals the record index i.
                        int entryNo = 0;

                        foreach (var item in moduleValueList)
                        {
                            // Each row is written as "entryNo,cell,cell,...".
                            dataBlockLine.Append(string.Format("{0}{1}{2}{3}", entryNo, ValueSeparator, item, SINGLE_SEPARATOR));
                            entryNo++;
                        }

                        #endregion

                        // The single-value lines are collected in the same pass as the header, but
                        // they are written before the header and the rows.
                        lineBuilder.Append(singleValueLines.ToString());
                        lineBuilder.Append(dataBlockLine.ToString());

                    }

                    // The file is written only after every module has been built. CreateText
                    // overwrites an existing file, so a failure earlier leaves any existing file
                    // untouched.
                    FileInfo csvfile = new FileInfo(CSVFile);
                    using (StreamWriter streamWriter = csvfile.CreateText())
                    {
                        streamWriter.Write(lineBuilder);
                    }
                }
                else
                {
                    // The exception thrown here is caught by the handler below, so callers see
                    // only the generic "Failed to export datalogger" message, and this text
                    // appears only in the log.
                    LogWriter.Write(LogWriter.Level.Warning, "DataloggerDataProvider is null.");

                    // Throw the exception back to the caller
                    throw new Exception("DataLogs are not available.");
                }
            }
            catch (Exception ex)
            {
                // Log the exception
                LogWriter.Write(LogWriter.Level.Error, ex.Message);

                // Throw the exception back to the caller
                throw new Exception(string.Format("Failed to export datalogger. Please see the log."));
            }
        }

        /// <summary>
        /// The object and index lookup is built from the data model first, and then every file of
        /// the config provider is written with its objects and indexes.
        /// </summary>
        public static void ExportConfiguration(ConfigurationModel configurationModel, string CSVFile)
        {
            // These calls run outside the try block, so a failure while reading the model reaches
            // the caller unwrapped and is not logged here.
            ConfigDataProvider configDataProvider = configurationModel.GetConfigDataProvider();
            DataModel dataModel = configurationModel.GetDataModel();
            ReadOnlyCollection<ActuatorObject> objectModelCollection = dataModel.ObjectCollection;

            Dictionary<ushort, Dictionary<ushort, ActuatorIndex>> mapObjectIDActuatorIndex = new Dictionary<ushort, Dictionary<ushort, ActuatorIndex>>();

            foreach (ActuatorObject actuatorObject in objectModelCollection)
            {
                Dictionary<ushort, ActuatorIndex> mapIDActuatorIndex = new Dictionary<ushort, ActuatorIndex>();

                foreach (ActuatorIndex actuatorIndex in actuatorObject.IndexCollection)
                {
                    // The indexer assigns rather than adds, so a duplicate index ID in one object
                    // keeps the last entry instead of throwing.
                    mapIDActuatorIndex[(ushort)actuatorIndex.ID] = actuatorIndex;
                }

                // Duplicate object IDs also keep the last collected index map.
                mapObjectIDActuatorIndex[actuatorObject.Id] = mapIDActuatorIndex;
            }

            try
            {
                StringBuilder lineBuilder = new StringBuilder(string.Empty);

                if (configDataProvider != null)
                {
                    // Each file writes two lines of the form "File ID,<id>,Used|Unused" and
                    // "Calibration ID,<calid>,Used|Unused", followed by its objects.
                    foreach (ConfigFileMetaData configFileMetaData in configDataProvider.Files)
                    {
                        if (configFileMetaData.IsUnUsed)
                        {
                            // The format reuses argument {3}, the separator, between label, value
                            // and status, for example "File ID,5,Unused".
                            lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", FILE_ID, configFileMetaData.ID, UNUSED, ValueSeparator, SINGLE_SEPARATOR));
                            lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", CAL_ID, configFileMetaData.CalID, UNUSED, ValueSeparator, SINGLE_SEPARATOR));
                        }
                        else
                        {
                            lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", FILE_ID, configFileMetaData.ID, USED, ValueSeparator, SINGLE_SEPARATOR));
                            lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", CAL_ID, configFileMetaData.CalID, USED, ValueSeparator, SINGLE_SEPARATOR));
                        }

                        // Export the ObjectCollection for this file
                        foreach (ObjectMetaData objectMetaData in configFileMetaData.ObjectsCollection)
                        {
                            // The file's unused flag is passed down, so every object and index
                            // under an unused file is also written as unused.
                            lineBuilder.Append(ExportObject(mapObjectIDActuatorIndex, objectMetaData, configFileMetaData.IsUnUsed));
                        }

                    }

                }
                else
                {
                    LogWriter.Write(LogWriter.Level.Warning, "configDataProvider is null.");

                    // Throw the exception back to the caller
                    throw new Exception("Unable to Export Configuration.");
                }

                FileInfo csvfile = new FileInfo(CSVFile);
                using (StreamWriter streamWriter = csvfile.CreateText())
                {
                    streamWriter.Write(lineBuilder);
                }
            }
            catch (Exception ex)
            {
                // Only the original message is logged; the exception thrown next carries a fixed
                // text and no inner exception.
                LogWriter.Write(LogWriter.Level.Error, ex.Message);

                // Throw the exception back to the caller
                throw new Exception(string.Format("Failed to export Configuration. Please see the log."));
            }
        }

        /// <summary>
        /// Walks the XML tree depth-first and writes one "elementName,text" line for each text
        /// child under its parent element's name. Attributes, comments, CDATA sections and
        /// whitespace nodes are not XmlText, so they are skipped. For example,
        /// &lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;c&gt;x&lt;/c&gt;&lt;/a&gt; yields "b,1" and "c,x" on
        /// separate lines.
        /// </summary>
        private static string recurseConfig(XmlNode node)
        {

            string configxmlItemLine = string.Empty;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode is XmlText)
                {
                    configxmlItemLine += string.Format("{0}{2}{1}{3}", childNode.ParentNode.Name, childNode.Value.ToString(), ValueSeparator, SINGLE_SEPARATOR);
                }
                else if (childNode is XmlElement)
                {
                    configxmlItemLine += recurseConfig(childNode);
                }
            }
            return configxmlItemLine;
        }

        /// <summary>
        /// Writes one object block: blank lines, an "Object ID,&lt;id&gt;,Used|Unused" line, then
        /// each index. An object counts as unused when either the file or the object itself is
        /// flagged as unused.
        /// </summary>
        private static string ExportObject(Dictionary<ushort, Dictionary<ushort, ActuatorIndex>> mapObjectIDActuatorIndex, ObjectMetaData objectMetaData, bool isFileUnused)
        {
            StringBuilder lineBuilder = new StringBuilder(string.Empty);

            // The text before this already ends in CRLF, so these two more line breaks leave two
            // blank lines before each object.
            lineBuilder.Append(DOUBLE_SEPARATOR);

            bool isObjectUnused = true;
            if (isFileUnused || objectMetaData.IsUnUsed)
            {
                lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", OBJECT_ID, objectMetaData.ID, UNUSED, ValueSeparator, SINGLE_SEPARATOR));
                isObjectUnused = true;
            }
            else
            {
                lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", OBJECT_ID, objectMetaData.ID, USED, ValueSeparator, SINGLE_SEPARATOR));
                isObjectUnused = false;
            }

            // Export the IndexCollection for this object
            foreach (IndexMetaData indexMetaData in objectMetaData.IndexCollection)
            {
                // The object's unused state is passed on, so an unused object forces every one of
                // its indexes into raw-hex output.
                lineBuilder.Append(ExportIndex(mapObjectIDActuatorIndex, objectMetaData.ID, indexMetaData, isObjectUnused));
            }

            return lineBuilder.ToString();
        }

        /// <summary>
        /// Writes a blank line and an "Index ID,&lt;id&gt;,Used|Unused" line, then the value line.
        /// Unused indexes always show raw hex. Used indexes show "name,value" from the data model
        /// when the object and index IDs are both found there, and raw hex otherwise.
        /// </summary>
        private static string ExportIndex(Dictionary<ushort, Dictionary<ushort, ActuatorIndex>> mapObjectIDActuatorIndex, ushort objectID, IndexMetaData indexMetaData, bool isObjectUnused)
        {
            StringBuilder lineBuilder = new StringBuilder(string.Empty);

            lineBuilder.Append(SINGLE_SEPARATOR);

            if (isObjectUnused || indexMetaData.IsUnUsed)
            {
                lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", INDEX_ID, indexMetaData.ID, UNUSED, ValueSeparator, SINGLE_SEPARATOR));


                // Raw Values for this index
                var indexFormat = new StringBuilder();
                foreach (byte item in indexMetaData.Value)
                {
                    // "X2" writes each byte as two uppercase hex digits with nothing between them,
                    // so bytes 0x0A and 0xFF become "0AFF". An empty value gives an empty cell.
                    indexFormat.Append(string.Format("{0}", item.ToString("X2")));
                }

                lineBuilder.Append(string.Format("{0}{2}{1}{3}", INDEX_DATA, indexFormat.ToString(), ValueSeparator, SINGLE_SEPARATOR));

            }
            else
            {
                lineBuilder.Append(string.Format("{0}{3}{1}{3}{2}{4}", INDEX_ID, indexMetaData.ID, USED, ValueSeparator, SINGLE_SEPARATOR));

                ActuatorIndex actuatorIndex = null;

                try
                {
                    // A missing object ID or index ID makes the dictionary throw. The empty catch
                    // swallows that, so actuatorIndex stays null and the finally block falls back
                    // to raw hex.
                    actuatorIndex = mapObjectIDActuatorIndex[objectID][(ushort)indexMetaData.ID];

                }
                catch (Exception)
                {

                }
                finally
                {
                    // The finally block runs whether or not the lookup threw, and the null check
                    // chooses between the friendly line and the raw-hex line.
                    if (actuatorIndex != null)
                    {
                        // Write the index friendly name / value
                        lineBuilder.Append(string.Format("{0}{2}{1}{3}", actuatorIndex.Name, actuatorIndex.Value, ValueSeparator, SINGLE_SEPARATOR));
                    }

                    else
                    {
                        // Raw Values for this index
                        var indexFormat = new StringBuilder();
                        // This raw-hex line has the same format as the one used for unused
                        // indexes, so a failed lookup looks the same as an index the model does
                        // not describe.
                        foreach (byte item in indexMetaData.Value)
                        {
                            indexFormat.Append(string.Format("{0}", item.ToString("X2")));
                        }

                        lineBuilder.Append(string.Format("{0}{2}{1}{3}", INDEX_DATA, indexFormat.ToString(), ValueSeparator, SINGLE_SEPARATOR));
                    }
                }

            }

            return lineBuilder.ToString();
        }

    }

}
