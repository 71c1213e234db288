// Stand-in for the maker's graph component (Fennoro.Components.Graphing), which is not part of
// this source: the axis, mouse mode and permission classes that the program's forms set.
using System;
using System.Drawing;

namespace Fennoro.Components.Graphing
{
    public class GraphAxis
    {
        public ICustomFormatter CustomFormatter { get; set; }
        public int Exponent { get; set; }
        public bool ExponentIsAuto { get; set; } = true;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public float Max { get; set; } = 10F;
        public float Min { get; set; }
        public int Precision { get; set; }
        public string Text { get; set; } = "";
        public string UnitText { get; set; } = "";
        public bool UsesAutoPrecision { get; set; } = true;
        public bool Visible { get; set; } = true;

        /// <summary>
        /// The axis title as drawn: the text, then the unit in brackets when there is one.
        /// </summary>
        public string Title
        {
            get { return string.IsNullOrEmpty(UnitText) ? Text : Text + " (" + UnitText + ")"; }
        }

        /// <summary>
        /// A tick label: the custom formatter's text when one is set, else the value with the
        /// axis precision (two places when the precision is automatic).
        /// </summary>
        public string Format(float value)
        {
            if (CustomFormatter != null)
            {
                return CustomFormatter.Format(null, value, null);
            }
            return value.ToString("F" + (UsesAutoPrecision ? 2 : Precision));
        }
    }

    public enum GraphMouseMode
    {
        Normal,
    }

    /// <summary>
    /// What a user may do in each area of a graph. The stand-in keeps them; it offers no editing.
    /// </summary>
    public static class GraphPermissions
    {
        public class Permissions
        {
        }

        public class ReadOnlyPermissions : Permissions
        {
        }

        public class ReadWritePermissions : Permissions
        {
        }

        public class KeyPermissions : Permissions
        {
        }

        public class GridPermissions : Permissions
        {
        }

        public class GraphUserPermissions : Permissions
        {
            public Permissions Graph { get; private set; }
            public Permissions Interaction { get; private set; }
            public Permissions Key { get; private set; }
            public Permissions NullOriginSelector { get; private set; }
            public Permissions Ledgend { get; private set; }
            public Permissions ContentsMenu { get; private set; }
            public GridPermissions Grid { get; set; }

            public void SetGraph(Permissions value) { Graph = value; }
            public void SetInteraction(Permissions value) { Interaction = value; }
            public void SetKey(Permissions value) { Key = value; }
            public void SetNullOriginSelector(Permissions value) { NullOriginSelector = value; }
            public void SetLedgend(Permissions value) { Ledgend = value; }
            public void SetContentsMenu(Permissions value) { ContentsMenu = value; }
        }
    }
}
