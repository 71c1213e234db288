/*
 * Merges two log files of the same type into one zipped log, either by splitting them at a cutoff
 * depth (composite) or by appending the second log below the first with its depths shifted.
 * SetLog1, SetLog2 and SetOutput load and check the inputs, and each change to a log, the merge
 * type or the cutoff rebuilds the preview data in _outLog through SetOutputDataTable and raises
 * DataTablesChanged. PerformMerge unpacks both source archives into temporary folders, writes an
 * info file, the merged data file, response files, a dissipation file and images into a third
 * folder, zips that folder at the output path and removes all three folders. In appended mode the
 * depth offset taken from the first log's rows is applied to the second log's data rows, image
 * file names and dissipation rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Fennoro.Log.Data;
using System.Collections;
using Ionic.Zip;
using FennoroLogType = DataModel.LogTableDefinition;

namespace Fennoro.Apps.DisplayLog.LogMerge
{
    public class MergingTool : LogBase
    {
        /// <summary>
        /// Source of the log types offered when a job log cannot be read without one; the
        /// constructor rejects null.
        /// </summary>
        protected readonly LogTypeList _logTypes;
        /// <summary>
        /// Reads LAS, HPT and job logs; the constructor rejects null.
        /// </summary>
        protected readonly LogCreator _logCreator;
        /// <summary>
        /// Creates a fresh writer for the data file and for each dissipation case; not checked for
        /// null.
        /// </summary>
        protected readonly Func<FileWriterBase> _writerFactory;
        /// <summary>
        /// Passed to CustomLogFactory each time the preview output is rebuilt.
        /// </summary>
        protected readonly Func<FennoroLogType, LogBase> _logfactory;

        private LogBase _log1;
        private LogBase _log2;
        private string _output;
        /// <summary>
        /// Starts as Composite; _depthCutoff stays 0 until Clear sets it to 5, since the
        /// constructor does not call Clear.
        /// </summary>
        private LogMergeType _mergeType = LogMergeType.Composite;
        private float _depthCutoff;

        public event EventHandler<MergeDataTablesObject> DataTablesChanged;
        public event EventHandler Cleared;
        /// <summary>
        /// Raised only when a log is loaded while the other slot is empty, carrying that log's
        /// column types.
        /// </summary>
        public event EventHandler<IEnumerable<ColumnType>> LogColumnsChanged;

        /// <summary>
        /// Rebuilt on every change of input by SetOutputDataTable; CreateDataFile writes this
        /// object, so the data file matches the last preview.
        /// </summary>
        private CustomLogFactory _outLog;

        /// <summary>
        /// Resets every input and setting, rebuilds the now empty preview and raises Cleared;
        /// PerformMerge calls it after a successful merge.
        /// </summary>
        public void Clear()
        {
            this._log1 = null;
            this._log2 = null;
            this._output = null;
            this._depthCutoff = 5f;
            this._mergeType = LogMergeType.Composite;
            this.SetOutputDataTable();
            this.Cleared?.Invoke(this, null);
        }

        public LogMergeType MergeType
        {
            get => _mergeType;
            // Setting the same value does nothing, so the preview is rebuilt only on an actual
            // change.
            set
            {
                if (value == _mergeType)
                    return;
                this._mergeType = value;
                SetOutputDataTable();
            }
        }

        public float DepthCutoff
        {
            get => _depthCutoff;
            // As with MergeType, only a changed cutoff rebuilds the preview.
            set
            {
                if (value == _depthCutoff)
                    return;
                this._depthCutoff = value;
                this.SetOutputDataTable();
            }
        }

        /// <summary>
        /// Allows the user to set an output log filename.
        /// This will delete the file if it already exists.
        /// </summary>
        /// <param name="log">path to the new file.</param>
        /// <returns>true if successful, false otherwise.</returns>
        public bool SetOutput(string log)
        {
            // Paths are compared as plain strings, so the same file written with different case or
            // a relative form is not caught here.
            if ((this._log1 != null && log == this._log1.FilePath)
                || (this._log2 != null && log == this._log2.FilePath))
            {
                MessageBox.Show("Output file cannot be the same as either of the two logs.");
                return false;
            }
            else
            {
                this._output = log;
                // The merge writes to the .zip sibling of this path, so any earlier archive there
                // is removed now, before PerformMerge runs.
                File.Delete(Path.ChangeExtension(log, ".zip"));
                return true;
            }
        }

        public bool SetLog1(string log)
        {
            // The output check comes first so a file chosen as output is never opened as an input.
            if (!string.IsNullOrEmpty(this._output)
                && log == this._output)
            {
                MessageBox.Show("Log #1 cannot equal the specified output file.", "File Precedence Violation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The field is overwritten before the checks below, so a rejected log leaves the slot
            // empty rather than restoring the previously loaded log.
            this._log1 = ReadLogData(log);

            if (this._log1 == null)
            {
                return false;
            }

            if (this._log2 == null)
            {
                LogColumnsChanged?.Invoke(this, this._log1.LogTypeSpecific.ColumnTypes);
            }
            else if (this._log1.LogType != this._log2.LogType || this._log1.LogTypeSpecific.ECIndex != this._log2.LogTypeSpecific.ECIndex)
            {
                this._log1 = null;
                MessageBox.Show("Failed to set log because the log types are not the same.", "Invalid Logs", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (this._log1.FilePath == this._log2.FilePath)
            {
                this._log1 = null;
                MessageBox.Show("Log #1 and Log #2 cannot be the same log file.", "Invalid Logs", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only when the log was accepted; the preview is rebuilt with whatever logs
            // are now set.
            this.SetOutputDataTable();
            return true;
        }

        /// <summary>
        /// Mirror of SetLog1 for the second slot, with the same order of checks and the same effect
        /// on rejection.
        /// </summary>
        public bool SetLog2(string log)
        {
            if (!string.IsNullOrEmpty(this._output)
                && log == this._output)
            {
                MessageBox.Show("Log #2 cannot equal the specified output file.", "File Precedence Violation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            this._log2 = ReadLogData(log);

            if (this._log2 == null)
            {
                return false;
            }

            if (this._log1 == null)
            {
                LogColumnsChanged?.Invoke(this, this._log2.LogTypeSpecific.ColumnTypes);
            }
            else if (this._log1.LogType != this._log2.LogType || this._log1.LogTypeSpecific.ECIndex != this._log2.LogTypeSpecific.ECIndex)
            {
                this._log2 = null;
                MessageBox.Show("Failed to set log because the log types are not the same.");
                return false;
            }
            else if (this._log1.FilePath == this._log2.FilePath)
            {
                this._log2 = null;
                MessageBox.Show("Log #1 and Log #2 cannot be the same log file.", "Invalid Logs", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            this.SetOutputDataTable();
            return true;
        }

        /// <summary>
        /// Instantiates a new instance of LogMerge
        /// </summary>
        /// <param name="logTypes">list of log types</param>
        public MergingTool(Func<FennoroLogType, LogBase> logFactory, LogTypeList logTypes, LogCreator logCreator, Func<FileWriterBase> writerFactory)
        {
            this._mergeType = LogMergeType.Composite;

            // writerFactory and logFactory are not checked here and are used later without null
            // checks.
            if (logTypes == null || logCreator == null)
            {
                throw new InvalidOperationException("Cannot create a LogMerging instance without a valid LogTypeList and LogCreator");
            }

            this._logTypes = logTypes;
            this._logCreator = logCreator;
            this._writerFactory = writerFactory;
            this._logfactory = logFactory;
        }

        /// <summary>
        /// Chooses the row source by MergeType and wraps it with the first available log as
        /// template, log1 before log2. GetCompositeDataTable returns null when neither log has a
        /// depth column, which includes the empty state after Clear.
        /// </summary>
        private void SetOutputDataTable()
        {
            IEnumerable<IEnumerable<float>> result;
            
            if (this.MergeType == LogMergeType.Appended)
            {
                result = GetAppendedDataTable();
            }
            else
            {
                result = GetCompositeDataTable();
            }

            _outLog = new CustomLogFactory(_logfactory, this._log1 ?? this._log2, result);
            this.DataTablesChanged?.Invoke(this, new MergeDataTablesObject(this._log1?.DataTable, this._log2?.DataTable, this._outLog.DataTable));
        }

        /// <summary>
        /// Shift added to log2 depths in appended mode: the depth of log1's last row minus the
        /// depth of the last row in log1's leading run of rows whose RCOND value is NaN. Example:
        /// last row at 20.0 and the leading NaN run ending at 2.0 gives 18.0. Without an RCOND
        /// column, or with no leading NaN rows, the shift is the last depth itself; an empty or
        /// missing log1 gives 0.
        /// </summary>
        private float Log2DepthOffset
        {
            get
            {
                if (this._log1?.DataTable == null)
                    return default;

                var log1Rows = this._log1.DataTable;
                var log1LastRow = log1Rows.LastOrDefault();
                var depthIdx = this._log1.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.Depth);
                var ecIndex = this._log1.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.RCOND);

                float d3_r30;

                if (ecIndex >= 0)
                {
                    // TakeWhile stops at the first row with a number in the RCOND column, so NaN
                    // rows further down do not count.
                    var notNanRows = log1Rows.TakeWhile(x => float.IsNaN(x[ecIndex]));
                    if (notNanRows != null)
                    {
                        var notNanRow = notNanRows.LastOrDefault();
                        if(notNanRow != null)
                        {
                            d3_r30 = notNanRow[depthIdx];
                        }
                        else
                        {
                            d3_r30 = 0;
                        }
                    }
                    else
                    {
                        d3_r30 = 0;
                    }


                }
                else
                {
                    d3_r30 = 0;
                }

                var log1DepthOffset = log1LastRow != null && depthIdx >= 0 ? log1LastRow[depthIdx] : 0;

                return log1DepthOffset - d3_r30;
            }
        }

        /// <summary>
        /// Appends log2 to log1 with log2's depth and HPT depth columns shifted by Log2DepthOffset
        /// and the cdepth column recomputed as depth times 0.3048. Rows are then grouped by depth
        /// rounded to the nearest 0.05, e.g. 12.37 gives round(247.4)/20 = 12.35. Within a group
        /// later rows overwrite earlier ones wherever they hold a number, so log2 values win over
        /// log1 at the same rounded depth, and NaN never hides a value.
        /// </summary>
        private IEnumerable<IEnumerable<float>> GetAppendedDataTable()
        {
            // Column positions come from whichever log is set; both logs share a type, so the
            // positions fit either one.
            var depthIdx = (this._log1 ?? this._log2)?.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.Depth) ?? -1;
            var convDepthIdx = (this._log1 ?? this._log2)?.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.cdepth) ?? -1;
            var hptDepthIdx = (this._log1 ?? this._log2)?.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.zLogHPT) ?? -1;

            Func<FloatRow, IEnumerable<float>> offsetZ = row =>
                row.Select((item, index) => index == depthIdx || index == hptDepthIdx ? item += this.Log2DepthOffset : item)
                    .ToArray()
                    .Let(x =>
                    {
                        if (convDepthIdx >= 0)
                        {
                            // Uses the already shifted depth, so the cdepth column follows the new
                            // depth rather than log2's original one.
                            x[convDepthIdx] = x[depthIdx] * 0.3048f;
                        }

                        return x.AsEnumerable();
                    });

            return (this._log1?.DataTable ?? new List<FloatRow>())
                .Concat(this._log2?.DataTable.Select(offsetZ) ?? new List<FloatRow>())
                .GroupBy(x => x.ToArray().Let(y => Math.Round(y[depthIdx] * 20f)) / 20d, x => x.ToArray(), (key, rows) =>
                    rows.Aggregate((prev, next) => {
                        for (int i = 0; i < prev.Length; i++)
                        {
                            if(!float.IsNaN(next[i]))
                            {
                                prev[i] = next[i];
                            }
                        }
                        return prev;
                    }));
        }

        /// <summary>
        /// Splits the two logs at DepthCutoff with no shift; log1 supplies the upper part and log2
        /// the rest.
        /// </summary>
        private IEnumerable<IEnumerable<float>> GetCompositeDataTable()
        {
            var depthIdx = (this._log1 ?? this._log2)?.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.Depth) ?? -1;

            if (depthIdx < 0)
                return null;

            // Log 1 keeps rows at or above the cutoff and log 2 keeps rows below it, so a row at
            // exactly that depth comes from log 1 only, as images and dissipation tests do.
            var d_r30 = _log1?.DataTable.Where(row => row[depthIdx] <= this.DepthCutoff)
                ?? new List<FloatRow>();

            var d_r60 = _log2?.DataTable.Where(row => row[depthIdx] > this.DepthCutoff)
                ?? new List<FloatRow>();

            return d_r30.Concat(d_r60)
                .ToList();
        }

        /// <summary>
        /// LAS files are picked by extension; other files are tried as HPT logs when the name fits,
        /// else as job logs, and a failed job read asks the user for a log type and retries with
        /// it. A cancelled type dialog ends silently; any other error is shown and null is
        /// returned, which the SetLog methods treat as a refusal.
        /// </summary>
        private LogBase ReadLogData(string filename)
        {
#pragma warning disable CA1806 // Do not ignore method results
            Func<FennoroLogType> GetLogType = () =>
            {
                // Only the types whose data file the merge can write are offered.
                var types = _logTypes.Types.Where(type => CustomLogFactory.Extensions.ContainsKey(type.LogType)).ToList();
                using (var d = new LogTypeDialog(types.Select(type => type.LogType)))
                {
                    if (d.ShowDialog() != DialogResult.OK)
                        throw new OperationCanceledException();
                    // The dialog lists the types in the same order as this filtered list, so the
                    // selected index maps straight back.
                    return types[d.SelectedIndex];
                }
            };
#pragma warning restore CA1806 // Do not ignore method results

            try
            {
                LogBase log;
                if (filename.EndsWith(".las", StringComparison.OrdinalIgnoreCase))
                {
                    log = _logCreator.GetLasLog(filename);

                    if (log == null)
                        throw new InvalidDataException("Failed to read LAS file, data invalid.");
                }
                else
                {
                    if (_logCreator.IsValidHPTFilename(filename))
                        log = _logCreator.GetHptLog(filename);
                    else
                        log = _logCreator.GetJobLog(filename);

                    if (log == null)
                        log = _logCreator.GetJobLog(filename, GetLogType().LogType);

                    // An HPT log without response text prompts the user here, before the log is
                    // accepted.
                    if (log != null && log is HPTLog hptLog)
                        this.ValidateHptResponse(hptLog);
                }

                return log;
            }
            catch (Exception exc)
            {
                if(!(exc is OperationCanceledException))
                {
                    MessageBox.Show(string.Format("Could not read log {0}: {1}", filename, exc.Message), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns at once when response text is present. Otherwise it keeps asking until
        /// ReadRspFile returns text or the user answers No; cancelling the file dialog also leaves
        /// the answer null, so the loop asks again with the invalid-file message.
        /// </summary>
        private void ValidateHptResponse(HPTLog log)
        {
            if (log.RspText != null)
                return;

            var msg = string.Format("A response file is missing for {0}. Would you like to select a response file?", log.Name);
            string answer = null;
            bool show = false;
            do
            {
                if(show)
                {
                    msg = string.Format("Invalid response file entered. Would you like to select a response file?");
                }

                if (MessageBox.Show(msg, "Response File Missing", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                using (var dialog = new OpenFileDialog { Filter = "Response files (*.rsp)|*.rsp|All files (*.*)|*.*" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        answer = log.ReadRspFile(dialog.FileName);
                }
                show = true;
            }
            while (answer == null);
        }

        /// <summary>
        /// This performs the actual merge and compression of the log files
        /// </summary>
        /// <returns></returns>
        public bool PerformMerge()
        {
            // Both source archives are unpacked first, because the response files and images are
            // moved out of their temporary folders into the merge folder. The three temporary
            // folders are removed afterwards, whether or not the merge succeeded.
            string logTmpPath1 = null, logTmpPath2 = null, mergeTmpPath = null;
            bool ret;
            try
            {
                // MergeNfo reads both logs' file paths and CreateDataFile uses log1's type, so
                // both logs and the output must be set before calling this.
                logTmpPath1 = ExtractFiles(this._log1);
                logTmpPath2 = ExtractFiles(this._log2);
                mergeTmpPath = CreateFolder();
                MergeNfo(mergeTmpPath);
                CreateDataFile(mergeTmpPath);
                MergeResponseFile(logTmpPath1, logTmpPath2, mergeTmpPath);
                MergeDissipationFile(mergeTmpPath);

                MergeImages(logTmpPath1, logTmpPath2, mergeTmpPath);

                // An exception in any step still runs the cleanup below and then reaches the
                // caller; only a false result from the zip step is returned as failure.
                ret = WriteZipFile(mergeTmpPath);
            }
            finally
            {
                DeleteTempPath(logTmpPath1);
                DeleteTempPath(logTmpPath2);
                DeleteTempPath(mergeTmpPath);
            }

            if (ret)
            {
                // Inputs are cleared only after the archive was saved, so a failed merge can be
                // retried with the same settings.
                this.Clear();
            }

            return ret;
        }

        private string CreateFolder()
        {
            // Ticks in the name keep repeated merges to the same output from sharing a folder.
            var folder = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(_output), DateTime.Now.Ticks));

            Directory.CreateDirectory(folder);
            return folder;
        }

        private bool WriteZipFile(string folder)
        {
            try
            {
                // Saving uses the system temp folder for its working file; the archive goes beside
                // the output path with a .zip extension, the file SetOutput cleared.
                using (var zip = new ZipFile(Path.ChangeExtension(_output, ".zip"))
                {
                    TempFileFolder = Path.GetTempPath()
                })
                {
                    // Only files directly in the folder are added, all at the archive root.
                    foreach (var f in Directory.GetFiles(folder))
                    {
                        zip.AddFile(f, "");
                    }
                    zip.Save();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the .nfo summary: source names, the shift or cutoff in feet and metres, then each
        /// log's info text or a placeholder.
        /// </summary>
        private void MergeNfo(string dest)
        {
            using (var sw = new StreamWriter(Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), ".nfo"))))
            {
                sw.WriteLine("File Merged From: " + Path.GetFileName(_output));
                sw.WriteLine("First Log: " + Path.GetFileName(_log1.FilePath));
                sw.WriteLine("Second Log: " + Path.GetFileName(_log2.FilePath));
                if (this.MergeType == LogMergeType.Appended)
                {
                    sw.WriteLine(string.Format("Log2 Depth Offset: {0}ft or {1}m", this.Log2DepthOffset, this.Log2DepthOffset * 0.3048));
                }
                else
                {
                    sw.WriteLine(string.Format("Cutoff Depth: {0}ft or {1}m", this.DepthCutoff, (this.DepthCutoff * 0.3048)));
                }

                sw.WriteLine();
                sw.WriteLine("LOG 1 INFORMATION:");

                if (this._log1?.InfText != null)
                {
                    sw.Write(this._log1.InfText);
                }
                else
                {
                    sw.WriteLine("No log information available");
                }

                sw.WriteLine();
                sw.WriteLine();
                sw.WriteLine("LOG 2 INFORMATION:");

                if (this._log2?.InfText != null)
                {
                    sw.Write(this._log2.InfText);
                }
                else
                {
                    sw.WriteLine("No log information available");
                }
            }
        }

        /// <summary>
        /// Moves image JSON files into the merge folder. Names matching image00lf, image50lf or
        /// image100lf are never taken from either log. The depth is read from the name: the digits
        /// after "image", with an underscore as decimal point, before a 00, 50 or 100 suffix, so
        /// image12_500lf.json gives 12.5. In composite mode log1 keeps images at or above the
        /// cutoff and log2 those below it.
        /// </summary>
        private void MergeImages(string log1TmpPath, string log2TmpPath, string dest)
        {
            var log1Fitclls = Directory.GetFiles(log1TmpPath, "image*.json");
            var log2Fitclls = Directory.GetFiles(log2TmpPath, "image*.json");
            
            foreach (var image in log1Fitclls)
            {
                // In appended mode every remaining log1 image is moved unchanged; a name without a
                // readable depth is moved in both modes.
                if(!Regex.IsMatch(image.ToLower(), @"image(?:(00|50|100)lf).json"))
                {
                    if(this.MergeType == LogMergeType.Composite)
                    {
                        var match = Regex.Match(image, @"(?<=image)\d*(_\d*)?(?=(00|50|100)(u|d)?(lf|j|sp))");
                        if(match.Success)
                        {
                            // The underscore becomes the current culture's decimal separator,
                            // since float.Parse here reads with the current culture.
                            char chrDecSeperator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            if(float.Parse(match.Value.Replace('_', chrDecSeperator)) > this.DepthCutoff)
                            {
                                continue;
                            }
                        }
                    }

                    File.Move(image, Path.Combine(dest, Path.GetFileName(image)));
                }
            }

            // Log2 images whose name holds no readable depth are not moved in either mode and are
            // removed with the temporary folder.
            foreach (var image in log2Fitclls)
            {
                if (Regex.IsMatch(image.ToLower(), @"image(?:(00|50|100)lf).json"))
                {
                    continue;
                }

                // A name containing standoff_sheet.json is moved without any depth check or
                // renaming.
                if (Regex.IsMatch(image.ToLower(), @"standoff_sheet.json"))
                {
                    File.Move(image, Path.Combine(dest, Path.GetFileName(image)));
                }
                else
                {
                    if (this.MergeType == LogMergeType.Composite)
                    {
                        var match = Regex.Match(image, @"(?<=image)\d*(_\d*)?(?=(00|50|100)(u|d)?(lf|j|sp))");
                        if (match.Success)
                        {
                            char chrDecSeperator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            if (float.Parse(match.Value.Replace('_', chrDecSeperator)) > this.DepthCutoff)
                            {
                                File.Move(image, Path.Combine(dest, Path.GetFileName(image)));
                            }
                        }
                    }
                    else
                    {
                        var match = Regex.Match(image, @"(?<=image)\d*(_\d*)?(?=(00|50|100)(u|d)?(lf|j|sp))");
                        if (match.Success)
                        {
                            char chrDecSeperator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            // Example: 12.5 plus an offset of 30 gives 42.5, written as "42.50"
                            // and then "42_50", so image12_500lf.json becomes image42_5000lf.json,
                            // which the pattern above reads back as 42.50.
                            var oldDepth = Math.Round((float.Parse(match.Value.Replace('_', chrDecSeperator)) + Log2DepthOffset) * 20) / 20d;//round to the nearest twentieth
                            var newFilename = Regex.Replace(image, @"(?<=image)\d*(_\d*)?(?=(00|50|100)(u|d)?(lf|j|sp))", oldDepth.ToString("0.00").Replace(chrDecSeperator, '_'));

                            File.Move(image, Path.Combine(dest, Path.GetFileName(newFilename)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The data file is named after the output with the extension registered for log1's type
        /// and holds the rows of _outLog, the same data as the preview.
        /// </summary>
        private void CreateDataFile(string dest)
        {
            using (var sw = new StreamWriter(Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), CustomLogFactory.Extensions[this._log1.LogType]))))
            {
                var w = this._writerFactory();
                w.IOutputLog = this._outLog;
                w.Writer = sw;
                FennoroLogFileMerger.Merge(w, sw, 0);
            }
        }

        /// <summary>
        /// Each log1 file ending in sp.rsp is moved to output name plus .dsp.rsp and each such log2
        /// file to output name plus .dspeqv.rsp.
        /// </summary>
        private void MergeResponseFile(string log1TmpPath, string log2TmpPath, string dest)
        {
            var logDspFiles1 = Directory.GetFiles(log1TmpPath, "*.*sp.rsp");
            var logDspFiles2 = Directory.GetFiles(log2TmpPath, "*.*sp.rsp");

            //log1 response file
            foreach (var logRspFile in logDspFiles1)
            {
                File.Move(logRspFile, Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), "dsp.rsp")));
            }

            // A log whose archive holds no response file keeps the one the user chose, under the
            // same name.
            if (logDspFiles1.Length == 0 && this._log1 is HPTLog hptLog1 && hptLog1.RspText != null)
                File.WriteAllText(Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), "dsp.rsp")), hptLog1.RspText);

            //log2 response file
            foreach (var logRspFile in logDspFiles2)
            {
                File.Move(logRspFile, Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), "dspeqv.rsp")));
            }

            if (logDspFiles2.Length == 0 && this._log2 is HPTLog hptLog2 && hptLog2.RspText != null)
                File.WriteAllText(Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), "dspeqv.rsp")), hptLog2.RspText);
        }

        /// <summary>
        /// Writes the .dsp dissipation file only when log1 is an HPT log; log2 contributes only if
        /// it is one as well. Log1 cases are kept in appended mode or at depths up to the cutoff,
        /// log2 cases in composite mode only below it.
        /// </summary>
        private void MergeDissipationFile(string dest)
        {
            if (!(this._log1 is HPTLog))
                return;

            var path = Path.Combine(dest, Path.ChangeExtension(Path.GetFileName(_output), ".dsp"));
            var first = true;
            var log1 = this._log1 as HPTLog;
            var log2 = this._log2 as HPTLog;

            //log1 dissipation file
            using (var sw = new StreamWriter(path))
            {
                if (log1?.DissipationLog != null)
                {
                    for (var i = 0; i < log1.DissipationLog.Cases.Count(); i++)
                    {
                        for (var c = 0; c < log1.DissipationLog.Cases[i].Count(); c++)
                        {
                            var w = this._writerFactory();
                            w.IOutputLog = log1.DissipationLog.Cases[i][c];

                            // Only the first writer created gets the stream assigned, and a blank
                            // line is written once before log1's cases.
                            if (first)
                            {
                                w.Writer = sw;
                                first = false;
                                sw.WriteLine();
                            }

                            if (this.MergeType != LogMergeType.Composite || log1.DissipationLog.Cases[i][c].Depth <= this.DepthCutoff)
                            {
                                FennoroLogFileMerger.Merge(w, sw, 0);
                            }
                        }
                    }
                }

                //log2 dissipation file, merging is slightly different so this loop will be a little different
                if (log2?.DissipationLog != null)
                {
                    for (var i = 0; i < log2.DissipationLog.Cases.Count(); i++)
                    {
                        for (var c = 0; c < log2.DissipationLog.Cases[i].Count(); c++)
                        {
                            var w = this._writerFactory();
                            w.IOutputLog = log2.DissipationLog.Cases[i][c];

                            if (first)
                            {
                                w.Writer = sw;
                                first = false;
                            }

                            // Unlike log1, each log2 case is preceded by its own blank line.
                            sw.WriteLine();

                            if (this.MergeType == LogMergeType.Composite)
                            {
                                if (log2.DissipationLog.Cases[i][c].Depth > this.DepthCutoff)
                                {
                                    FennoroLogFileMerger.Merge(w, sw, 0);
                                }
                            }
                            else
                            {
                                // In appended mode log2 rows are written directly: the time index
                                // and depth are rounded to two places, the depth is shifted, and
                                // cdepth is recomputed. Example: depth 10.004 with offset 30
                                // becomes 40.00 and cdepth 12.192. Each value is right aligned in
                                // an eleven-character field.
                                foreach (var row in log2.DissipationLog.Cases[i][c].DataTable)
                                {
                                    var values = row.ToList();
                                    var dtiIndex = log2.DissipationLog.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.Dissipation_Time_Index);
                                    var dti = (float)Math.Round(values[dtiIndex], 2);

                                    values.RemoveAt(dtiIndex);
                                    values.Insert(dtiIndex, dti);

                                    var depthIdx = log2.DissipationLog.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.Depth);
                                    var log2DepthOffset = (float)Math.Round(row[depthIdx], 2) + Log2DepthOffset;

                                    values.RemoveAt(depthIdx);
                                    values.Insert(depthIdx, (float)Math.Round(log2DepthOffset, 2));

                                    //now deal with the metric depth, we can calculate this
                                    var d_mIndex = log2.DissipationLog.LogTypeSpecific.ColumnTypes.IndexOf(ColumnType.cdepth);
                                    values.RemoveAt(d_mIndex);
                                    values.Insert(d_mIndex, (float)Math.Round((log2DepthOffset) * 0.3048, 3));

                                    foreach (var val in values)
                                    {
                                        sw.Write(string.Format(@"{0,11}", val));
                                    }
                                    sw.WriteLine();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a fresh random folder under the system temp path, trying again whenever the name
        /// already exists as a folder or a file.
        /// </summary>
        private string ExtractFiles(LogBase log)
        {
            string tempFolder;

            do
            {
                tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                if (Directory.Exists(tempFolder) || File.Exists(tempFolder))
                {
                    tempFolder = null;
                }
                else
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            while (tempFolder == null);
            
            // A log that is no archive, such as a LAS file, has nothing to unpack. A failed
            // extraction removes the folder before the error goes on.
            try
            {
                if (ZipFile.IsZipFile(log?.FilePath))
                using (ZipFile z = new ZipFile(log?.FilePath))
                {
                        // Every entry is checked before anything is extracted, so an archive with
                        // one entry leading outside the folder writes no files at all.
                        foreach (ZipEntry entry in z)
                        {
                            if (!IsInsideFolder(tempFolder, entry.FileName))
                            {
                                throw new InvalidDataException(string.Format("Archive entry {0} lies outside the extraction folder.", entry.FileName));
                            }
                        }

                        z.ExtractAll(tempFolder, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            catch
            {
                DeleteTempPath(tempFolder);
                throw;
            }

            return tempFolder;
        }

        /// <summary>
        /// Adding a trailing separator keeps a sibling folder whose name merely starts with the
        /// same text from counting as inside. GetFullPath resolves ".." parts, so an entry such as
        /// "../x.txt" ends above the folder and returns false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string entryName)
        {
            var basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Accepts null and paths that no longer exist, because PerformMerge cleans up in a finally
        /// block even when a folder was never created.
        /// </summary>
        private void DeleteTempPath(string path)
        {
            if (path != null && Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}
