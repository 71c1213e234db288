/*
 * Drives the main window, screen tiling, dialog-based object storage and small helpers.
 * Modal.Steps queues an action for the next form or dialog that opens modally, so each Steps call
 * must come before the call that opens the window. For example, a ChooseFile step is queued before
 * every SaveObject and every LoadObject. The tiling test depends on the real primary screen size,
 * and the storage test depends on the file dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DisplayLog.Helpers;
using Fennoro.Components.Graphing;
using MELDETEC;
using MultiLogViews;
using QUAREREX;
using Xunit;

namespace DisplayLog.Tests
{
    public class WindowAndHelperTests
    {
        [Fact]
        public void DisplayOpensTheWindowWithItsGraphLabelsAndButtons()
        {
            // These are filled inside the callback while the modal window is open and checked
            // after Display returns.
            Form shown = null;
            string[] captions = null, buttons = null;
            bool graphShown = false;
            Modal.Steps(form =>
            {
                shown = form;
                graphShown = Modal.All<StackedLineGraph>(form).Single().Visible;
                // Labels with empty text are dropped, leaving exactly three captions.
                captions = Modal.All<Label>(form).Select(l => l.Text).Where(t => t != "").ToArray();
                buttons = Modal.All<Button>(form).Select(b => b.Text).ToArray();
                // Closing without pressing a button makes Display return Cancel.
                form.Close();
            });

            Assert.Equal(DialogResult.Cancel, frmDisplayLog.Display());
            Assert.IsType<frmDisplayLog>(shown);
            Assert.True(graphShown);
            // Sorting keeps the check independent of control order.
            Assert.Equal(new[] { "59340", "59740", "59866" }, captions.OrderBy(t => t));
            Assert.Equal(new[] { "59492", "59584", "60028" }, buttons.OrderBy(t => t));
        }

        [Fact]
        public void ScreenGridLayoutCountsTilesForTheScreenInUse()
        {
            // The README's test command runs under Xvfb's 1280 by 1024 screen.
            Assert.Equal(new Size(1280, 1024), SystemInformation.PrimaryMonitorSize);
            var layout = new ScreenGridLayout();

            // At 1280 by 1024 this gives 4 rows, 6 columns and a spacing of 10. GetCount(true) and
            // GetCount(false) match the column and row counts here.
            Assert.Equal(4, layout.GetRowCount());
            Assert.Equal(6, layout.GetColumnCount());
            Assert.Equal(10, layout.GetSpacing());
            Assert.Equal(6, layout.GetCount(true));
            Assert.Equal(4, layout.GetCount(false));
        }

        [Fact]
        public void SavedObjectIsLoadedBackThroughTheFileDialogs()
        {
            using (var folder = new TempFolder())
            {
                string file = folder.File("settings.bin");
                // Saving and loading each open their own file dialog, so the same file is chosen
                // once for each.
                Modal.Steps(Modal.ChooseFile(file));
                ObjectFileStorage.SaveObject(new[] { "depth", "pressure" });

                Modal.Steps(Modal.ChooseFile(file));
                Assert.Equal(new[] { "depth", "pressure" }, ObjectFileStorage.LoadObject());

                // A dictionary of plain values loads back with its entries.
                var detectors = new Dictionary<string, int> { { "PID", 1 }, { "FID", 2 }, { "ECD", 4 } };
                string detectorsFile = folder.File("detectors.bin");
                Modal.Steps(Modal.ChooseFile(detectorsFile));
                ObjectFileStorage.SaveObject(detectors);
                Modal.Steps(Modal.ChooseFile(detectorsFile));
                Assert.Equal(detectors, ObjectFileStorage.LoadObject());

                // A file that names any other type is refused, not rebuilt.
                using (var stream = File.Create(file))
                {
                    // Writes a Version straight through BinaryFormatter, bypassing
                    // ObjectFileStorage, to replace the saved array.
                    new BinaryFormatter().Serialize(stream, new Version(1, 2));
                }
                Modal.Steps(Modal.ChooseFile(file));
                // The stored Version is refused with SerializationException instead of being
                // returned.
                Assert.Throws<SerializationException>(() => ObjectFileStorage.LoadObject());
            }
        }

        [Fact]
        public void GuidHelperParsesAGuidRejectsOtherTextAndRefusesNull()
        {
            Guid expected = Guid.NewGuid();
            Assert.True(GuidHelper.TryParseGuid(expected.ToString(), out Guid parsed));
            Assert.Equal(expected, parsed);

            Assert.False(GuidHelper.TryParseGuid("not a guid", out parsed));
            // A failed parse still sets the out value, to Guid.Empty.
            Assert.Equal(Guid.Empty, parsed);

            Assert.Equal("argString", Assert.Throws<ArgumentNullException>(() => GuidHelper.TryParseGuid(null, out parsed)).ParamName);
        }

        [Fact]
        public void PathResolverFindsTheCompanionFileOrNamesTheMissingOne()
        {
            using (var folder = new TempFolder())
            {
                // The companion shares the log's base name with a different suffix.
                string log = folder.File("probe.log");
                string companion = folder.File("probe.57684");
                var resolver = new FilePathResolver();

                var missing = Assert.Throws<FileNotFoundException>(() => resolver.ResolvePath(log));
                // The exception names the expected companion path, so the missing file can be
                // identified.
                Assert.Equal(companion, missing.FileName);

                File.WriteAllText(companion, "");
                // An empty file is enough for the companion to be found.
                Assert.Equal(companion, resolver.ResolvePath(log));

                // A path the fallback pattern matches names the alternate candidate instead.
                var alternate = Assert.Throws<FileNotFoundException>(() => resolver.ResolvePath(folder.File("57832.log")));
                // Here FileName is a bare name with no folder part.
                Assert.Equal("5769457704", alternate.FileName);
            }
        }

        [Fact]
        public void IconProviderLoadsTheEmbeddedIcon()
        {
            Icon icon = new AppIconProvider().GetIcon();
            Assert.Equal(new Size(16, 16), icon.Size);
        }

        [Fact]
        public void DelegateCallPassesItsArgumentsAndWrapsTheCallbackException()
        {
            string received = null;
            // The arguments are stored with the delegate and passed in order on Invoke, giving
            // "depth3".
            var call = new DelegateCall(new Action<string, int>((text, count) => received = text + count), "depth", 3);
            call.Invoke();
            Assert.Equal("depth3", received);

            var failing = new DelegateCall(new Action(() => throw new InvalidOperationException()));
            // The callback's own exception arrives wrapped, with the original kept as
            // InnerException.
            Assert.IsType<InvalidOperationException>(Assert.Throws<TargetInvocationException>(() => failing.Invoke()).InnerException);
        }

        [Fact]
        public void AddItemsAppendsInOrderAndTellsEachPosition()
        {
            // "a" is added before the handler is attached, so it is not recorded.
            var list = new NotifyingList<string> { "a" };
            var added = new System.Collections.Generic.List<string>();
            list.ItemAdded += (s, e) => added.Add(e.GetItem() + e.GetIndex());

            // AddItems returns the same list, so calls can be chained.
            Assert.Same(list, list.AddItems(new[] { "b", "c" }));
            Assert.Equal(new[] { "a", "b", "c" }, list);
            // Indices start at 1 because "a" already holds position 0; each event reports its item
            // and final position.
            Assert.Equal(new[] { "b1", "c2" }, added);
        }
    }
}
