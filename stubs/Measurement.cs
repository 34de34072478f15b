// Stand-in for the host program: one online or recorded measurement with its signals.
namespace torneTec.ModelDesk.Host
{
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using torneTec.ValueStoreKernelLib3;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds the signals of a measurement, each with the value store of its samples.
    /// </summary>
    public class Measurement : IMeasurement
    {
        /// <summary>
        /// The signals of the measurement, with their value stores.
        /// </summary>
        private Dictionary<ISignal, ValueStoreClass> valueStores = new Dictionary<ISignal, ValueStoreClass>();

        /// <summary>
        /// The signals that are measured.
        /// </summary>
        private List<ISignal> measuredSignals = new List<ISignal>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the measurement.</param>
        /// <param name="instanceNumber">Number of this instance of the measurement.</param>
        /// <param name="baseTracePath">Path that the signal paths start with.</param>
        /// <param name="measurementType">Online or recorded.</param>
        public Measurement(string name, int instanceNumber, string baseTracePath, MeasurementType measurementType)
        {
            this.ID = Guid.NewGuid();
            this.Name = name;
            this.NameWithInstanceNumber = name + " (" + instanceNumber + ")";
            this.BaseTracePath = baseTracePath;
            this.MeasurementType = measurementType;
        }

        public Guid ID { get; private set; }

        public string Name { get; private set; }

        public string NameWithInstanceNumber { get; private set; }

        public string BaseTracePath { get; private set; }

        public MeasurementType MeasurementType { get; private set; }

        /// <summary>
        /// The signals added with AddMeasurementSignal.
        /// </summary>
        public IList<ISignal> MeasuredSignals
        {
            get
            {
                return this.measuredSignals;
            }
        }

        /// <summary>
        /// Adds a signal with its samples and their timestamps.
        /// </summary>
        /// <returns>The signal, now belonging to this measurement.</returns>
        public Signal AddSignal(Signal signal, double[] samples, double[] timestamps)
        {
            signal.MeasurementID = this.ID;
            ValueStoreClass timeAxis = new ValueStoreClass();
            timeAxis.Value = timestamps.Cast<object>().ToArray();
            ValueStoreClass valueStore = new ValueStoreClass();
            valueStore.Value = samples.Cast<object>().ToArray();
            valueStore.TimeAxis = timeAxis;
            this.valueStores.Add(signal, valueStore);
            return signal;
        }

        /// <summary>
        /// Takes a signal out of the measurement.
        /// </summary>
        public void RemoveSignal(ISignal signal)
        {
            this.valueStores.Remove(signal);
            this.measuredSignals.Remove(signal);
        }

        public ISignal FindSignal(string signalPath, SignalType signalType)
        {
            return this.valueStores.Keys.FirstOrDefault(signal => signal.FullPath == signalPath);
        }

        public ValueStoreClass GetValueStore(ISignal signal)
        {
            ValueStoreClass valueStore;
            this.valueStores.TryGetValue(signal, out valueStore);
            return valueStore;
        }

        public void AddMeasurementSignal(ISignal signal)
        {
            if (!this.measuredSignals.Contains(signal))
            {
                this.measuredSignals.Add(signal);
            }
        }
    }
}
