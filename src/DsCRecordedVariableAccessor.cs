namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using torneTec.ValueStoreKernelLib3;
    using System;

    /// <summary>
    /// Recorded-data accessor. Only the x-axis offset does real work; the other recorded-data
    /// members either throw NotImplementedException or do nothing.
    /// </summary>
    public class DsCRecordedVariableAccessor : DsCVariableAccessor, IVaRecordedVariableAccessor, IVaRequestValue
    {
        /// <summary>
        /// Current x-axis offset.
        /// </summary>
        private double axisXOffset;

        public DsCRecordedVariableAccessor(
            DsCVariableInfo variableInfo, IMeasurementManager measurementManager)
            : base(variableInfo, measurementManager)
        {
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.SwitchFile.
        /// </summary>
        /// <param name="newFileName"></param>
        public void SwitchFile(string newFileName)
        {
            throw new System.NotImplementedException();
        }

        #region IVaRecordedVariableAccessor implementation

        /// <summary>
        /// See IVaRecordedVariableAccessor.XAxisOffset.
        /// </summary>
        public double XAxisOffset
        {
            get
            {
                return this.axisXOffset;
            }
            // The offset is absolute, so only the difference from the current offset is applied to
            // the stored time axis. Example: going from 2.0 to 5.0 shifts every timestamp by +3.0,
            // and going back to 2.0 shifts by -3.0. Setting the same value again shifts nothing
            // and raises no notification.
            set
            {
                if (value != this.axisXOffset)
                {
                    // The shift is applied before the field is updated because the difference is
                    // computed from the old offset.
                    this.ShiftValueStoreValues(value - this.axisXOffset);
                    // Plot clients are notified only when a measurement manager exists; without
                    // one the data still moves, but no change is reported.
                    if (this.MeasurementManager != null)
                    {
                        this.MeasurementManager.OnValueChange();
                        this.MeasurementManager.OnDataTransmissonComplete();
                    }
                }
                // This assignment also runs when the value did not change, which has no effect in
                // that case.
                this.axisXOffset = value;
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.SupportsSectionLoading.
        /// </summary>
        public bool SupportsSectionLoading
        {
            get
            {
                // Section loading is reported as unsupported, so callers should not use the
                // section request methods, which throw.
                return false;
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.NumberOfSamples.
        /// </summary>
        public ulong NumberOfSamples
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.MinimumTimestamp.
        /// </summary>
        public double MinimumTimestamp
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.MaximumTimestamp.
        /// </summary>
        public double MaximumTimestamp
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.SamplingPeriod.
        /// </summary>
        public double SamplingPeriod
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestSynchronously.
        /// </summary>
        public object RequestSynchronously()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.Request.
        /// </summary>
        public void Request()
        {
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestTimeSection.
        /// </summary>
        public void RequestTimeSection(double startTime, double stopTime, bool includeSurroundingSamples)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestIndexSection.
        /// </summary>
        public void RequestIndexSection(ulong startIndex, ulong stopIndex)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestDownsampledTimeSection.
        /// </summary>
        public void RequestDownsampledTimeSection(double startTime, double stopTime, double intervalLength, double tolerance, bool includeSurroundingIntervals, VaRequestDownsamplingMode downsamplingMode)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestDownsampledIndexSection.
        /// </summary>
        public void RequestDownsampledIndexSection(ulong startIndex, ulong stopIndex, ulong intervalLength, VaRequestDownsamplingMode downsamplingMode)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestOriginalTimestamp.
        /// </summary>
        public void RequestOriginalTimestamp(int index, int taskId)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// See IVaRecordedVariableAccessor.RequestValueForTimestamp.
        /// </summary>
        public void RequestValueForTimestamp(double timestamp, int taskId)
        {
            throw new System.NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Shifts the x-axis values of all ValueStore instances encapsulated by this
        /// DsCRecordedVariableAccessor instance.
        /// </summary>
        /// <param name="shiftValue"></param>
        private void ShiftValueStoreValues(double shiftValue)
        {
            if (this.VariableSourceValue != null)
            {
                ValueStoreClass valueStore = this.VariableSourceValue.CurrentValue as ValueStoreClass;
                if ((valueStore != null) && (valueStore.TimeAxis != null))
                {
                    ValueStoreClass timeAxis = valueStore.TimeAxis as ValueStoreClass;
                    if (timeAxis != null)
                    {
                        // This cast throws InvalidCastException if the time axis value is not an
                        // object array.
                        object[] objectArray = (object[])timeAxis.Value;
                        // The helper gives null for a null source or an element that does not
                        // convert to a double; the time axis is then left as it is.
                        double[] doubleArray = this.CopyObjectArrayToDoubleArray(objectArray);
                        if (doubleArray != null)
                        {
                            for (int i = 0; i < doubleArray.Length; i++)
                            {
                                doubleArray[i] += shiftValue;
                            }

                            timeAxis.Value = this.CopyDoubleArrayToObjectArray(doubleArray);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the content of an object array to a double array
        /// (object[] -> double[]).
        /// </summary>
        /// <param name="objectArray">Source object array.</param>
        /// <returns>Destination double array.</returns>
        private double[] CopyObjectArrayToDoubleArray(object[] objectArray)
        {
            double[] doubleArray = null;
            try
            {
                if (objectArray != null)
                {
                    doubleArray = new double[objectArray.Length];
                    for (int i = 0; i < objectArray.Length; i++)
                    {
                        doubleArray[i] = Convert.ToDouble(objectArray[i]);
                    }
                }
            }
            catch (Exception)
            {
                doubleArray = null;
            }
            return doubleArray;
        }

        /// <summary>
        /// Copies the content of a double array to an object array
        /// (double[] -> object[]).
        /// </summary>
        /// <param name="doubleArray">Source double array.</param>
        /// <returns>Destination object array.</returns>
        private object[] CopyDoubleArrayToObjectArray(double[] doubleArray)
        {
            object[] objectArray = null;
            try
            {
                if (doubleArray != null)
                {
                    objectArray = new object[doubleArray.Length];
                    for (int i = 0; i < doubleArray.Length; i++)
                    {
                        objectArray[i] = doubleArray[i];
                    }
                }
            }
            catch (Exception)
            {
            }
            return objectArray;
        }
    }
}
