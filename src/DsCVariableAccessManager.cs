namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.DataTypes;
    using torneTec.Common.MessageHandler;
    using torneTec.Common.VariableAccessLib;
    using torneTec.Common.VariableAccessLib.COMEvents;
    using torneTec.Common.ComBase;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using torneTec.Visualization.Layouter;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Replaces the torneTec.DSCVariableAccessManager class. It encapsulated all variable
    /// accessor management methods and properties.
    /// </summary>
    [ComVisible(true)]
    [Guid("455EC967-6062-4E18-941D-5F66B127A01A")]
    [ComSourceInterfaces(typeof(IVaVariableAccessManagerEvents))]
    public class DsCVariableAccessManager : IVaVariableAccessManager,
        IClientComponent
    {
        #region Singleton

        /// <summary>
        /// This class is designed as Observer, so we need a list that can hold elements of accessor type
        /// </summary>
        private DsCVariableAccessors variableAccessors = new DsCVariableAccessors();

        /// <summary>
        /// This instance is necessary for the Component Manager
        /// </summary>
        private static DsCVariableAccessManager instance;

        /// <summary>
        /// Local variable for variable access options.
        /// </summary>
        private DsCVariableAccessOptions variableAccessOptions;

        /// <summary>
        /// Local instance of the measurement manager interface.
        /// </summary>
        private IMeasurementManager measurementManager;

        /// <summary>
        /// Local instance of the message wrapper for determine the right logfile.
        /// </summary>
        private IMessageWrapperExt messageWrapper;

        /// <summary>
        /// Guards lookup, add and iteration of the accessor list.
        /// </summary>
        private object variableAccessorsLock = new object();

        /// <summary>
        /// Private constructor.
        /// </summary>
        private DsCVariableAccessManager()
        {
            this.variableAccessOptions = new DsCVariableAccessOptions();
        }

        /// <summary>
        /// Get the singleton instance of the DSVariableAccessManager
        /// </summary>
        public static DsCVariableAccessManager Instance
        {
            // Lazy creation without locking; two threads calling this at the same time for the
            // first time could each create an instance.
            get
            {
                if (instance == null)
                {
                    instance = new DsCVariableAccessManager();
                }
                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Assigns the value store of the signal to the variable accessor and enables it.
        /// </summary>
        /// <param name="variableAccessor">The variable accessor to initialize.</param>
        /// <param name="signal">The signal that provides the value store.</param>
        private void InitializeVariableAccessor(DsCVariableAccessor variableAccessor, ISignal signal)
        {
            ValueStoreKernelLib3.ValueStoreClass valueStore = null;

            if (this.measurementManager != null)
            {
                valueStore = this.measurementManager.GetMeasurementByID(signal.MeasurementID).GetValueStore(signal);
                variableAccessor.VariableSourceValue.CurrentValue = valueStore;

                this.messageWrapper.LogfileWriteLine("|- DsCVariableAccessManager:InitializeVariableAccessor");
                this.messageWrapper.LogfileWriteLine("    |- Signal full path: " + signal.FullPath);
                this.messageWrapper.LogfileWriteLine("    |- Signal index: " + signal.InitialArrayPosition.ToString());
                this.messageWrapper.LogfileWriteLine("    |- ValueStore hash code: " + valueStore.GetHashCode().ToString());

            }

            variableAccessor.Enabled = true;
        }

        /// <summary>
        /// Event handler for variable accessor
        /// </summary>
        public delegate void MyVariableAccessManagerEventHandler();

        /// <summary>
        /// Custom event for variable accessor
        /// </summary>
        public event MyVariableAccessManagerEventHandler OnDataTransmissionComplete;

        /// <summary>
        /// Raises the value changed event of all variable accessors.
        /// </summary>
        public void OnValueChangedForAllVariableAccessors()
        {
            lock (this.variableAccessorsLock)
            {
                foreach (DsCVariableAccessor accessor in this.variableAccessors)
                {
                    accessor.OnValueChangeCall();
                }
            }
        }

        /// <summary>
        /// Calls function OnDataTransmissionComplete to inform plot client that the receiving of
        /// measurement data has ended.
        /// </summary>
        public void OnDataTransmissionCompleted()
        {
            // Copy-free null check; if the last handler unsubscribes between the check and the
            // call, the call throws.
            if (OnDataTransmissionComplete != null)
            {
                OnDataTransmissionComplete();
            }
        }

        /// <summary>
        /// Sets the instance of the IMeasurementManager (implemented in ModelDesk) which is
        /// mainly to manage the ValueStore objects for PlotManager.
        /// </summary>
        /// <param name="measurementManager">instance of the measurement manager (ModelDesk).</param>
        public void SetMeasurementManager(IMeasurementManager measurementManager)
        {
            if (measurementManager != null)
            {
                this.measurementManager = measurementManager;
                this.measurementManager.OnDataTransmissionCompleted += new DsCVariableAccessEventHandler(this.OnDataTransmissionCompleted);
                this.measurementManager.OnValueChanged += new DsCVariableAccessEventHandler(this.OnValueChangedForAllVariableAccessors);
            }
        }

        /// <summary>
        /// Sets the instance of the IMessageWrapperExt (implemented in ModelDesk) which has the
        /// functionality to set logfile names.
        /// </summary>
        /// <param name="messageWrapper">instance of the IMessageWrapperExt (ModelDesk).</param>
        public void SetMessageWrapper(IMessageWrapperExt messageWrapper)
        {
            if (messageWrapper != null)
            {
                this.messageWrapper = messageWrapper;
            }
        }

        /// <summary>
        /// This is the Factory Method for accessor creation.
        /// </summary>
        /// <param name="signal">The signal of the variable.</param>
        /// <param name="variableInfo">The variable information.</param>
        /// <returns>The existing or newly created variable accessor.</returns>
        private DsCVariableAccessor GetVariableAccessor(ISignal signal, IVaVariableInfo variableInfo)
        {
            DsCVariableAccessor dsVariableAccessor = null;

            lock (this.variableAccessorsLock)
            {
                if (!this.variableAccessors.Contains(variableInfo, out dsVariableAccessor))
                {
                    if (signal != null && signal.ContainsRecordedData)
                    {
                        dsVariableAccessor = new DsCRecordedVariableAccessor(new DsCRecordedVariableInfo(variableInfo), this.measurementManager);
                    }
                    else
                    {
                        // If variableInfo is not a DsCVariableInfo, the "as" cast gives null and the
                        // accessor is created without variable info.
                        dsVariableAccessor = new DsCVariableAccessor(variableInfo as DsCVariableInfo, this.measurementManager);
                    }

                    this.variableAccessors.Add(dsVariableAccessor);
                }
            }

            return dsVariableAccessor;
        }

        /// <summary>
        /// Register measurement manager event handler for removed signals.
        /// </summary>
        public void Advise()
        {
            if (this.measurementManager != null)
            {
                this.measurementManager.OnSignalRemoved += new NotifySignalChangedHandler(OnSignalRemovedEventSink);
            }
        }

        /// <summary>
        /// Unregister measurement manager event handler for removed signals.
        /// </summary>
        public void Unadvise()
        {
            // Removing works with a new delegate because delegate equality compares target and
            // method.
            if (this.measurementManager != null)
            {
                this.measurementManager.OnSignalRemoved -= new NotifySignalChangedHandler(OnSignalRemovedEventSink);
            }
        }

        #region On event local methods

        /// <summary>
        /// Eventsink for signal removed. Looks up the variable accessor of the affected signal.
        /// </summary>
        /// <param name="sender">IMeasurement used like SMeasurementType.</param>
        /// <param name="signal">ISignal used like SSignal.</param>
        private void OnSignalRemovedEventSink(IMeasurement sender, ISignal signal)
        {
            if (this.variableAccessors != null)
            {
                DsCVariableAccessor accessor = null;
                IVaVariableInfo variableInfo = this.GetVariableInfo(signal);
                this.variableAccessors.Contains(variableInfo, out accessor);
            }
        }

        #endregion

        #region IVaVariableAccessManager implementation

        /// <summary>
        /// Deletes all variable accessor.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="interfaceIID">interface translation identifier (IID).</param>
        /// <returns></returns>
        public object CreateInstance(Guid interfaceIID)
        {
            if (typeof(IVaVariableInfo).GUID == interfaceIID)
            {
                return new DsCVariableInfo();
            }
            if (typeof(IVaVariableInfos).GUID == interfaceIID)
            {
                return new DsCVariableInfos();
            }
            return null;
        }

        /// <summary>
        /// Deletes all accessors and cleans up.
        /// </summary>
        public void Destroy()
        {
            foreach (IVaVariableAccessor variableAccessor in this.variableAccessors)
            {
            }
        }

        /// <summary>
        /// Fills data object in read-only mode with all selected variables, that is it appends all variables
        /// which are selected. This is method may happen when the copy command is activated.
        /// </summary>
        /// <param name="variableInfos">Variables, which should be filled into clipboard data.</param>
        /// <param name="dataObject">The data object to be filled.</param>
        public void FillDataObject(IVaVariableInfos variableInfos, object dataObject)
        {
        }

        /// <summary>
        /// Gets variable info for variables of recorded signals.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="oldVariableInfo">Old variable info inculding display identifier.</param>
        /// <returns>Variable Info for recorded signals.</returns>
        public IVaVariableInfo GetRecordedVariableInfo(string fileName, IVaVariableInfo oldVariableInfo)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Get the corresponding raw signal for the incoming IVaVariableInfo instance.
        /// </summary>
        /// <param name="variableInfo">variable information object.</param>
        /// <returns>signal instance IMeasurement interface.</returns>
        public ISignal GetSignal(IVaVariableInfo variableInfo)
        {
            return this.measurementManager.GetSignal(variableInfo);
        }

        /// <summary>
        /// Gets a variable accessor for the variable otherwise creates a new variable accessor for
        /// it - Factory Method Design Pattern.
        /// </summary>
        /// <param name="variableInfo">Variable information.</param>
        /// <param name="accessType">Access type.</param>
        /// <returns>the variable accessor.</returns>
        public IVaVariableAccessor GetVariableAccessor(IVaVariableInfo variableInfo,
                    VaVariableAccessType accessType)
        {
            DsCVariableAccessor variableAccessor = null;

            this.messageWrapper.LogfileWriteLine("DsCVariableAccessManager:GetVariableAccessor");

            if (this.measurementManager != null)
            {
                IVaVariableInfo repairedVariableInfo = this.measurementManager.RepairVariableInfo(variableInfo);
                ISignal signal = this.GetSignal(repairedVariableInfo);
                if (signal != null)
                {
                    this.messageWrapper.LogfileWriteLine("|- Signal full path: " + signal.FullPath);
                    IMeasurement measurement = this.measurementManager.GetMeasurementByID(signal.MeasurementID);

                    // Recorded file signals get a variable name derived from the measurement
                    // instance name. The info is rebuilt only when that name differs, so the cache
                    // lookup uses the derived name.
                    if (measurement.MeasurementType == torneTec.ModelDesk.PlotManagerInterfaces.MeasurementType.MeasurementTypeMDFFile)
                    {
                        String name = this.measurementManager.CreateVariableName(
                            measurement.NameWithInstanceNumber, repairedVariableInfo.UniqueName);
                        if (repairedVariableInfo.VariableName != name)
                        {
                            repairedVariableInfo = new DsCVariableInfo(repairedVariableInfo, measurement.BaseTracePath,
                                name);
                        }
                    }
                    variableAccessor = this.GetVariableAccessor(signal, repairedVariableInfo);
                    this.InitializeVariableAccessor(variableAccessor, signal);
                    this.messageWrapper.LogfileWriteLine("|- Measurement name: " + measurement.Name);
                    // This runs after initialization, so the accessor already holds the value
                    // store when the signal is added to the measurement.
                    measurement.AddMeasurementSignal(signal);
                }
                else
                {
                    // The original info is used if repair returned null, so the message and the
                    // cache key are not null.
                    if (repairedVariableInfo == null)
                    {
                        repairedVariableInfo = variableInfo;
                    }
                    this.messageWrapper.Submit(new torneTec.ModelDesk.PlotManager.Messages.IDS_SIGNAL_NOT_FOUND(repairedVariableInfo.UniqueName),
                        torneTec.Common.MessageHandler.DialogResultCode.DialogResultCode_None);
                    variableAccessor = this.GetVariableAccessor(signal, repairedVariableInfo);
                    variableAccessor.Enabled = false;
                }
            }
            return variableAccessor;
        }

        /// <summary>
        /// Converts a data object for offline use.
        /// This method may happen when the paste command is activated.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <returns>A variable data object.</returns>
        public IVaVariableDataObject GetVariableDataObject(object dataObject)
        {
            IVaVariableDataObject variableDataObject = null;
            if (dataObject != null)
            {
                DsCVariableInfos dsVariableInfos = new DsCVariableInfos();
                System.Windows.Forms.DataObject dataObjectClipboard = dataObject as System.Windows.Forms.DataObject;
                if (dataObjectClipboard != null)
                {
                    List<KeyValuePair<Guid, string>> variablesMeasurementIDplusSignalPath =
                        dataObjectClipboard.GetData(ClipboardDataFormats.VariableDescription) as List<KeyValuePair<Guid, string>>;
                    if (variablesMeasurementIDplusSignalPath != null)
                    {
                        foreach (KeyValuePair<Guid, string> item in variablesMeasurementIDplusSignalPath)
                        {
                            IVaVariableInfo variableInfo = GetVariableInfo(item);
                            if (variableInfo != null)
                            {
                                dsVariableInfos.Add(variableInfo);
                            }

                        }
                    }
                }
                variableDataObject = new DsCVariableDataObject(dsVariableInfos);
            }
            return variableDataObject;
        }

        /// <summary>
        /// See IVaVariableAccessManager.GetVariableInfo.
        /// </summary>
        /// <param name="signal">The signal which should be used to create a variable info.</param>
        /// <returns>The associated variable info.</returns>
        public IVaVariableInfo GetVariableInfo(ISignal signal)
        {
            IVaVariableInfo variableInfo = null;
            IMeasurement measurement = this.measurementManager.GetMeasurementByID(signal.MeasurementID);
            if (signal.ContainsRecordedData)
            {
                variableInfo = new DsCRecordedVariableInfo(measurement.BaseTracePath,
                    signal.FullPath, signal.Unit, signal.BaseTypeSize, signal.Description, signal.Name, signal.SamplingPeriod);
            }
            else
            {
                variableInfo = new DsCVariableInfo(measurement.BaseTracePath,
                    signal.FullPath, signal.Unit, signal.BaseTypeSize,
                    signal.Description, this.measurementManager.CreateVariableName(measurement.NameWithInstanceNumber, signal.FullPath),
                    signal.SamplingPeriod);
            }
            return variableInfo;
        }

        /// <summary>
        /// Gets the variable information for an identification key.
        /// </summary>
        /// <param name="variableIdentification">Identification key (= Measurement ID + Signal name).</param>
        /// <returns>The variable information.</returns>
        public IVaVariableInfo GetVariableInfo(Object variableIdentification)
        {
            if (variableIdentification is KeyValuePair<Guid, String>)
            {
                KeyValuePair<Guid, String> pair = (KeyValuePair<Guid, String>)variableIdentification;
                if (this.measurementManager != null)
                {
                    IMeasurement measurement = this.measurementManager.GetMeasurementByID(pair.Key);
                    ISignal signal = (measurement != null) ? measurement.FindSignal(pair.Value, SignalType.NoSignal) : null;
                    if (signal != null)
                    {
                        return this.GetVariableInfo(signal);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Initializes, for example, the DSVariableAccess component.
        /// </summary>
        /// <param name="framework">an interface to the framework.</param>
        /// <param name="product">Product identifier.</param>
        /// <param name="locale">local environment.</param>
        public void Initialize(Object framework, String product, String locale)
        {
        }

        /// <summary>
        /// See IVaVariableAccessManager.Options.
        /// </summary>
        public IVaVariableAccessOptions Options
        {
            get
            {
                return this.variableAccessOptions;
            }
        }

        /// <summary>
        /// See IVaVariableAccessManager.RecordedDataItemNames.
        /// </summary>
        public IStrings RecordedDataItemNames
        {
            // A new empty collection is returned on every read.
            get
            {
                return new StringsClass();
            }
        }

        /// <summary>
        /// See IVaVariableAccessManager.SupportsClipFormat.
        /// </summary>
        /// <param name="clipFormat">clip format used by torneTec</param>
        /// <returns></returns>
        public bool SupportsClipFormat(int clipFormat)
        {
            // Every clip format is reported as supported.
            return true;
        }

        /// <summary>
        /// See IVaVariableAccessManager.ShowAddVariableDialog.
        /// </summary>
        /// <param name="displayedVariableTypes">types of these variables to be shown in the user interface.</param>
        /// <param name="validVariableTypes">types of these variables that can be chosen for being further processed.</param>
        /// <param name="singleSelection">indicates whether it is a single or a multiple selection.</param>
        /// <param name="fixedFilter">indicates whether the user may change a filter by himself.</param>
        /// <param name="enableFavoriteList">the indication whether it is allowed to use a Favorites list, i.e. to select variables only from this list.</param>
        /// <param name="favoritesListVisible">the indication whether a Favorites list present in the user interface
        /// under a dedicated tab and visible to the user.</param>
        /// <returns></returns>
        public IVaVariableInfos ShowAddVariableDialog(System.Collections.Generic.List<torneTec.Common.VariableAccessLib.VaVariableCharacteristicsConstants> displayedVariableTypes, System.Collections.Generic.List<torneTec.Common.VariableAccessLib.VaVariableCharacteristicsConstants> validVariableTypes, bool singleSelection, bool fixedFilter, bool enableFavoriteList, bool favoritesListVisible)
        {
            return null;
        }

        /// <summary>
        /// See IVaVariableAccessManager.VariableAccessors.
        /// </summary>
        public IVaVariableAccessors VariableAccessors
        {
            get
            {
                return this.variableAccessors;
            }
        }

        /// <summary>
        /// See IVaVariableAccessManager.VariableSelection.
        /// </summary>
        public IVaVariableSelection VariableSelection
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// See IVaVariableAccessManager.VariableSerializer.
        /// </summary>
        public IVaVariableSerializer VariableSerializer
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
