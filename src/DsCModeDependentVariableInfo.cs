/*
 * Supplies fixed, mode-dependent metadata for one variable. Only the unit comes from the caller;
 * the constructor sets the hard and weak limits, step sizes, display format and read/write flags
 * to constant defaults. Read-only getters expose these values, and no setters exist, so an
 * instance never changes after construction. Limits are returned boxed as object, while the
 * increments are plain doubles.
 */
namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;
    using System;

    /// <summary>
    /// Provides the mode dependent information of a variable, such as its limits, increments,
    /// unit, display format and read/write capabilities.
    /// </summary>
    [Serializable]
    public class DsCModeDependentVariableInfo : IVaModeDependentVariableInfo
    {
        /// <summary>
        /// The hard limits span 0 to 50, and the weak limits from 0.5 to 10 lie inside that span.
        /// </summary>
        private double minHard;
        private double maxHard;
        private double smallIncrement;
        private double bigIncrement;
        private double minWeak;
        private double maxWeak;
        private string unit;
        private string displayFormat;
        private bool writePossible;
        private bool readPossible;

        /// <summary>
        /// The unit is stored exactly as given, including null or empty; every other value is a
        /// fixed default, whatever the variable is.
        /// </summary>
        public DsCModeDependentVariableInfo(string unit)
        {
            this.minHard = 0;
            this.maxHard = 50;
            this.unit = unit;
            this.readPossible = true;
            this.writePossible = true;
            // With these steps, moving across the full hard range from 0 to 50 takes 100 small
            // steps or 50 big ones.
            this.smallIncrement = 0.5;
            this.bigIncrement = 1;
            this.displayFormat = "%g";
            this.minWeak = 0.5;
            this.maxWeak = 10;
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.MaxHard.
        /// </summary>
        public object MaxHard
        {
            get
            {
                // The double is boxed on each read, so callers must unbox it as double, for
                // example (double)info.MaxHard gives 50; two reads are never the same object
                // reference.
                return this.maxHard;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.MinHard.
        /// </summary>
        public object MinHard
        {
            get
            {
                return this.minHard;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.Unit.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.unit;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.ReadPossible.
        /// </summary>
        public bool ReadPossible
        {
            get
            {
                return this.readPossible;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.WritePossible.
        /// </summary>
        public bool WritePossible
        {
            get
            {
                return this.writePossible;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.SmallIncrement.
        /// </summary>
        public double SmallIncrement
        {
            get
            {
                return this.smallIncrement;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.BigIncrement.
        /// </summary>
        public double BigIncrement
        {
            get
            {
                return this.bigIncrement;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.DisplayFormat.
        /// </summary>
        public string DisplayFormat
        {
            get
            {
                return this.displayFormat;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.DisplayRange.
        /// </summary>
        public IVaRange DisplayRange
        {
            get
            {
                // No display range is defined, so callers always get null here and must fall back
                // on the limits themselves.
                return null;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.MaxWeak.
        /// </summary>
        public object MaxWeak
        {
            get
            {
                // This value is boxed like the hard limits, so (double)info.MaxWeak gives 10.
                return this.maxWeak;
            }
        }

        /// <summary>
        /// See IVaModeDependentVariableInfo.MinWeak.
        /// </summary>
        public object MinWeak
        {
            get
            {
                return this.minWeak;
            }
        }

    }
}
