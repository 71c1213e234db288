using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Fennoro.Log.Data.CustomDataSets;

namespace Fennoro.Log.Data.Seismic
{
    /// <summary>
    /// A picked shear-wave arrival: the test depth (native units) and the arrival time there (ms).
    /// </summary>
    public class ShearWaveArrivalPoint
    {
        public ShearWaveArrivalPoint(float depth, float time)
        {
            Depth = depth;
            Time = time;
        }

        public float Depth { get; }

        public float Time { get; }
    }

    /// <summary>
    /// The interval between two picks of a series, ending at the deeper one. Distances are slant
    /// distances from the source to the receiver, times in ms, the velocity in native units a
    /// second. A first pick has no interval: its start values, interval and velocity are NaN.
    /// </summary>
    public class ShearWaveVelocityObject
    {
        public float StartDepth = float.NaN;
        public float EndDepth = float.NaN;
        public float Interval = float.NaN;
        public float Velocity = float.NaN;
        public float StartDistance = float.NaN;
        public float EndDistance = float.NaN;
        public float StartTime = float.NaN;
        public float EndTime = float.NaN;
    }

    /// <summary>
    /// One named line of picks.
    /// </summary>
    public class ShearWaveArrivalPointCollection : ObservableCollection<ShearWaveArrivalPoint>
    {
        public ShearWaveArrivalPointCollection(string name, float horizontalOffset)
        {
            Name = name;
            HorizontalOffset = horizontalOffset;
        }

        public string Name { get; }

        /// <summary>
        /// The horizontal distance from the source to the receivers.
        /// </summary>
        public float HorizontalOffset { get; }

        /// <summary>
        /// An interval for each pick, shallowest first: the velocity is the change in slant
        /// distance over the change in arrival time from the pick above.
        /// </summary>
        public IEnumerable<ShearWaveVelocityObject> GetVelocities()
        {
            var velocities = new List<ShearWaveVelocityObject>();
            ShearWaveVelocityObject previous = null;
            foreach (ShearWaveArrivalPoint point in this.OrderBy(p => p.Depth))
            {
                var velocity = new ShearWaveVelocityObject
                {
                    EndDepth = point.Depth,
                    EndDistance = (float)Math.Sqrt(HorizontalOffset * HorizontalOffset + point.Depth * point.Depth),
                    EndTime = point.Time,
                };
                if (previous != null)
                {
                    velocity.StartDepth = previous.EndDepth;
                    velocity.StartDistance = previous.EndDistance;
                    velocity.StartTime = previous.EndTime;
                    velocity.Interval = velocity.EndDepth - velocity.StartDepth;
                    velocity.Velocity = (velocity.EndDistance - velocity.StartDistance) / ((velocity.EndTime - velocity.StartTime) / 1000f);
                }
                velocities.Add(velocity);
                previous = velocity;
            }
            return velocities;
        }

        /// <summary>
        /// The interval ending at the depth; one of NaN values where no pick is at that depth.
        /// </summary>
        public ShearWaveVelocityObject GetVelocity(float depth)
        {
            return GetVelocities().FirstOrDefault(v => v.EndDepth == depth) ?? new ShearWaveVelocityObject();
        }
    }

    /// <summary>
    /// The named lines of picks of a log. SetChanged tells of a change to the picks of a line.
    /// </summary>
    public class ShearWaveArrivalSeriesCollection : ObservableCollection<ShearWaveArrivalPointCollection>
    {
        public event EventHandler SetChanged;

        public float HorizontalOffset { get; private set; }

        /// <summary>
        /// Whether any line has a pick.
        /// </summary>
        public bool HasData
        {
            get { return this.Any(series => series.Count > 0); }
        }

        /// <summary>
        /// Starts over, with no lines, for the given horizontal offset.
        /// </summary>
        public void Init(float horizontalOffset)
        {
            HorizontalOffset = horizontalOffset;
            Clear();
        }

        /// <summary>
        /// Starts over with the saved lines.
        /// </summary>
        public void Init(IEnumerable<ShearWaveDataLine> lines, float horizontalOffset)
        {
            Init(horizontalOffset);
            foreach (ShearWaveDataLine line in lines)
            {
                var series = new ShearWaveArrivalPointCollection(line.Name, horizontalOffset);
                foreach (ShearWaveArrivalPoint point in line.Points)
                {
                    series.Add(point);
                }
                Add(series);
            }
        }

        /// <summary>
        /// The intervals of each line, in the order of the lines.
        /// </summary>
        public IEnumerable<IEnumerable<ShearWaveVelocityObject>> GetVelocityTable()
        {
            return this.Select(series => series.GetVelocities());
        }

        protected override void InsertItem(int index, ShearWaveArrivalPointCollection item)
        {
            item.CollectionChanged += OnSetChanged;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].CollectionChanged -= OnSetChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (ShearWaveArrivalPointCollection series in this)
            {
                series.CollectionChanged -= OnSetChanged;
            }
            base.ClearItems();
        }

        private void OnSetChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}
