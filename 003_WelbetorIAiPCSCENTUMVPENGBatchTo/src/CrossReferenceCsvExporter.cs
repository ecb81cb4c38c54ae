namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Security;
    using System.Text;

    /// <summary>
    /// It's a concrete implement for CSV files export.
    /// </summary>
    internal class CrossReferenceCsvExporter : ICrossReferenceExporter
    {
        /// <summary>
        /// The file name format of a table's exporting result.
        /// </summary>
        private readonly string FILE_NAME_FORMAT = "{0}.csv";

        /// <summary>
        /// The format of csv data.
        /// </summary>
        private readonly string CSV_DATA_FORMAT = "\"{0}\"";

        /// <summary>
        /// Delimiter of csv data.
        /// </summary>
        private readonly string CSV_DELIMITER = ",";

        /// <summary>
        /// Formatter for the datetime folder.
        /// </summary>
        private readonly string DEFAULT_DATETIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// The exporting folder specified by user.
        /// </summary>
        private string exportFolder;

        /// <summary>
        /// The datetime folder created under the export folder above for the current exporting.
        /// </summary>
        private string datetimeFolder;

        /// <summary>
        /// The combining full path of two directories above.
        /// </summary>
        private string exportDestination;

        /// <summary>
        /// Cache the writers from opening and avoid duplicated files open or close operation.
        /// Every table's export can find its writer first.
        /// </summary>
        private IDictionary<string, TextWriter> writerPool;

        /// <summary>
        /// Indicate whether this exporter is ready for export.
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrossReferenceCsvExporter" /> class.
        /// </summary>
        public CrossReferenceCsvExporter()
        {
            this.exportFolder = string.Empty;
            this.datetimeFolder = string.Empty;
            this.exportDestination = string.Empty;
            this.writerPool = new Dictionary<string, TextWriter>();
            this.isOpened = false;
        }

        /// <summary>
        /// Initialize the directory and set up relative information.
        /// </summary>
        /// <param name="args">Parameters used when Opening the crosssreference exporter.</param>
        /// <returns>True for successful opening, otherwise false.</returns>
        public bool Open(ExportArgs args)
        {
            /* The exporter is already opened. */
            if (this.isOpened)
            {
                // A second Open without an intervening Close is refused rather than re-targeting
                // the destination, so writers already pooled never end up split across two
                // folders.
                return false;
            }

            /* Init the folder. */
            if (string.IsNullOrEmpty(args.ExportFolder))
            {
                throw new ArgumentException("Export directory cannot be null or empty.");
            }

            this.exportFolder = args.ExportFolder;

            /* Create the datetime directory for this exporting. */
            if (args.CreateDateTimeFolder)
            {
                DateTime now = DateTime.Now;
                if (string.IsNullOrEmpty(args.DateTimeFolderNameFormat))
                {
                    // The default yields one folder per second, for example "20240101093000"; two
                    // exports started within the same second share a folder and overwrite each
                    // other's files.
                    this.datetimeFolder = now.ToString(this.DEFAULT_DATETIME_FORMAT);
                }
                else
                {
                    /* Formatter may be wrong, throw FormatException. */
                    try
                    {
                        this.datetimeFolder = now.ToString(args.DateTimeFolderNameFormat);
                    }
                    catch (FormatException e)
                    {
                        // Surfaced as ArgumentException so that every bad input to Open reports
                        // the same exception type to the caller.
                        throw new ArgumentException("The name format of datetime folder is not a vaild DateTimeFormat.", e);
                    }
                }
            }

            /* Combine the final export destination. */
            try
            {
                // When no datetime folder is requested, datetimeFolder stays empty and
                // Path.Combine returns the export folder unchanged, so files land directly in it.
                this.exportDestination = Path.Combine(this.exportFolder, this.datetimeFolder);
            }
            catch (ArgumentException e)
            {
                throw new ArgumentException("Datetime folder name contains one or more of the invalid characters.", e);
            }

            // The directory is created before the exporter is marked as opened, so a failure here
            // leaves isOpened false and Open may be called again.
            this.CreateDirectory(this.exportDestination);
            this.isOpened = true;
            return true;
        }

        /// <summary>
        /// Export the given key to a csv file.
        /// </summary>
        /// <param name="key">The associated key which identifies the type of exporting.</param>
        /// <returns>True for successful export, otherwise false.</returns>
        public bool Export(BaseActionKey key)
        {
            bool retVal = false;

            if (!this.isOpened)
            {
                throw new InvalidOperationException("The exporter has not been opened.");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key", "The exporting key cannot be null.");
            }

            // The DataSet returned by the key is disposed once all its tables are written; writers
            // stay open in the pool across calls.
            using (DataSet dataSet = key.Export())
            {
                /* No records will be exported when dataset is null. */
                if (dataSet != null)
                {
                    foreach (DataTable dataTable in dataSet.Tables)
                    {
                        // A table with no name gets no writer and is skipped silently; retVal is
                        // true if at least one table was written.
                        TextWriter currentTextWriter = this.GetWriter(dataTable);

                        if (currentTextWriter != null)
                        {
                            try
                            {
                                int colCount = dataTable.Columns.Count;
                                foreach (DataRow row in dataTable.Rows)
                                {
                                    for (int i = 0; i < colCount; i++)
                                    {
                                        string str = string.Empty;

                                        /* Handle NULL value and escape double quotes in csv cell. */
                                        if (!Convert.IsDBNull(row[i]))
                                        {
                                            // Quotes are doubled and every cell is wrapped in
                                            // quotes, so a value such as a"b becomes "a""b" and
                                            // embedded commas or newlines stay inside one cell.
                                            str = row[i].ToString().Replace("\"", "\"\"");
                                        }

                                        // DBNull is written as an empty quoted cell ("") rather
                                        // than being omitted, so column positions stay aligned.
                                        currentTextWriter.Write(this.CSV_DATA_FORMAT, str);

                                        /* Add comma between every column. */
                                        if (i < colCount - 1)
                                        {
                                            currentTextWriter.Write(this.CSV_DELIMITER);
                                        }
                                    }

                                    /* Every Row is a line end with new line. */
                                    currentTextWriter.Write(currentTextWriter.NewLine);
                                }

                                retVal = true;
                            }
                            catch (ObjectDisposedException e)
                            {
                                string path = this.GetFilePath(dataTable.TableName);
                                // A disposed writer is dropped from the pool so that a later
                                // export of the same table opens a fresh file instead of failing
                                // again.
                                this.writerPool.Remove(path);
                                throw new InvalidOperationException(e.Message, e);
                            }
                            catch (IOException e)
                            {
                                string path = this.GetFilePath(dataTable.TableName);
                                try
                                {
                                    currentTextWriter.Close();
                                }
                                catch (IOException)
                                {
                                    // A failing Close is swallowed here so that the original write
                                    // error is the one rethrown.
                                    currentTextWriter = null;
                                }
                                finally
                                {
                                    // The pool entry is removed in every case, so a broken writer
                                    // is never reused.
                                    this.writerPool.Remove(path);
                                }

                                throw new InvalidOperationException(e.Message, e);
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Close the belonging file resource.
        /// </summary>
        /// <returns>True for successful closing, otherwise false.</returns>
        public bool Close()
        {
            // Close errors are caught per writer so that one failing file does not keep the
            // others open; any such error makes the method report failure.
            bool retVal = true;
            foreach (var keyValue in this.writerPool)
            {
                if (keyValue.Value != null)
                {
                    try
                    {
                        keyValue.Value.Close();
                    }
                    catch (IOException)
                    {
                        retVal = false;
                    }
                }
            }

            // After Clear the exporter can be opened again, even for a different destination.
            this.writerPool.Clear();
            this.isOpened = false;
            return retVal;
        }

        /// <summary>
        /// Create a directory with given path.
        /// </summary>
        /// <param name="path">The full path of a directory.</param>
        private void CreateDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (ArgumentException e)
            {
                // Path problems are reported as ArgumentException and access or IO problems as
                // InvalidOperationException, so callers can tell bad input from environment
                // failures.
                throw new ArgumentException(e.Message, e);
            }
            catch (NotSupportedException e)
            {
                throw new ArgumentException(e.Message, e);
            }
            catch (System.IO.PathTooLongException e)
            {
                throw new ArgumentException(e.Message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new InvalidOperationException(e.Message, e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new InvalidOperationException(e.Message, e);
            }
            catch (IOException e)
            {
                throw new InvalidOperationException(e.Message, e);
            }
        }

        /// <summary>
        /// Get the writer of the output csv file described by a datatable.
        /// </summary>
        /// <param name="dataTable">DataTable wants to export to CSV files.</param>
        /// <returns>TextWriter for internal use.</returns>
        private TextWriter GetWriter(DataTable dataTable)
        {
            TextWriter writer = null;

            // Null or unnamed tables return null, and Export then skips them.
            if (dataTable != null && !string.IsNullOrEmpty(dataTable.TableName))
            {
                string path = this.GetFilePath(dataTable.TableName);

                /* Get associated TextWriter of the path from cache pool. */
                if (!this.writerPool.TryGetValue(path, out writer))
                {
                    try
                    {
                        // FileMode.Create truncates any file of the same name, while
                        // FileShare.Read lets other processes read the CSV during export.
                        FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);
                        // Encoding.UTF8 writes a byte order mark at the start of each file.
                        writer = new StreamWriter(fileStream, Encoding.UTF8);

                        /* Cache the writer to avoid duplicated IO opening. */
                        this.writerPool.Add(path, writer);

                        int columnCount = dataTable.Columns.Count;
                        for (int i = 0; i < columnCount; i++)
                        {
                            // Header names are written without quoting or escaping, unlike the
                            // data cells.
                            writer.Write(dataTable.Columns[i].ColumnName);
                            if (i < columnCount - 1)
                            {
                                writer.Write(this.CSV_DELIMITER);
                            }
                        }

                        /* Every Row is a line end with new line. */
                        writer.Write(writer.NewLine);
                    }
                    catch (System.IO.PathTooLongException e)
                    {
                        throw new InvalidOperationException(e.Message, e);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        throw new InvalidOperationException(e.Message, e);
                    }
                    catch (DirectoryNotFoundException e)
                    {
                        throw new InvalidOperationException(e.Message, e);
                    }
                    catch (IOException e)
                    {
                        throw new InvalidOperationException(e.Message, e);
                    }
                    catch (SecurityException e)
                    {
                        throw new InvalidOperationException(e.Message, e);
                    }
                }
            }

            return writer;
        }

        /// <summary>
        /// Get the full path of the output csv file described by table name.
        /// </summary>
        /// <param name="tableName">Name of the exporting table.</param>
        /// <returns>Full path of the csv file.</returns>
        private string GetFilePath(string tableName)
        {
            // The table name becomes the file name, e.g. "Units" maps to "Units.csv" under the
            // export destination; tables with equal names share one file.
            string fileName = string.Format(this.FILE_NAME_FORMAT, tableName);
            string fileNameWithPath = Path.Combine(this.exportDestination, fileName);

            return fileNameWithPath;
        }
    }
}
