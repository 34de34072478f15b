namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using System;

    /// <summary>
    /// Replaces the DSCVariableAccessor from the DSVariableAccess component of DSP.
    /// It defines all public methods and properties that are necessary for PlotManager.
    /// </summary>
    public class DsCVariableAccessor : IVaVariableAccessorEvents, IVaVariableAccessor
    {
        /// <summary>
        /// Caches value of the VariableInfo property.
        /// </summary>
        private DsCVariableInfo variableInfo;

        /// <summary>
        /// Caches the value of the VariableSourceValue and VariableConvertedValue properties.
        /// </summary>
        private IVaVariableValue variableValue;

        /// <summary>
        /// Caches value of MeasurementManager property.
        /// </summary>
        private IMeasurementManager measurementManager;

        /// <summary>
        /// Constructor of class that requires variable information.
        /// </summary>
        /// <param name="variableInfo">
        /// general information about measurement value.
        /// </param>
        public DsCVariableAccessor(DsCVariableInfo variableInfo, IMeasurementManager measurementManager)
        {
            this.variableInfo = variableInfo;
            // One value object backs both the source and the converted value, so assigning
            // CurrentValue through either one changes both.
            this.variableValue = new DsCVariableValue();
            this.measurementManager = measurementManager;
            // Accessors start enabled; the manager disables them only when the signal cannot be
            // found.
            this.Enabled = true;
        }

        /// <summary>
        /// Gets measurement manager, which manages measurement data and performs synchronization
        /// between measurement data, control commands and updating measurement data when
        /// entering new values.
        /// </summary>
        protected IMeasurementManager MeasurementManager
        {
            get
            {
                return this.measurementManager;
            }
        }

        /// <summary>
        /// Eventsink for OnValueChanged.
        /// </summary>
        public void OnValueChangeCall()
        {
            // Always reports the recording page, whichever page the caller means.
            if (this.OnValueChanged != null)
            {
                this.OnValueChanged(VaPageIDConstants.VaPageID_Recording);
            }
        }

        #region IVaVariableAccessor implementation

        /// <summary>
        /// Indicates whether the variable access function is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets the reference page status.
        /// </summary>
        /// <returns></returns>
        public VaRefPageStatusConstants GetRefPageStatus()
        {
            return VaRefPageStatusConstants.VA_AVAILABLE;
        }

        /// <summary>
        /// See IVaVariableAccessor.VariableConvertedValue.
        /// </summary>
        public IVaVariableValue VariableConvertedValue
        {
            get
            {
                return this.variableValue;
            }
        }

        /// <summary>
        /// See IVaVariableAccessor.VariableInfo.
        /// </summary>
        public IVaVariableInfo VariableInfo
        {
            get
            {
                return this.variableInfo;
            }
        }

        /// <summary>
        /// See IVaVariableAccessor.VariableSourceValue
        /// </summary>
        public IVaVariableValue VariableSourceValue
        {
            get
            {
                return this.variableValue;
            }
        }

        /// <summary>
        /// See IVaVariableAccessor.AccessType.
        /// </summary>
        public VaVariableAccessType AccessType
        {
            get 
            {
                return VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING;
            }
        }

        #endregion

        /// <summary>
        /// Event will be raised when value may have been changed.
        /// </summary>
        public event IVaVariableAccessorEvents_OnValueChanged_EventHandler OnValueChanged;

        #region IVaVariableAccessor Members

        void IVaVariableAccessor.Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IVaRecentVariableValues IVaVariableAccessor.RecentValues
        {
            // Returning null is required by the reason given below. The console line runs on every
            // read.
            get {
                // PlotManager accesses this property in the TimelinePage itself and therefore has to
                // return null, because otherwise the recording data of the plot client would be overwritten
                // (the TimelinePage shows the same data, because it is always the same DLL (DsCVariableAccessManager
                // instance)).
                Console.WriteLine("#### DsCVariableAccessor.cs: RecentValues");
                return null;
            }
        }

        /// <summary>
        /// These events keep no subscribers, so handlers attached to them are never called.
        /// </summary>
        public event IVaVariableAccessorEvents_OnDelete_EventHandler OnDelete
        {
            add { }
            remove { }
        }

        public event IVaVariableAccessorEvents_OnPageChanged_EventHandler OnPageChanged
        {
            add { }
            remove { }
        }

        public event IVaVariableAccessorEvents_OnStateChanged_EventHandler OnStateChanged
        {
            add { }
            remove { }
        }

        public event IVaVariableAccessorEvents_OnToggleDelayedAdjustment_EventHandler OnToggleDelayedAdjustment
        {
            add { }
            remove { }
        }

        public event IVaVariableAccessorEvents_OnValueChange_EventHandler OnValueChange
        {
            add { }
            remove { }
        }

        public event IVaVariableAccessorEvents_OnVariableDescriptionChanged_EventHandler OnVariableDescriptionChanged
        {
            add { }
            remove { }
        }

        #endregion
    }
}
