// Stand-in for the host program: a signal of one of its measurements.
namespace torneTec.ModelDesk.Host
{
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using System;

    /// <summary>
    /// Holds the description of one signal.
    /// </summary>
    public class Signal : ISignal
    {
        public Guid MeasurementID { get; set; }

        public string FullPath { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public string Description { get; set; }

        public byte BaseTypeSize { get; set; }

        public double SamplingPeriod { get; set; }

        public int InitialArrayPosition { get; set; }

        public bool ContainsRecordedData { get; set; }
    }
}
