namespace Fennoro.Log.Data.Seismic
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Fennoro.Log.Data.CustomDataSets;
    using LogFramework;
    using SeismicTests;
    using TestFiles;
    using DataTableType = DataModel.ILogDataSource;
    using IDiscreteDepthDataTable = DataModel.ILogDataTable;
    using LogDataRow = FloatRow;
    using LogFileInfo = LogDataSource;
    using dLogInfo = UnitChangeListener;

    public class ShearWaveLog : LogTable, IReferenceLog, ISeismicLog, DataTableType, IDisposable, LogHeader.IProjectHeader
    {
        readonly ShearWaveArrivalSeriesCollection _arrivalSeriesCollection;
        dLogInfo _converterDictionary;
        UnitConverter _verticalOffsetConverter;
        UnitConverter _velocityConverter;

        TestData _tests;
        public float CutoffDepth;
        bool _saveDataChanged;

        /// <summary>
        /// Collection of the shear wave arrival series picked for this log.
        /// </summary>
        public ShearWaveArrivalSeriesCollection ArrivalSeriesCollection => _arrivalSeriesCollection;

        /// <summary>
        /// Creates the log, sets up the depth and velocity converters and the arrival series collection.
        /// </summary>
        public ShearWaveLog(Func<DataTableType, IDiscreteDepthDataTable> dataTableFactory, LogProperties properties, LogFileInfo fileInfo, dLogInfo logInfo) : base(dataTableFactory, properties)
        {
            // Compared directly with EndDepth and row depth, so it is in native depth units.
            // Intervals ending deeper than this are left out of the reciprocal average.
            CutoffDepth = 100;

            // Dispose removes these same converter instances from logInfo, so they must not be
            // replaced.
            _velocityConverter = fileInfo.GetDisplayCurves()[ColumnType.McShearVelocity].GetConverter();
            _verticalOffsetConverter = fileInfo.GetDisplayCurves()[ColumnType.TestDepth].GetConverter();
            _converterDictionary = logInfo;
            _converterDictionary.UpdateConverter(_verticalOffsetConverter);
            _converterDictionary.UpdateConverter(_velocityConverter);

            _arrivalSeriesCollection = new ShearWaveArrivalSeriesCollection();
            // Any change to the series marks the data unsaved, which SaveShearWaveData(true)
            // checks before prompting.
            _arrivalSeriesCollection.CollectionChanged += ChartObject_DataChanged;
            _arrivalSeriesCollection.SetChanged += ChartObject_DataChanged;
        }

        /// <summary>
        /// Test information loaded from the test file.
        /// </summary>
        public TestData Tests => _tests;

        /// <summary>
        /// Horizontal distance between source & receivers.
        /// </summary>
        public float HorizontalOffset { get; private set; }

        /// <summary>
        /// Vertical offset measured relative ground level.
        /// </summary>
        public float VerticalOffset { get; private set; }

        /// <summary>
        /// Channel for shear wave recordings.
        /// </summary>
        public int Channel { get; private set; }

        #region Implementing Abstract Methods
        public override string Client => _tests?.Client ?? null;
        public override string Company => _tests?.Company ?? null;
        public override string Location => _tests?.ProjectLocation ?? null;
        public override string Operator => _tests?.Operator ?? null;
        public override string ProjectID => _tests?.ProjectId ?? null;
        /// <summary>
        /// DateTime.MinValue when no test data is loaded.
        /// </summary>
        public override DateTime Date => _tests?.Date ?? DateTime.MinValue;

        public override void InitLog(string filepath, LogFileSource fileSource,
            string serverFilename, string matrix, string logType)
        {
            // Only the last path segment of logType is used, upper-cased.
            Name = Path.GetFileName(logType).ToUpper();
            SetFileSource(fileSource);

            // Row layout is depth, previous test depth, then four NaN value columns. This first
            // row anchors the table at depth 0.
            ConvertedData.Add(new List<float>() { 0, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN });
            // If several .json files exist, the last one enumerated is used. If there are none,
            // _tests stays null and the offset line below throws.
            foreach (var tmpfile in Directory.EnumerateFiles(filepath))
            {
                if (Path.GetExtension(tmpfile) == ".json")
                {
                    _tests = TestDataReader.FromJsonFile(tmpfile);
                }
            }

            // Planar distance from the X and Y offsets. For example, 3 and 4 give 5. OffsetZ is
            // kept separately and is not included.
            HorizontalOffset = (float)Math.Sqrt(Math.Pow(_tests.OffsetX, 2) + Math.Pow(_tests.OffsetY, 2));
            VerticalOffset = _tests.OffsetZ;
            float previousDepth = float.NaN;
            foreach (var depth in _tests.Depths)
            {
                // Each row keeps the depth of the test above it. The first test gets NaN, not the
                // 0 anchor row.
                ConvertedData.Add(new List<float>() { depth, previousDepth, float.NaN, float.NaN, float.NaN, float.NaN });
                previousDepth = depth;
            }

            // Must come after HorizontalOffset is computed, since the collection is initialised
            // with it.
            _arrivalSeriesCollection.Init(HorizontalOffset);
        }

        void ChartObject_DataChanged(object sender, EventArgs e)
        {
            _saveDataChanged = true;
        }

        /// <summary>
        /// Returns vertical offset in current well data units.
        /// </summary>
        /// <returns></returns>
        public float GetConvertedVerticalOffset()
        {
            // Reads OffsetZ from the test data, so InitLog must have loaded it first.
            return (float)_verticalOffsetConverter.ConvertFromNative(Tests.OffsetZ);
        }

        /// <summary>
        /// Returns an enumerator for reciprocal & comp V_S as a function of depth as IEnumerable<(x, y, y`)>
        /// </summary>
        /// <param name="index">Index in ArrivalSeriesCollection for shear wave velocities.</param>
        /// <returns></returns>
        public IEnumerable<float[]> GetShearWaveVsPoints(int index)
        {
            float reciprocalAverage = GetReciprocalAveragedVelocity(index, out float depthMin, out float depthOfMinComp, out float vsMinRec, out float vsMinComp);
            // Each row is {depth, velocity}. The first two rows draw the average as a line from
            // the shallowest start to the deepest end. The NaN rows break the line so the min and
            // max velocities plot as separate points. The 0.01 steps keep depths increasing and
            // are in native units before conversion.
            var arr = new float[][]
            {
                new float[] {depthMin, reciprocalAverage},
                new float[] {depthOfMinComp, reciprocalAverage },
                new float[] {depthOfMinComp + 0.01f, float.NaN },
                new float[] {depthOfMinComp + 0.02f, vsMinRec },
                new float[] {depthOfMinComp + 0.03f,  float.NaN},
                new float[] {depthOfMinComp + 0.04f, vsMinComp},
            };
            // Column 0 converts with the depth converter and every other column with the velocity
            // converter.
            return arr.Select(x =>
            {
                x[0] = (float)_verticalOffsetConverter.ConvertFromNative(x[0]);
                for (var i = 1; i < x.Length; ++i)
                {
                    x[i] = (float)_velocityConverter.ConvertFromNative(x[i]);
                }
                return x;
            });
        }

        /// <summary>
        /// Returns an enumerator for shear-wave velocities as a function of depth as IEnumerable<x, y>().
        /// </summary>
        /// <param name="our_type">Type of shear wave velocities to return.<para />
        /// 
        /// ColumnTypeRel.Primary: Returns just ArrivalSeries.IndexOf(index).  <para />
        /// ColumnTypeRel.Min: Returns the minimum velocity over each tested interval in all of ArrivalSeriesCollection.  <para />
        /// ColumnTypeRel.Max: Returns the maximum velocity over each tested interval in all of ArrivalSeriesCollection <para />
        /// ColumnTypeRel.Alias: Returns the average velocity over each tested interval in all of ArrivalSeriesCollection</param>
        /// <param name="index">Index in ArrivalSeriesCollection for shear wave velocities.</param>
        /// <returns></returns>
        public IEnumerable<float[]> GetShearWaveVelocities(ColumnTypeRel our_type, int index)
        {
            // An out-of-range index or no picked data gives an empty series.
            if(index >= _arrivalSeriesCollection.Count || !_arrivalSeriesCollection.HasData) return new List<float[]>();

            var velocities = new List<float[]>();
            // The leading NaN row at depth 0 starts the series at the surface without drawing a
            // line to the first value.
            velocities.Add(new float[] { 0, float.NaN });

            var allpoints = _arrivalSeriesCollection.GetVelocityTable();

            if (our_type == ColumnTypeRel.Primary)
            {
                var points = allpoints.Skip(index).First();
                velocities.AddRange(points.Select(x => new float[] { x.EndDepth, x.Velocity }));
            }
            else if (our_type == ColumnTypeRel.Min)
            {
                var minDepth = allpoints.SelectMany(x => x).Min(x => x.EndDepth);
                // A NaN row at the shallowest end depth keeps the line from joining the depth-0
                // row to the first value.
                velocities.Add(new float[] { minDepth, float.NaN });

                var rows = allpoints.SelectMany(x => x).Where(x => !float.IsNaN(x.Velocity)).GroupBy(x => x.EndDepth).OrderBy(x => x.Key).Select(group =>
                {
                    // Only the points with the smallest interval at this end depth count. If any
                    // interval in the group is NaN, Min returns NaN and no point matches, so the
                    // group's first point is used instead.
                    var row = group.Where(subgroup => subgroup.Interval == group.Min(subgroup2 => subgroup2.Interval)).DefaultIfEmpty(group.First()).Min(subgroup => subgroup.Velocity);
                    return new float[] { group.Key, row };
                });

                velocities.AddRange(rows);
            }
            else if (our_type == ColumnTypeRel.Max)
            {
                var minDepth = allpoints.SelectMany(x => x).Min(x => x.EndDepth);
                velocities.Add(new float[] { minDepth, float.NaN });

                var rows = allpoints.SelectMany(x => x).Where(x => !float.IsNaN(x.Velocity)).GroupBy(x => x.EndDepth).OrderBy(x => x.Key).Select(group =>
                {
                    var row = group.Where(subgroup => subgroup.Interval == group.Min(subgroup2 => subgroup2.Interval)).DefaultIfEmpty(group.First()).Max(subgroup => subgroup.Velocity);
                    return new float[] { group.Key, row };
                });

                velocities.AddRange(rows);
            }
            else if (our_type == ColumnTypeRel.Alias)
            {
                var minDepth = allpoints.SelectMany(x => x).Min(x => x.EndDepth);
                velocities.Add(new float[] { minDepth, float.NaN });

                var rows = allpoints.SelectMany(x => x).Where(x => !float.IsNaN(x.Velocity)).GroupBy(x => x.EndDepth).OrderBy(x => x.Key).Select(group =>
                {
                    var row = group.Where(subgroup => subgroup.Interval == group.Min(subgroup2 => subgroup2.Interval)).DefaultIfEmpty(group.First()).Average(subgroup => subgroup.Velocity);
                    return new float[] { group.Key, row };
                });

                velocities.AddRange(rows);
            }

            // The trailing NaN row sits 2 native depth units below the last data-table row,
            // extending the series past the data.
            velocities.Add(new float[] { DataTable.Last()[0] + 2, float.NaN });

            return velocities.Select((float[] x) =>
            {
                x[0] = (float)_verticalOffsetConverter.ConvertFromNative(x[0]);
                for (var i = 1; i < x.Length; ++i)
                {
                    x[i] = (float)_velocityConverter.ConvertFromNative(x[i]);
                }
                return x;
            });
        }
        #endregion
        /// <summary>
        /// Gets the reciprocal average, the lowest depth, depth of min comp, min rec V_S and min comp V_S of
        /// shear wave velocities created by the given ShearWaveArrivalPoints
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="our_cutoff"></param>
        /// <param name="our_min_depth"></param>
        /// <param name="our_min_comp"></param>
        /// <param name="our_vs_rec"></param>
        /// <param name="our_vs_comp"></param>
        /// <returns></returns>
        public static float GetReciprocalAveragedVelocity(IEnumerable<ShearWaveVelocityObject> objects, float our_cutoff, out float our_min_depth, out float our_min_comp, out float our_vs_rec, out float our_vs_comp)
        {
            our_min_depth = float.NaN;
            our_min_comp = float.NaN;
            our_vs_rec = float.NaN;
            our_vs_comp = float.NaN;

            our_vs_rec = objects.Select(x => x.Velocity).Where(x => !float.IsNaN(x)).DefaultIfEmpty(float.NaN).Min();
            // Enumerable.Max on floats treats NaN as lower than any number, so NaN velocities need
            // no filter here. Min returns NaN if any element is NaN, which is why the line above
            // filters first. With no velocities at all, both give NaN.
            our_vs_comp = objects.Select(x => x.Velocity).DefaultIfEmpty(float.NaN).Max();

            var cut = objects.Where(x => x.EndDepth <= our_cutoff && !float.IsNaN(x.Velocity));
            // Fewer than two valid intervals within the cutoff gives NaN. The depth outputs stay
            // NaN, but the two velocity outputs have already been set.
            if (cut.Count() < 2) return float.NaN; // Need at least 2 objects to compute the shear wave velocity.

            our_min_depth = cut.Select(x => x.StartDepth).Min();
            our_min_comp = cut.Select(x => x.EndDepth).Max();

            // Reciprocal (travel-time weighted) average: total interval length divided by total
            // travel time. For example, intervals of 2 and 3 at velocities 100 and 300 take 0.02
            // and 0.01, so the result is 5 / 0.03 ≈ 166.7 rather than the plain mean of 200.
            return cut.Select(x => x.Interval).Sum() / cut.Select(x => x.Interval / x.Velocity).Sum();
        }

        /// <summary>
        /// Returns the reciprocal average of the shear wave velocity for the given series index, using only intervals
        /// shallower than the cutoff depth.
        /// </summary>
        /// <param name="index">Index in ArrivalSeriesCollection for shear wave velocities.</param>
        /// <returns></returns>
        public float GetReciprocalAveragedVelocity(int index, out float our_min_depth, out float our_min_comp, out float our_vs_rec, out float our_vs_comp)
        {
            our_min_depth = float.NaN;
            our_min_comp = float.NaN;
            our_vs_rec = float.NaN;
            our_vs_comp = float.NaN;

           // On this early return all out values stay NaN.
           if (index >= _arrivalSeriesCollection.Count || !_arrivalSeriesCollection.HasData) return float.NaN;

            var velocities = _arrivalSeriesCollection.GetVelocityTable().Skip(index).First();
            return GetReciprocalAveragedVelocity(velocities, CutoffDepth, out our_min_depth, out our_min_comp, out our_vs_rec, out our_vs_comp);
        }

        /// <summary>
        /// Returns the reciprocal average of the shear wave velocity created by the given row. If the test point is below the
        /// cutoff depth for the shear wave the method will return NaN. Otherwise it returns a call to the overloaded GetReciprocalAveragedVelocity() method
        /// </summary>
        /// <param name="our_row">Row to get the point from</param>
        /// <returns></returns>
        public float GetShearWaveVsFromRow(LogDataRow our_row, int index)
        {
            // Every row at or above the cutoff gets the same series-wide average, not a per-row
            // value.
            if (our_row[0] <= CutoffDepth)
            {
                return GetReciprocalAveragedVelocity(index, out _, out _, out _, out _);
            }
            return float.NaN;
        }

        /// <summary>
        /// Returns the velocity generated by our_row, interval, and our_type. If can't get a point created by our_row returns NaN.
        /// </summary>
        /// <param name="our_type">Type of point. Min = smallest velocity, max = largest velocity, alias = average</param>
        /// <param name="our_row">Row to get the point from.</param>
        /// <returns></returns>
        public float GetShearWaveVelocityFromRow(ColumnTypeRel our_type, LogDataRow our_row, int index)
        {
            // One velocity object per series, taken at this row's depth.
            var objects = _arrivalSeriesCollection.Select(x => x.GetVelocity(our_row[0]));

            if (our_type == ColumnTypeRel.Primary)
            {
                // Primary returns the chosen series' velocity as is, NaN included.
                var obj = objects.Skip(index).First();
                return obj.Velocity;
            }
            else
            {
                var my_objects = objects.Where(x => !float.IsNaN(x.Velocity));

                if (my_objects.Count() == 0) return float.NaN;

                // The smallest valid interval among the series with a velocity at this depth
                // decides which of them take part.
                var my_min_interval = my_objects.Where(x => !float.IsNaN(x.Interval)).Min(x => x.Interval);
                my_objects = my_objects.Where(x => x.Interval == my_min_interval);

                if (our_type == ColumnTypeRel.Min)
                {
                    if (my_objects.Count() == 0) return float.NaN;
                    return my_objects.Min(x => x.Velocity);
                }
                else if (our_type == ColumnTypeRel.Max)
                {
                    if (my_objects.Count() == 0) return float.NaN;
                    return my_objects.Max(x => x.Velocity);
                }
                else
                {
                    if (my_objects.Count() == 0) return float.NaN;
                    return my_objects.Average(x => x.Velocity);
                }
            }
        }
        /// <summary>
        /// Saves shear wave data to the ShearWaveDataSet in the log's additional data.
        /// </summary>
        /// <param name="our_ask">If true, saves only changed data and asks the user before overriding an existing save.</param>
        public void SaveShearWaveData(bool our_ask)
        {
            if (!_arrivalSeriesCollection.HasData) return;
            if (our_ask)
            {
                // When asking, nothing happens unless something changed. Declining clears the
                // flag, so the user is not asked again until the next change.
                if (!_saveDataChanged) return;
                if (MessageBox.Show("Override shear wave data in '" + Path.GetFileName(this.FilePath) + "'?",
                       "Override Data", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { _saveDataChanged = false; return; }
            }
            // If AdditionalData is null, nothing is written, but the flag is still cleared.
            AdditionalData?.SaveShearWaveDataSet(new ShearWaveDataSet(_arrivalSeriesCollection, Channel));
            _saveDataChanged = false;
        }

        /// <summary>
        /// Loads shear wave data from the ShearWaveDataSet in the log's additional data.
        /// </summary>
        public void LoadShearWaveData(bool our_ask, bool our_remove)
        {
            var obj = AdditionalData?.LoadShearWaveDataSet(our_ask, our_remove);
            if (obj?.DataLines != null)
            {
                Channel = obj.Channel;
                _arrivalSeriesCollection.Init(obj.DataLines, HorizontalOffset);
                // Reset after Init so the freshly loaded data counts as saved.
                _saveDataChanged = false;
            }
        }
        /// <summary>
        /// Clears all shear wave data. 
        /// </summary>
        public void ClearShearWaveData()
        {
            // Pending changes are offered for saving before the series are wiped.
            SaveShearWaveData(true);
            // Re-initialised empty with the current horizontal offset.
            _arrivalSeriesCollection.Init(HorizontalOffset);
        }

        /// <summary>
        /// Sets the channel for shear wave recordings.
        /// </summary>
        /// <param name="our_channel">Index to set the channel to</param>
        public void SetChannel(int our_channel)
        {
            // Changing the channel does not set _saveDataChanged, so a channel change alone is not
            // saved by SaveShearWaveData(true).
            if (Channel == our_channel) return;
            Channel = our_channel;
        }

        //Arrival Series Collection Info

        /// <summary>
        /// Returns how many indexes the SeriesCollection currently has.
        /// </summary>
        public int NumberOfIndexes => _arrivalSeriesCollection.Count();

        /// <summary>
        /// Returns the series name for the shear wave velocity associated with the given index
        /// </summary>
        /// <param name="index">Index of the shear wave velocity series.</param>
        /// <returns></returns>
        public string GetShearWaveVelocitySeriesName(int index)
        {
            // Returns null for an index past the end. For a series named A, the name is
            // "Vs_rec_A_sec".
            if (index >= _arrivalSeriesCollection.Count) return null;
            var arrival = _arrivalSeriesCollection.Skip(index).First();
            return ("Vs_rec_" + arrival.Name + "_sec");
        }
        /// <summary>
        /// Returns the series name for the shear wave line index associated with the given index
        /// </summary>
        /// <param name="index">Index of the shear wave velocity series.</param>
        /// <returns></returns>
        public string GetShearWaveVsSeriesName(int index)
        {
            // Returns null for an index past the end. For a series named A, the name is
            // "comp_A_sec".
            if (index >= _arrivalSeriesCollection.Count) return null;
            var arrival = _arrivalSeriesCollection.Skip(index).First();
            return ("comp_" + arrival.Name + "_sec");
        }

        public void Dispose()
        {
            // The field is set to null, so a second Dispose call does nothing.
            if(_converterDictionary != null)
            {
                _converterDictionary.RemoveEvent(_verticalOffsetConverter);
                _converterDictionary.RemoveEvent(_velocityConverter);
                _converterDictionary = null;
            }
        }
    }
}
