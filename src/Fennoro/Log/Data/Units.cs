using System;
using System.Collections.Generic;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The unit systems values are shown in. Values are kept in English units (native).
    /// </summary>
    public enum UnitSystem
    {
        English,
        Metric,
    }

    /// <summary>
    /// What a value measures, which decides its unit.
    /// </summary>
    public enum UnitType
    {
        None,
        Length,
        Pressure,
        Velocity,
    }

    /// <summary>
    /// A unit of a unit type in a unit system: its symbol and the factor from the native unit.
    /// </summary>
    public class Unit
    {
        private static readonly Dictionary<Tuple<UnitType, UnitSystem>, Unit> Units = new Dictionary<Tuple<UnitType, UnitSystem>, Unit>
        {
            { Tuple.Create(UnitType.None, UnitSystem.English), new Unit("", 1) },
            { Tuple.Create(UnitType.None, UnitSystem.Metric), new Unit("", 1) },
            { Tuple.Create(UnitType.Length, UnitSystem.English), new Unit("ft", 1) },
            { Tuple.Create(UnitType.Length, UnitSystem.Metric), new Unit("m", 0.3048) },
            { Tuple.Create(UnitType.Pressure, UnitSystem.English), new Unit("psi", 1) },
            { Tuple.Create(UnitType.Pressure, UnitSystem.Metric), new Unit("kPa", 6.894757) },
            { Tuple.Create(UnitType.Velocity, UnitSystem.English), new Unit("ft/s", 1) },
            { Tuple.Create(UnitType.Velocity, UnitSystem.Metric), new Unit("m/s", 0.3048) },
        };

        private Unit(string symbol, double factor)
        {
            Symbol = symbol;
            Factor = factor;
        }

        public string Symbol { get; }

        /// <summary>
        /// How many of this unit make one native unit.
        /// </summary>
        public double Factor { get; }

        public static Unit For(UnitType unitType, UnitSystem unitSystem)
        {
            return Units[Tuple.Create(unitType, unitSystem)];
        }
    }

    /// <summary>
    /// The unit system the program shows values in.
    /// </summary>
    public static class UnitSettings
    {
        private static UnitSystem current;

        public static event EventHandler CurrentUnitChanged;

        public static UnitSystem GetCurrentUnit()
        {
            return current;
        }

        public static void SetCurrentUnit(UnitSystem unitSystem)
        {
            if (unitSystem == current)
            {
                return;
            }
            current = unitSystem;
            CurrentUnitChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Converts native values of one unit type to the unit of the current unit system.
    /// </summary>
    public class UnitConverter
    {
        public UnitConverter(UnitType unitType)
        {
            UnitType = unitType;
            SetUnitSystem(UnitSettings.GetCurrentUnit());
        }

        public UnitType UnitType { get; }

        public Unit CurrentUnit { get; private set; }

        public void SetUnitSystem(UnitSystem unitSystem)
        {
            CurrentUnit = Unit.For(UnitType, unitSystem);
        }

        public double ConvertFromNative(double value)
        {
            return value * CurrentUnit.Factor;
        }
    }

    /// <summary>
    /// The converters that follow the current unit system: each one added is switched to the new
    /// system whenever it changes.
    /// </summary>
    public class UnitChangeListener
    {
        private readonly List<UnitConverter> converters = new List<UnitConverter>();

        public UnitChangeListener()
        {
            UnitSettings.CurrentUnitChanged += (sender, e) => converters.ForEach(c => c.SetUnitSystem(UnitSettings.GetCurrentUnit()));
        }

        public void AddConverter(UnitConverter converter)
        {
            converter.SetUnitSystem(UnitSettings.GetCurrentUnit());
            converters.Add(converter);
        }

        public void RemoveConverter(UnitConverter converter)
        {
            converters.Remove(converter);
        }

        public void UpdateConverter(UnitConverter converter) => AddConverter(converter);

        public void RemoveEvent(UnitConverter converter) => RemoveConverter(converter);
    }

    /// <summary>
    /// What the program knows of each column it shows: its unit type, and a converter for it.
    /// </summary>
    public class ColumnProperties
    {
        public ColumnProperties(UnitType unitType)
        {
            UnitType = unitType;
        }

        public UnitType UnitType { get; }

        /// <summary>
        /// A new converter for the column's values.
        /// </summary>
        public UnitConverter GetConverter()
        {
            return new UnitConverter(UnitType);
        }
    }

    /// <summary>
    /// The columns the program shows, with their properties.
    /// </summary>
    public class LogDataSource
    {
        private static readonly Dictionary<ColumnType, UnitType> UnitTypes = new Dictionary<ColumnType, UnitType>
        {
            { ColumnType.Depth, UnitType.Length },
            { ColumnType.zLogHPT, UnitType.Length },
            { ColumnType.TestDepth, UnitType.Length },
            { ColumnType.MeasuredDepth, UnitType.Length },
            { ColumnType.Pressure, UnitType.Pressure },
            { ColumnType.McShearVelocity, UnitType.Velocity },
            { ColumnType.CalculatedVelocity, UnitType.Velocity },
        };

        public IDictionary<ColumnType, ColumnProperties> GetProperties()
        {
            var properties = new Dictionary<ColumnType, ColumnProperties>();
            foreach (ColumnType column in Enum.GetValues(typeof(ColumnType)))
            {
                UnitTypes.TryGetValue(column, out UnitType unitType);
                properties[column] = new ColumnProperties(unitType);
            }
            return properties;
        }

        public IDictionary<ColumnType, ColumnProperties> GetDisplayCurves() => GetProperties();
    }
}
