// The manager is one instance per process: its tests run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.ModelDesk.PlotManager.DSVarAccess.Tests
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.Host;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using System.IO;

    /// <summary>
    /// Joins the stubs' host to the manager as the example does. Each test gives its own plant
    /// name, so the accessors that the one manager instance caches do not cross tests.
    /// </summary>
    internal class Host
    {
        public readonly DsCVariableAccessManager Manager = DsCVariableAccessManager.Instance;
        public readonly MeasurementManager MeasurementManager = new MeasurementManager();
        public readonly StringWriter Log = new StringWriter();
        public readonly Measurement Online;
        public readonly Signal Speed;
        public readonly Signal Torque;
        public readonly Signal RecordedSpeed;

        public Host(string plant)
        {
            this.Online = new Measurement("Online", 1, plant, MeasurementType.MeasurementTypeOnline);
            this.Speed = this.Online.AddSignal(new Signal { FullPath = plant + ".Vehicle.Speed", Name = "Speed", Unit = "km/h",
                Description = "Vehicle speed", BaseTypeSize = 8, SamplingPeriod = 0.01 },
                new double[] { 0, 10, 20 }, new double[] { 0, 0.01, 0.02 });
            this.Torque = this.Online.AddSignal(new Signal { FullPath = plant + ".Engine.Torque", Name = "Torque", Unit = "Nm" },
                new double[] { 100 }, new double[] { 0 });
            Measurement recording = new Measurement("Run", 2, plant + ".mf4", MeasurementType.MeasurementTypeMDFFile);
            this.RecordedSpeed = recording.AddSignal(new Signal { FullPath = plant + ".mf4/Run (2)/Speed", Name = "Speed",
                BaseTypeSize = 8, ContainsRecordedData = true }, new double[] { 5, 15, 25 }, new double[] { 0, 1, 2 });
            this.MeasurementManager.AddMeasurement(this.Online);
            this.MeasurementManager.AddMeasurement(recording);
            this.Manager.SetMeasurementManager(this.MeasurementManager);
            this.Manager.SetMessageWrapper(new MessageWrapper(this.Log));
        }

        /// <summary>
        /// Opens the signal for plotting, as a plot does.
        /// </summary>
        public IVaVariableAccessor Open(ISignal signal)
        {
            return this.Open(this.Manager.GetVariableInfo(signal));
        }

        public IVaVariableAccessor Open(IVaVariableInfo variableInfo)
        {
            return this.Manager.GetVariableAccessor(variableInfo, VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING);
        }
    }
}
