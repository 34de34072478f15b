/*
 * Describes measured variables whose values are reported as doubles, for a plot-handling layer.
 * DsCVariableInfo holds a variable's unique name, path, description, byte size and sampling
 * period, and answers the variable-info and conversion-info interfaces from those fields,
 * reporting no conversion, an LSB of 1 and an offset of 0. Its fields are filled either from
 * constructor arguments or from another info object. Save and Load can write them to a COM stream
 * and read them back in one fixed order. DsCVariableInfos is an ordered list of infos found by
 * index or by variable name, DsCVariableValue keeps a value store object as its current value, and
 * DsCVariableValueCalculator reports that no conversion direction is possible.
 */
using torneTec.Common.DataTypes;
using torneTec.Common.VariableAccessLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{

    #region Variable_Info

    #region Classes

    /// <summary>
    /// This class implements all interfaces to provide variable information in
    /// an own manner.
    /// </summary>
    /// 

    public class DsCVariableInfo : IVaVariableInfo, IVaVariableConversionInfo,
        IVaVariableInfoEvents, torneTec.Visualization.Instruments.COMInterfaces.IPersistStream
    {

        #region Private variables

        // Define all informations to be stored as private variables.
        private double samplingPeriod;   // The variables sampling period
        /// <summary>
        /// Dot-separated name that GetVariableName splits on '.', that IsSameVariable compares, and
        /// that the conversion-info Name property returns.
        /// </summary>
        private string uniqueName;   // The variables unique name (name from a name space)
        private string description;   // The variables description
        private string variableName;   // The variables name
        private string variablePath;   // The variables path
        /// <summary>
        /// Size in bytes: NumberOfBits multiplies it by 8, and the copying constructors divide a
        /// bit count by 8 with integer division, so 12 bits is stored as 1 byte and reported back
        /// as 8 bits.
        /// </summary>
        private byte baseTypeSize;   // The variables base type size
        /// <summary>
        /// Readonly, so only the constructors set it and Load leaves it untouched: the default
        /// constructor gives 0.001, the argument constructor uses the sampling period, and a copy
        /// whose source fails the interface check keeps 0.0.
        /// </summary>
        private readonly double minimumSamplingPeriod;
        /// <summary>
        /// One object serves as both ConvertedInfo and SourceInfo, so both views show the same unit
        /// data.
        /// </summary>
        private torneTec.Common.VariableAccessLib.IVaModeDependentVariableInfo modeDependentVariableInfo;

        /// <summary>
        /// Handed out by Calculator; Save writes it and Load reads it back as a
        /// DsCVariableValueCalculator.
        /// </summary>
        private torneTec.Common.VariableAccessLib.IVaVariableValueCalculator variableValueCalculator;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public DsCVariableInfo()
        {
            // Initialize needed variables.
            minimumSamplingPeriod = 0.001;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DsCVariableInfo(string rtPath, string signalPath, string unit, byte baseTypeSize, string description,
            string variableName, double samplingPeriod)
        {
            // Initialize all private variables of the class with the handed over information.
            this.uniqueName = signalPath;

            // signalPath becomes the unique name and rtPath becomes the path, so name lookups and
            // identity comparisons work on signalPath.
            this.baseTypeSize = baseTypeSize;
            this.description = description;
            this.variableName = variableName;
            this.samplingPeriod = samplingPeriod;
            // The minimum starts out equal to the given period, so for this instance
            // MinimumSamplingPeriod and SamplingPeriod report the same value.
            this.minimumSamplingPeriod = samplingPeriod;
            this.variablePath = rtPath;
            // The unit is wrapped in a new mode-dependent info, and a new calculator is created,
            // so each instance built here owns its own pair.
            this.modeDependentVariableInfo = new DsCModeDependentVariableInfo(unit);
            this.variableValueCalculator = new DsCVariableValueCalculator();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DsCVariableInfo(IVaVariableInfo variableInfo)
        {
            // The source must also implement the conversion interface, because its Calculator is
            // read below. Otherwise nothing is copied: the strings and the mode info stay null,
            // and both sizes and periods stay 0.
            if (null != variableInfo && variableInfo is IVaVariableConversionInfo)
            {
                // Initialize all private variables of the class with the handed over information.
                this.uniqueName = variableInfo.UniqueName;
                // Converts bits to bytes, for example 64 bits to 8 bytes and 32 bits to 4 bytes.
                this.baseTypeSize = (byte)(variableInfo.NumberOfBits / 8);
                this.description = variableInfo.VariableDescription;
                this.variableName = variableInfo.VariableName;
                this.samplingPeriod = variableInfo.SamplingPeriod;
                this.minimumSamplingPeriod = variableInfo.MinimumSamplingPeriod;
                this.variablePath = variableInfo.VariablePath;
                // The source's mode-dependent info and calculator references are assigned
                // directly, so this info and the source work with the same objects.
                this.modeDependentVariableInfo = variableInfo.ConvertedInfo;
                this.variableValueCalculator = (variableInfo as IVaVariableConversionInfo).Calculator;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DsCVariableInfo(IVaVariableInfo variableInfo, string rtPath, string variableName)
        {
            // Works like the copy above, but the name and path come from the arguments. The unique
            // name is still taken from the source, so IsSameVariable matches this info with the
            // source.
            if (null != variableInfo && variableInfo is IVaVariableConversionInfo)
            {
                // Initialize all private variables of the class with the handed over information.
                this.uniqueName = variableInfo.UniqueName;
                // Integer division by 8, as in the copying constructor above.
                this.baseTypeSize = (byte)(variableInfo.NumberOfBits / 8);
                this.description = variableInfo.VariableDescription;
                this.variableName = variableName;
                this.samplingPeriod = variableInfo.SamplingPeriod;
                this.minimumSamplingPeriod = variableInfo.MinimumSamplingPeriod;
                this.variablePath = rtPath;
                this.modeDependentVariableInfo = variableInfo.ConvertedInfo;
                this.variableValueCalculator = (variableInfo as IVaVariableConversionInfo).Calculator;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// No x range is held here; NaN carries through any arithmetic, and every comparison with
        /// it yields false.
        /// </summary>
        internal double FirstXValue
        {
            get
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Returns NaN for the same reason as FirstXValue.
        /// </summary>
        internal double LastXValue
        {
            get
            {
                return double.NaN;
            }
        }

        #endregion

       #region IVaVariableInfo members

        public object Address
        {
            get
            {
                return null;
            }
        }

        public object AutomationObject
        {
            get
            {
                return null;
            }
        }

        public int Bitmask
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }


        public int ClipFormat
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }


        public string ComponentName
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Returns the same object as SourceInfo.
        /// </summary>
        public IVaModeDependentVariableInfo ConvertedInfo
        {
            get
            {
                return this.modeDependentVariableInfo;
            }
        }

        /// <summary>
        /// Reported as double whatever baseTypeSize holds; NumberOfBits is the only place the size
        /// shows.
        /// </summary>
        public BaseType DataType
        {
            get
            {
                return BaseType.BaseTypeDouble;
            }
        }

        public string DataTypeName
        {
            get
            {
                return string.Empty;
            }
        }

        public ILongs Dimensions
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public string FullInternalIdentifier
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// The int is cast to the name-format enum. For a unique name "A.B.C.D", base, full, full
        /// internal and any other format give "A.B.C.D", parent gives "C" and relative gives "D". A
        /// null unique name gives an empty string for every format.
        /// </summary>
        public string GetVariableName(int requestedFormat)
        {
            VaVariableNameConstants request = (VaVariableNameConstants)requestedFormat;

            string variableName = string.Empty;

            if (this.UniqueName != null)
            {
                // Extract all variable names
                variableName = this.UniqueName;
                // Split always returns at least one element, so the Last call below has an element
                // to return even when the name has no dot.
                string[] names = variableName.Split('.');


                switch (request)
                {
                    case VaVariableNameConstants.vaBase:
                    case VaVariableNameConstants.vaFullName:
                        // {1.2.3.4...}
                        break;
                    case VaVariableNameConstants.vaFullInternalName:
                        // {1.2.3.4...}
                        break;
                    case VaVariableNameConstants.vaParent:
                        // {2}
                        variableName = (names.Length > 1) ? names[names.Length - 2] : string.Empty;
                        break;
                    case VaVariableNameConstants.vaRelative:
                        // {4}
                        variableName = names.Last();
                        break;
                    default:
                        // In this case the full name is used.
                        break;
                }
            }

            return variableName;
        }

        public bool IsBitVariable
        {
            get
            {
                return false;
            }
        }


        public bool IsCharacteristic
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public bool IsInGroup
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public bool IsMeasurementVariable
        {
            get
            {
                return true;
            }
        }

        public bool IsROChar
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public bool IsReference
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Only unique names count; a null argument is not allowed because its UniqueName is read.
        /// string.CompareTo compares with the current culture, not by ordinal, and returns a
        /// non-zero value against a null name. An instance whose own unique name is null matches
        /// nothing.
        /// </summary>
        public bool IsSameVariable(IVaVariableInfo variableInfo)
        {
            bool result = false;

            // Variables are compared by their unique name only
            if (this.uniqueName != null && this.uniqueName.CompareTo(variableInfo.UniqueName) == 0)
            {
                result = true;
            }

            return result;
        }


        public bool IsSrcPhysical
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public sbyte NumberOfBits
        {
            get
            {
                // The byte count times 8 is cast to sbyte. Sizes up to 15 bytes fit, for example 8
                // bytes gives 64. A size of 16 gives 128, which wraps to -128 in the default
                // unchecked context.
                return (sbyte)(this.baseTypeSize * 8);
            }
        }

        public int Offset
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public object OriginalElement
        {
            get
            {
                return null;
            }
        }

        public bool Readonly
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public double SamplingPeriod
        {
            get
            {
                return samplingPeriod;
            }
        }

        /// <summary>
        /// Does nothing, so no info is shown to the user.
        /// </summary>
        public void ShowVariableInfo()
        {
        }


        /// <summary>
        /// Returns the same object as ConvertedInfo, which matches the conversion type of no
        /// conversion.
        /// </summary>
        public IVaModeDependentVariableInfo SourceInfo
        {
            get
            {
                return this.modeDependentVariableInfo;
            }
        }

        public string UniqueName
        {
            get
            {
                return uniqueName;
            }
        }

        /// <summary>
        /// Matches IsMeasurementVariable, which returns true.
        /// </summary>
        public VaVariableCharacteristicsConstants VariableCharacteristics
        {
            get
            {
                return VaVariableCharacteristicsConstants.vaMeasuredVariable;
            }
        }

        public Color VariableColor
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public string VariableDescription
        {
            get
            {
                return description;
            }
        }

        public string VariableName
        {
            get
            {
                return variableName;
            }
        }

        public string VariablePath
        {
            get
            {
                return variablePath;
            }
        }

        public int Width
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        #endregion

        #region IVaVariableConversionInfo members

        /// <summary>
        /// Value fixed by the constructors; see the field for where each value comes from.
        /// </summary>
        public double MinimumSamplingPeriod
        {
            get
            {
                return minimumSamplingPeriod;
            }
        }

        public IVaVariableValueCalculator Calculator
        {
            get
            {
                return variableValueCalculator;
            }
        }

        public object Coefficients
        {
            get
            {
                throw new System.NotImplementedException();
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public IVaVariableConversionTable ConversionTable
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Reports no conversion, in line with LSB 1, Offset 0 and calculators that report no
        /// conversion direction.
        /// </summary>
        public VaVariableConversionTypeConstants ConversionType
        {
            get
            {
                return VaVariableConversionTypeConstants.vaNoConversion;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public string DefaultValue
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public string Description
        {
            get
            {
                throw new System.NotImplementedException();
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public string Formula
        {
            get
            {
                throw new System.NotImplementedException();
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public string Interpreter
        {
            get
            {
                throw new System.NotImplementedException();
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public double LSB
        {
            get
            {
                return (1.0);
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        public IUnknowns MultiConversionEntries
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Returns the unique name, not variableName, so Name and VariableName can differ.
        /// </summary>
        public string Name
        {
            get
            {
                return uniqueName;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Implemented explicitly because the variable-info interface already has an int Offset;
        /// this double value can be reached only through an IVaVariableConversionInfo reference.
        /// </summary>
        double IVaVariableConversionInfo.Offset
        {
            get
            {
                return (0.0);
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }
        #endregion

        #region IPersistStream members

        /// <summary>
        /// This function get the classid
        /// </summary>
        /// <param name="classID">the GUID of this class</param>
        /// <returns>always return 0 to confirm the Call</returns>
        public int GetClassID(out Guid classID)
        {
            // Fixed class identifier handed out with the out parameter; 0 is the COM success code
            // S_OK.
            classID = new Guid("040F9119-3047-4582-89A0-FA7A4AC2D980"); //NOTE: Exchange new GUID if class is changed!
            return 0;
        }


        public void GetSizeMax(ulong[] pcbSize)
        {
            throw new System.NotImplementedException();
        }


        public int IsDirty()
        {
            throw new System.NotImplementedException();
        }


        /// <summary>
        /// Loads the classes values from a given IStream.
        /// </summary>

        public void Load(IStream persistStream)
        {
            // A direct cast, not "as": a null argument gives null and nothing is loaded, but an
            // IStream that is not a System.IO.Stream raises InvalidCastException.
            System.IO.Stream workStream = (System.IO.Stream)persistStream;
            if (workStream != null)
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The binder limits which types the formatter may create while reading, so every
                // record has to be one of the types Save writes.
                binaryFormatter.Binder = new PersistedTypesBinder();
                // Reads the records in exactly the order Save writes them. If any record is
                // missing or fails, the catch returns at once: fields already read keep their new
                // values, the rest keep their old ones, and the path is not read.
                try
                {
                    // Load private variables
                    this.uniqueName = (string)binaryFormatter.Deserialize(workStream);
                    this.baseTypeSize = (byte)binaryFormatter.Deserialize(workStream);
                    this.description = (string)binaryFormatter.Deserialize(workStream);
                    this.variableName = (string)binaryFormatter.Deserialize(workStream);
                    // Casts to the concrete classes, so the stream must hold these two types here;
                    // the binder also admits no other types.
                    this.modeDependentVariableInfo = (DsCModeDependentVariableInfo)binaryFormatter.Deserialize(workStream);
                    this.variableValueCalculator = (DsCVariableValueCalculator)binaryFormatter.Deserialize(workStream);
                    this.samplingPeriod = (double)binaryFormatter.Deserialize(workStream);
                }
                catch (Exception)
                {
                    // Stop deserializing if object is older (does not contain all informations)
                    return;
                }

                // remember the actual position for later reset
                long pos = workStream.Position;
                // The path is an optional last record. Position was noted before the attempt so
                // that a failed read can move the stream back, which needs a seekable stream.
                try
                {
                    this.variablePath = (string)binaryFormatter.Deserialize(workStream);
                }
                catch (Exception)
                {
                    // The stream is moved back only when no path is set and the failed read
                    // consumed bytes. If the instance already had a path from its constructor,
                    // that path stays and the position stays where the failed read stopped.
                    if (this.variablePath == null && workStream.Position != pos)
                    {
                        // reset the position to the last 
                        workStream.Position = pos;
                    }
                }
            }
        }



        /// <summary>
        /// Saves the classes values into a given IStream 
        /// </summary>
        /// <param name="persistStream"></param>
        /// <param name="clearDirty">ingored for compatibility</param>

        public void Save(IStream persistStream, int clearDirty)
        {
            // A null stream writes nothing and raises nothing.
            if (persistStream != null)
            {
                try
                {
                    // The same direct cast as in Load; a non-Stream IStream raises
                    // InvalidCastException, which the catch rethrows.
                    System.IO.Stream workStream = (System.IO.Stream)persistStream;
                    // No binder is needed for writing; the binder matters only when Load reads the
                    // records back.
                    BinaryFormatter binaryFormatter = new BinaryFormatter();


                    // Write all private variables
                    binaryFormatter.Serialize(workStream, this.uniqueName);
                    // Each value is a separate formatter record boxed as its exact type. Load
                    // unboxes with matching casts, so changing a field's type or the order of
                    // these calls makes streams written before the change unreadable.
                    binaryFormatter.Serialize(workStream, this.baseTypeSize);
                    binaryFormatter.Serialize(workStream, this.description);
                    binaryFormatter.Serialize(workStream, this.variableName);
                    // The object here must be serializable; instances built by the argument
                    // constructor hold DsCModeDependentVariableInfo and
                    // DsCVariableValueCalculator, which are among the types Load accepts.
                    binaryFormatter.Serialize(workStream, this.modeDependentVariableInfo);
                    binaryFormatter.Serialize(workStream, this.variableValueCalculator);
                    binaryFormatter.Serialize(workStream, this.samplingPeriod);
                    // An info loaded from the older format has no path and is saved in that format.
                    if (this.variablePath != null)
                    {
                        binaryFormatter.Serialize(workStream, this.variablePath);
                    }
                }
                catch (System.Exception)
                {
                    // The stream holds no whole record, which the caller has to know.
                    throw;
                }
            }
        }

        /// <summary>
        /// Lets Load create no types but those that Save writes; any other type in the stream
        /// stops the load.
        /// </summary>
        private sealed class PersistedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Every type the formatter meets while reading, including types of fields inside the
            /// two DsC objects, has to appear in this list.
            /// </summary>
            private static readonly Type[] persistedTypes = { typeof(string), typeof(byte), typeof(double),
                typeof(DsCModeDependentVariableInfo), typeof(DsCVariableValueCalculator) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matches on the full type name only and ignores the assembly name, so each
                // allowed name resolves to the type loaded in this process.
                Type type = persistedTypes.FirstOrDefault(persistedType => persistedType.FullName == typeName);
                if (type == null)
                {
                    // The exception stops the formatter, and Load's catch then returns with the
                    // fields read so far already set.
                    throw new SerializationException("Type not allowed in a saved variable info: " + typeName);
                }
                return type;
            }
        }

        #endregion
    }


    /// <summary>
    /// Return a list of IVaVariableInfo Items
    /// </summary>

    [Serializable]
    public class DsCVariableInfos : IVaVariableInfos, IEnumerable
    {
        /// <summary>
        /// Keeps insertion order; indexes used by Item, Remove and FindByName are positions in this
        /// list.
        /// </summary>
        private IList<IVaVariableInfo> variableInfos;
        #region constructor

        public DsCVariableInfos()
        {
            this.variableInfos = new List<IVaVariableInfo>();
        }
        #endregion

        #region methods

        /// <summary>
        /// No check for null or duplicates; with duplicate names, FindByName returns the earlier
        /// index.
        /// </summary>
        public void Add(IVaVariableInfo variableInfo)
        {
            this.variableInfos.Add(variableInfo);
        }

        public int Count
        {
            get
            {
                return this.variableInfos.Count;
            }

        }


        /// <summary>
        /// Linear scan comparing VariableName, not UniqueName, by ordinal string equality. It
        /// returns the first matching index or -1, and a null entry in the list raises
        /// NullReferenceException when reached.
        /// </summary>
        public int FindByName(string name)
        {
            for (int index = 0; index < this.variableInfos.Count; index++)
            {
                if (this.variableInfos[index].VariableName == name)
                {
                    return index;
                }
            }
            return -1;
        }



        /// <summary>
        /// Iterates the list lazily; adding or removing items while an enumeration is running makes
        /// the list's enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (IVaVariableInfo variableInfo in this.variableInfos)
            {
                yield return variableInfo;
            }
        }

        public IVaVariableInfo Item(int index)
        {
            // Only the upper bound is checked. With 3 items, Item(3) returns null, but Item(-1)
            // reaches the list and raises ArgumentOutOfRangeException.
            return this.variableInfos.Count > index ? this.variableInfos[index] : null;
        }

        public void Remove(int index)
        {
            // An index at or past Count is ignored and a negative index raises
            // ArgumentOutOfRangeException. After a removal, later items move down by one, so
            // indexes obtained earlier from FindByName can point elsewhere.
            if (this.variableInfos.Count > index)
                this.variableInfos.RemoveAt(index);
        }
        #endregion
    }



    #endregion

    #endregion

    #region Variable_Value

    public class DsCVariableValue : IVaVariableValue, IVaVariableValueEvents, IVaVariableUndoValue
    {
        /// <summary>
        /// Null until CurrentValue is set to a value store object.
        /// </summary>
        private torneTec.ValueStoreKernelLib3.ValueStoreClass valueStore;

        public DsCVariableValue()
        {
            this.valueStore = null;
        }

        #region Properties

        public object CurrentValue
        {
            get
            {
                return this.valueStore;
            }
            set
            {
                // The "as" cast turns any other object, such as a boxed double, into null, so the
                // getter then returns null instead of the value that was assigned.
                this.valueStore = value as torneTec.ValueStoreKernelLib3.ValueStoreClass;
            }
        }

        public object DelayedValue
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public object RefPageValue
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public object WorkPageValue
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public bool Enabled
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public object Value
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        #endregion
    }

    #endregion

    #region Variable Value Calculator

    /// <summary>
    /// Serializable so that Save can write it into the stream; it has no fields, so its record
    /// carries only the type.
    /// </summary>
    [Serializable]
    public class DsCVariableValueCalculator : IVaVariableValueCalculator
    {
        public DsCVariableValueCalculator()
        {
        }

        #region IVaVariableValueCalculator members


        public void CheckLimits(int lElems, ref double pbArray, out int plFlag)
        {
            throw new System.NotImplementedException();
        }

        public void ConvertedToSource(int lNumberOfValues, ref double pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public void ConvertedToSourceSingle(ref double pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public IntPtr ConvertedToSourceVerbal(int lNumberOfValues, ref string pbstrIn)
        {
            throw new System.NotImplementedException();
        }

        public double ConvertedToSourceVerbalSingle(string bstrIn)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Together with IsSourceConvPossible this reports that neither conversion direction is
        /// offered, which matches the info's conversion type of no conversion.
        /// </summary>
        public bool IsConvSourcePossible()
        {
            return false;
        }

        public bool IsSourceConvPossible()
        {
            return false;
        }

        public void LimitTo(int lElems, ref double pbArray, int lFlag)
        {
            throw new System.NotImplementedException();
        }

        public void SourceToConverted(int lNumberOfValues, ref double pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public void SourceToConvertedSingle(ref double pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public IntPtr SourceToConvertedVerbal(int lNumberOfValues, ref double pdblIn)
        {
            throw new System.NotImplementedException();
        }

        public string SourceToConvertedVerbalSingle(double dblIn)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region IVaVariableValueCalculator2 Members

        public void CheckLimits(int lElems, double[] pbArray, out int plFlag)
        {
            throw new System.NotImplementedException();
        }

        public void ConvertedToSource(int lNumberOfValues, double[] pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public double[] ConvertedToSourceVerbal(int lNumberOfValues, string[] pbstrIn)
        {
            throw new System.NotImplementedException();
        }

        public void LimitTo(int lElems, double[] pbArray, int lFlag)
        {
            throw new System.NotImplementedException();
        }

        public void SourceToConverted(int lNumberOfValues, double[] pdblVal)
        {
            throw new System.NotImplementedException();
        }

        public string[] SourceToConvertedVerbal(int lNumberOfValues, double[] pdblIn)
        {
            throw new System.NotImplementedException();
        }

        public void SourceToConvertedVariant(int numberOfValues, object[] values)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }

    #endregion
}
