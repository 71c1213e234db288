/*
 * Drives the log merging tool end to end. The tests cover setting the two input logs and the
 * output, the checks that reject clashing files, the preview rebuilt on each change, and writing
 * the merged archive. They also cover prompts for a missing response file, choosing a type for an
 * unknown data file, and LAS input. Dialog answers are set up before each call through
 * Modal.Steps, and titles and texts are collected when a list is passed. Merged archives are read
 * back through LogCreator to check what was written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DisplayLog;
using Fennoro.Apps.DisplayLog.LogMerge;
using Fennoro.Log.Data;
using Unity;
using Xunit;

namespace DisplayLog.Tests
{
    public class MergingToolTests
    {
        /// <summary>
        /// Each tool comes from a fresh container, so no state carries between tests.
        /// </summary>
        private static MergingTool NewTool()
        {
            return Composition.Build().Resolve<MergingTool>();
        }

        /// <summary>
        /// An Hpt log archive with rows at the given depths, pressure base + depth, its info text,
        /// response file and dissipation tests, and the other entries given.
        /// </summary>
        private static string HptArchive(TempFolder folder, string name, float[] depths, float pressureBase, Dictionary<string, string> more = null)
        {
            var entries = new Dictionary<string, string>
            {
                { name + ".nfo", "Log " + name },
                { name + ".hpt.log", LogFiles.Rows(depths.Select(d => LogFiles.Hpt(d, pressureBase + d))) },
            };
            // By default a response file is added. Passing an empty dictionary leaves it out,
            // which makes the tool ask for one.
            foreach (var entry in more ?? new Dictionary<string, string> { { name + ".dsp.rsp", "0 14.7\n1 15" } })
            {
                entries[entry.Key] = entry.Value;
            }
            return LogFiles.Archive(folder.File(name + ".zip"), entries);
        }

        /// <summary>
        /// Seven rows at whole feet from 0 to 6, so log 1 pressures run from 10 to 16 and log 2
        /// pressures from 100 to 106.
        /// </summary>
        private static readonly float[] Depths = { 0, 1, 2, 3, 4, 5, 6 };

        /// <summary>
        /// Each rejected call shows one message box, answered by one queued OK click; accepted
        /// calls show none. The expected messages are title and text pairs in call order.
        /// </summary>
        [Fact]
        public void LogsAndOutputAreSetUnlessTheyClash()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string log1 = HptArchive(folder, "one", Depths, 10), log2 = HptArchive(folder, "two", Depths, 100);
                string ec = LogFiles.Archive(folder.File("ec.zip"), new Dictionary<string, string> { { "ec.ec.log", "0 0 1" } });
                string output = folder.File("merged");
                IEnumerable<ColumnType> columns = null;
                tool.LogColumnsChanged += (s, c) => columns = c;

                Assert.True(tool.SetLog1(log1));
                // Setting log 1 announces its type's columns.
                Assert.Equal(LogTypeSpecific.For(LogType.Hpt).ColumnTypes, columns);

                var messages = new List<string>();
                Modal.Steps(Modal.Click("OK", messages));
                // Rejected because the output path equals log 1.
                Assert.False(tool.SetOutput(log1));
                Modal.Steps(Modal.Click("OK", messages));
                // Rejected because the EC archive's log type differs from log 1's.
                Assert.False(tool.SetLog2(ec));
                Modal.Steps(Modal.Click("OK", messages));
                // Rejected because log 2 may not be the same file as log 1.
                Assert.False(tool.SetLog2(log1));
                Assert.True(tool.SetOutput(output));
                Modal.Steps(Modal.Click("OK", messages));
                // Rejected because, once the output is set, log 1 may not be changed to that same
                // path.
                Assert.False(tool.SetLog1(output));
                Assert.True(tool.SetLog2(log2));

                Assert.Equal(new[]
                {
                    "", "Output file cannot be the same as either of the two logs.",
                    "", "Failed to set log because the log types are not the same.",
                    "Invalid Logs", "Log #1 and Log #2 cannot be the same log file.",
                    "File Precedence Violation", "Log #1 cannot equal the specified output file.",
                }, messages);
            }
        }

        /// <summary>
        /// With a 3 ft cutoff, the composite preview takes log 1's rows at or above 3 ft and log
        /// 2's rows below it, giving pressures 10 to 13 and then 104 to 106. Log 2's 0.02 ft row
        /// lies above the cutoff and is dropped.
        /// </summary>
        [Fact]
        public void MergeTypeAndCutoffRebuildThePreview()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                Assert.True(tool.SetLog1(HptArchive(folder, "one", Depths, 10)));
                // Log 2 starts 0.02 ft down, and its first row has no flow.
                var log2Rows = new[] { LogFiles.Hpt(0.02f, 100.02f, float.NaN) }.Concat(Depths.Skip(1).Select(d => LogFiles.Hpt(d, 100 + d)));
                Assert.True(tool.SetLog2(LogFiles.Archive(folder.File("two.zip"), new Dictionary<string, string>
                {
                    { "two.hpt.log", LogFiles.Rows(log2Rows) }, { "two.dsp.rsp", "0 14.7" },
                })));
                MergeDataTablesObject preview = null;
                tool.DataTablesChanged += (s, tables) => preview = tables;

                tool.DepthCutoff = 3;
                // Both inputs keep all seven rows; only the output is cut.
                Assert.Equal(7, preview.Log1Data.Count);
                Assert.Equal(7, preview.Log2Data.Count);
                Assert.Equal(new[] { 0f, 1, 2, 3, 4, 5, 6 }, preview.OutputData.Select(r => r[0]));
                Assert.Equal(new[] { 10f, 11, 12, 13, 104, 105, 106 }, preview.OutputData.Select(r => r[3]));

                // Appended: log 2 moves down by log 1's last depth, 6 ft; its first row, at 6.02 ft,
                // folds into log 1's last row, taking its values but for the missing flow.
                tool.MergeType = LogMergeType.Appended;
                // Six log 1 rows plus seven shifted log 2 rows make thirteen.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6.02f, 7, 8, 9, 10, 11, 12 }, preview.OutputData.Select(r => r[0]));
                Assert.Equal(new[] { 10, 11, 12, 13, 14, 15, 100.02f, 101, 102, 103, 104, 105, 106 }, preview.OutputData.Select(r => r[3]));
                // The folded row keeps log 2's depth and pressure and takes flow 1 from log 1's 6
                // ft row.
                Assert.Equal(LogFiles.Hpt(6.02f, 100.02f, 1f), preview.OutputData[6]);
                // The last row is log 2's 6 ft row, moved to 12 ft.
                Assert.Equal(LogFiles.Hpt(12, 106), preview.OutputData[12]);
            }
        }

        /// <summary>
        /// Dissipation texts begin with a blank line, and blank lines separate the tests. With the
        /// 3 ft cutoff, log 1 keeps its 2 ft test and log 2 keeps its 5 ft test, so the cases read
        /// back are at 2 and 5 ft. Of the images, only image1_5000j from log 1 and image4_5000j and
        /// image500j from log 2 are written.
        /// </summary>
        [Fact]
        public void PerformMergeWritesTheMergedArchiveThatTheReaderReadsBack()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string dsp1 = "\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 2, 9), LogFiles.Dissipation(1, 2, 8) })
                    + "\n\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 4, 7) });
                string dsp2 = "\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 2.5f, 6) })
                    + "\n\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 5, 5), LogFiles.Dissipation(1, 5, 4.5f) });
                Assert.True(tool.SetLog1(HptArchive(folder, "one", Depths, 10, new Dictionary<string, string>
                {
                    { "one.dsp.rsp", "0 14.7" }, { "one.dsp", dsp1 },
                    { "image1_5000j.json", "{}" }, { "image3_2550j.json", "{}" }, { "image00lf.json", "{}" },
                })));
                // Image names carry their depth with '_' for the decimal point: 2.00, 4.50 and 5.
                Assert.True(tool.SetLog2(HptArchive(folder, "two", Depths, 100, new Dictionary<string, string>
                {
                    { "two.dsp.rsp", "0 14.5" }, { "two.dsp", dsp2 }, { "image2_0000j.json", "{}" }, { "image4_5000j.json", "{}" }, { "image500j.json", "{}" },
                })));
                tool.DepthCutoff = 3;
                Assert.True(tool.SetOutput(folder.File("merged")));

                int tablesChanged = 0;
                tool.DataTablesChanged += (s, e) => tablesChanged++;
                // PerformMerge rebuilds the preview exactly once.
                Assert.True(tool.PerformMerge());
                Assert.Equal(1, tablesChanged);

                string merged = folder.File("merged.zip");
                // Entries are listed in sorted order. Log 1's response becomes merged.dsp.rsp and
                // log 2's becomes merged.dspeqv.rsp, as the checks below show.
                Assert.Equal("image1_5000j.json image4_5000j.json image500j.json merged.dsp merged.dsp.rsp merged.dspeqv.rsp merged.hpt.log merged.nfo", LogFiles.Entries(merged));
                var log = (HPTLog)Composition.Build().Resolve<LogCreator>().GetHptLog(merged);
                Assert.Equal(LogType.Hpt, log.LogType);
                Assert.Equal(new[] { 0f, 1, 2, 3, 4, 5, 6 }, log.DataTable.Select(r => r[0]));
                // Row 3 comes from log 1, with pressure 10 + 3 = 13.
                Assert.Equal(LogFiles.Hpt(3, 13), log.DataTable[3]);
                Assert.Contains("Cutoff Depth: 3ft", log.InfText);
                // NewLine is normalized to CRLF, so the check holds whatever the platform's line
                // ending is.
                Assert.Contains("LOG 1 INFORMATION:\r\nLog one", log.InfText.Replace(System.Environment.NewLine, "\r\n"));
                Assert.Equal("0 14.7", log.RspText);
                Assert.Equal("0 14.5", LogFiles.Text(merged, "merged.dspeqv.rsp"));
                Assert.Equal(new[] { 2f, 5f }, log.DissipationLog.Cases.Select(c => c[0].Depth));
                // The 5 ft case's second reading is log 2's, written unchanged.
                Assert.Equal(LogFiles.Dissipation(1, 5, 4.5f), log.DissipationLog.Cases[1][0].DataTable[1]);
            }
        }

        /// <summary>
        /// Log 2 has no response file. The first SetLog2 answers No and the merge goes ahead
        /// without one. The second answers Yes and picks chosen.rsp, which is written as
        /// merged.dspeqv.rsp. The second merge overwrites the first archive at the same output.
        /// </summary>
        [Fact]
        public void SecondMergeOntoTheSameOutputReplacesItWithRenamedImagesAndTheChosenResponse()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string log1 = HptArchive(folder, "one", Depths, 10);
                string log2 = HptArchive(folder, "two", Depths, 100, new Dictionary<string, string> { { "image1_5000j.json", "{}" } });
                File.WriteAllText(folder.File("chosen.rsp"), "0 14.2");
                string output = folder.File("merged");
                Assert.True(tool.SetLog1(log1));
                Modal.Steps(Modal.Click("No"));
                Assert.True(tool.SetLog2(log2));
                Assert.True(tool.SetOutput(output));
                Assert.True(tool.PerformMerge());

                Assert.True(tool.SetLog1(log1));
                ModalRun run = Modal.Steps(Modal.Click("Yes"), Modal.ChooseFile(folder.File("chosen.rsp")));
                Assert.True(tool.SetLog2(log2));
                Assert.Equal(2, run.StepsRun);
                tool.MergeType = LogMergeType.Appended;
                Assert.True(tool.SetOutput(output));
                Assert.True(tool.PerformMerge());

                // Log 2 moves down by log 1's last depth, 6 ft, and its still with it.
                string merged = folder.File("merged.zip");
                // image1_5000j at 1.5 ft becomes image7_5000j at 7.5 ft, and no entry from the
                // first merge remains.
                Assert.Equal("image7_5000j.json merged.dsp merged.dsp.rsp merged.dspeqv.rsp merged.hpt.log merged.nfo", LogFiles.Entries(merged));
                Assert.Equal("0 14.2", LogFiles.Text(merged, "merged.dspeqv.rsp"));
                var log = Composition.Build().Resolve<LogCreator>().GetHptLog(merged);
                // Appending gives 6 + 7 = 13 rows.
                Assert.Equal(13, log.DataTable.Count);
                Assert.Contains("Log2 Depth Offset: 6ft", log.InfText);
            }
        }

        /// <summary>
        /// Clear raises Cleared and sends an empty preview. It also restores the Composite merge
        /// type and the 5 ft cutoff.
        /// </summary>
        [Fact]
        public void ClearEmptiesThePreviewAndResetsTheSettings()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                Assert.True(tool.SetLog1(HptArchive(folder, "one", Depths, 10)));
                tool.MergeType = LogMergeType.Appended;
                MergeDataTablesObject preview = null;
                bool cleared = false;
                tool.DataTablesChanged += (s, tables) => preview = tables;
                tool.Cleared += (s, e) => cleared = true;

                tool.Clear();

                Assert.True(cleared);
                Assert.Null(preview.Log1Data);
                Assert.Empty(preview.OutputData);
                Assert.Equal(LogMergeType.Composite, tool.MergeType);
                Assert.Equal(5f, tool.DepthCutoff);
            }
        }

        /// <summary>
        /// Choosing a bad response file brings the prompt back with a different text, and choosing
        /// a valid file ends the loop. So four dialog steps run and none is unexpected.
        /// </summary>
        [Fact]
        public void MissingResponseIsAskedForUntilAValidFileIsChosen()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string log = HptArchive(folder, "one", Depths, 10, new Dictionary<string, string>());
                File.WriteAllText(folder.File("bad.rsp"), "no reading here");
                File.WriteAllText(folder.File("good.rsp"), "0 14.7");
                var messages = new List<string>();

                ModalRun run = Modal.Steps(Modal.Click("Yes", messages), Modal.ChooseFile(folder.File("bad.rsp")),
                    Modal.Click("Yes", messages), Modal.ChooseFile(folder.File("good.rsp")));
                Assert.True(tool.SetLog1(log));

                Assert.Equal(4, run.StepsRun);
                Assert.Empty(run.Unexpected);
                Assert.Equal(new[]
                {
                    "Response File Missing", "A response file is missing for one. Would you like to select a response file?",
                    "Response File Missing", "Invalid response file entered. Would you like to select a response file?",
                }, messages);
            }
        }

        /// <summary>
        /// An archive whose data entry has an unrecognized extension opens LogTypeDialog, and
        /// Cancel makes SetLog1 fail.
        /// </summary>
        [Fact]
        public void LogWithAnUnknownDataFileIsReadAsTheTypeTheUserPicks()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string log = LogFiles.Archive(folder.File("field.zip"), new Dictionary<string, string>
                {
                    { "field.probe.log", LogFiles.Rows(new[] { LogFiles.Hpt(1, 11) }) },
                });
                IEnumerable<ColumnType> columns = null;
                tool.LogColumnsChanged += (s, c) => columns = c;

                ModalRun cancelled = Modal.Steps(Modal.Click("Cancel"));
                Assert.False(tool.SetLog1(log));
                Assert.Empty(cancelled.Unexpected);

                // Only the types whose data file the merge can write are offered.
                var offered = new List<string>();
                // The handler records the offered names and sets the row index to LogType.Hpt's
                // numeric value, which the test expects to select the Hpt row.
                Modal.Steps(form =>
                {
                    offered.AddRange(Modal.All<ListBox>(form).Single().Items.Cast<string>());
                    ((LogTypeDialog)form).SelectedIndex = (int)LogType.Hpt;
                    Modal.Click("OK")(form);
                });
                Assert.True(tool.SetLog1(log));
                Assert.Equal(LogTypeSpecific.For(LogType.Hpt).ColumnTypes, columns);
                // The offered order must match this list for the index set above to pick Hpt.
                Assert.Equal(new[] { "EC", "Mip", "Hpt", "MipHpt", "OpticalEC", "Oip", "OipHpt" }, offered);
            }
        }

        /// <summary>
        /// The LAS NULL value -999.25 becomes NaN in the rows read. The second file shifts the
        /// depths to 3 and 4 ft. With a 1 ft cutoff, the merge keeps log 1's 1 ft row and both log
        /// 2 rows. LAS input has no info text, so the merged info says none is available.
        /// </summary>
        [Fact]
        public void LasFilesAreReadWithTheirNullValuesAsNaNAndMergedIntoAnArchive()
        {
            using (var folder = new TempFolder())
            {
                var tool = NewTool();
                string las = folder.File("probe.las");
                File.WriteAllText(las, string.Join("\n",
                    "~Version", " VERS.   2.0 : CWLS LOG ASCII STANDARD", " WRAP.   NO  : ONE LINE PER DEPTH",
                    "~Well", " NULL.   -999.25 : NULL VALUE",
                    "~Curve", " DEPTH.ft : Depth", " CDEPTH.m : Metric depth", " ZLOGHPT.ft : HPT depth", " PRESSURE.psi : Pressure", " FLOW.ml/min : Flow",
                    "~A", " 1.0 0.3048 0.5 11 -999.25", " 2.0 0.6096 1.5 12 2"));
                MergeDataTablesObject preview = null;
                tool.DataTablesChanged += (s, tables) => preview = tables;

                Assert.True(tool.SetLog1(las));

                // Columns keep the order of the ~Curve section.
                Assert.Equal(new[] { 1f, 0.3048f, 0.5f, 11f, float.NaN }, preview.Log1Data[0]);
                Assert.Equal(new[] { 2f, 0.6096f, 1.5f, 12f, 2f }, preview.Log1Data[1]);

                string las2 = folder.File("deeper.las");
                File.WriteAllText(las2, File.ReadAllText(las).Replace(" 1.0 0.3048", " 3.0 0.9144").Replace(" 2.0 0.6096", " 4.0 1.2192"));
                Assert.True(tool.SetLog2(las2));
                tool.DepthCutoff = 1;
                Assert.True(tool.SetOutput(folder.File("merged")));
                Assert.True(tool.PerformMerge());
                var merged = Composition.Build().Resolve<LogCreator>().GetHptLog(folder.File("merged.zip"));
                Assert.Equal(new[] { 1f, 3, 4 }, merged.DataTable.Select(r => r[0]));
                Assert.Contains("No log information available", merged.InfText);
            }
        }
    }
}
