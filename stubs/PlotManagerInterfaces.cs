// Stand-in for the host program's plot manager interfaces: the measurements and signals that
// the host hands to DSVarAccess.
namespace torneTec.ModelDesk.PlotManagerInterfaces
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ValueStoreKernelLib3;
    using System;

    public enum MeasurementType
    {
        MeasurementTypeOnline,
        MeasurementTypeMDFFile
    }

    public enum SignalType
    {
        NoSignal
    }

    public delegate void NotifySignalChangedHandler(IMeasurement sender, ISignal signal);

    public delegate void DsCVariableAccessEventHandler();

    /// <summary>
    /// A signal of a measurement.
    /// </summary>
    public interface ISignal
    {
        Guid MeasurementID { get; }

        string FullPath { get; }

        string Name { get; }

        string Unit { get; }

        string Description { get; }

        byte BaseTypeSize { get; }

        double SamplingPeriod { get; }

        int InitialArrayPosition { get; }

        bool ContainsRecordedData { get; }
    }

    /// <summary>
    /// An online or recorded measurement with its signals.
    /// </summary>
    public interface IMeasurement
    {
        string Name { get; }

        string NameWithInstanceNumber { get; }

        string BaseTracePath { get; }

        MeasurementType MeasurementType { get; }

        ISignal FindSignal(string signalPath, SignalType signalType);

        ValueStoreClass GetValueStore(ISignal signal);

        void AddMeasurementSignal(ISignal signal);
    }

    /// <summary>
    /// Manages the measurements and the value stores of their signals.
    /// </summary>
    public interface IMeasurementManager
    {
        event DsCVariableAccessEventHandler OnValueChanged;

        event DsCVariableAccessEventHandler OnDataTransmissionCompleted;

        event NotifySignalChangedHandler OnSignalRemoved;

        IMeasurement GetMeasurementByID(Guid measurementID);

        ISignal GetSignal(IVaVariableInfo variableInfo);

        IVaVariableInfo RepairVariableInfo(IVaVariableInfo variableInfo);

        string CreateVariableName(string measurementName, string signalPath);

        void OnValueChange();

        void OnDataTransmissonComplete();
    }
}
