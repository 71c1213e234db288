/*
 * Describes one named column of custom data: a title, its units and its points, which Json.NET
 * builds through the marked constructor when reading JSON.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Fennoro.Log.Data.CustomDataSets
{
    public class CustomColumnObject
    {
        // stuff that gets serialized to json
        private string _title;
        private string _units;
        private IList<CustomColumnPoints> _points;
        public string Title {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this._title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._title = value;
        }

        /// <summary>
        /// Joins the title and units for display: title "Depth" and units "m" give "Depth(m)", with
        /// no space before the bracket, and null units give "Depth()".
        /// </summary>
        public string FullTitle { [MethodImpl(MethodImplOptions.NoInlining)] get => Title + "(" + Units + ")"; }

        public string Units {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this._units;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._units = value;
        }

        public IList<CustomColumnPoints> Points {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this._points;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._points = value;
        }

        /// <summary>
        /// Json.NET matches these parameters to JSON properties by name, ignoring case, so renaming
        /// them breaks deserialization.
        /// </summary>
        [JsonConstructor]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomColumnObject(string title, string units, List<CustomColumnPoints> points)
        {
            this.Title = title;
            this.Units = units;
            this.Points = points;
        }
    }
}
