// Stand-in for the host program: its measurement manager, which holds the measurements and
// tells the plots of new values.
namespace torneTec.ModelDesk.Host
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds the measurements and raises the measurement events.
    /// </summary>
    public class MeasurementManager : IMeasurementManager
    {
        private List<Measurement> measurements = new List<Measurement>();

        public event DsCVariableAccessEventHandler OnValueChanged;

        public event DsCVariableAccessEventHandler OnDataTransmissionCompleted;

        public event NotifySignalChangedHandler OnSignalRemoved;

        public void AddMeasurement(Measurement measurement)
        {
            this.measurements.Add(measurement);
        }

        /// <summary>
        /// Takes the signal out of the measurement and tells the subscribers.
        /// </summary>
        public void RemoveSignal(Measurement measurement, ISignal signal)
        {
            measurement.RemoveSignal(signal);
            if (this.OnSignalRemoved != null)
            {
                this.OnSignalRemoved(measurement, signal);
            }
        }

        public IMeasurement GetMeasurementByID(Guid measurementID)
        {
            return this.measurements.FirstOrDefault(measurement => measurement.ID == measurementID);
        }

        /// <summary>
        /// Finds, in any measurement, the signal whose full path is the unique name of the variable.
        /// </summary>
        public ISignal GetSignal(IVaVariableInfo variableInfo)
        {
            return this.measurements.Select(measurement => measurement.FindSignal(variableInfo.UniqueName, SignalType.NoSignal))
                .FirstOrDefault(signal => signal != null);
        }

        public IVaVariableInfo RepairVariableInfo(IVaVariableInfo variableInfo)
        {
            return variableInfo;
        }

        /// <summary>
        /// Gives the measurement name and the last part of the signal path, joined by '/'.
        /// </summary>
        public string CreateVariableName(string measurementName, string signalPath)
        {
            return measurementName + "/" + signalPath.Split('/').Last();
        }

        public void OnValueChange()
        {
            if (this.OnValueChanged != null)
            {
                this.OnValueChanged();
            }
        }

        public void OnDataTransmissonComplete()
        {
            if (this.OnDataTransmissionCompleted != null)
            {
                this.OnDataTransmissionCompleted();
            }
        }
    }
}
