// Stand-in for the outside variable access type library: only the types and members that
// DSVarAccess and its host call or implement. Written from those callers.
namespace torneTec.Common.VariableAccessLib
{
    using System.Runtime.InteropServices;

    #region Enumerations

    /// <summary>
    /// Name formats of IVaVariableInfo.GetVariableName.
    /// </summary>
    public enum VaVariableNameConstants
    {
        vaBase = 0x01,
        vaRelative = 0x02,
        vaParent = 0x04,
        vaFullInternalName = 0x08,
        vaFullName = 0x10
    }

    public enum VaVariableCharacteristicsConstants
    {
        vaMeasuredVariable
    }

    public enum VaVariableConversionTypeConstants
    {
        vaNoConversion
    }

    public enum VaPageIDConstants
    {
        VaPageID_Recording
    }

    public enum VaRefPageStatusConstants
    {
        VA_AVAILABLE
    }

    public enum VaVariableAccessType
    {
        VA_VARIABLE_ACCESS_RECORDING
    }

    public enum VaRequestDownsamplingMode
    {
    }

    #endregion

    #region Delegates

    /// <summary>
    /// Raised when the value of the variable may have changed on the given page.
    /// </summary>
    public delegate void IVaVariableAccessorEvents_OnValueChanged_EventHandler(VaPageIDConstants page);

    public delegate void IVaVariableAccessorEvents_OnDelete_EventHandler();

    public delegate void IVaVariableAccessorEvents_OnPageChanged_EventHandler();

    public delegate void IVaVariableAccessorEvents_OnStateChanged_EventHandler();

    public delegate void IVaVariableAccessorEvents_OnToggleDelayedAdjustment_EventHandler();

    public delegate void IVaVariableAccessorEvents_OnValueChange_EventHandler();

    public delegate void IVaVariableAccessorEvents_OnVariableDescriptionChanged_EventHandler();

    #endregion

    #region Variable infos

    /// <summary>
    /// Describes one variable.
    /// </summary>
    [Guid("444D9B0C-0160-47FF-AC7F-DD903D42FB2D")]
    public interface IVaVariableInfo
    {
        string UniqueName { get; }

        string VariableName { get; }

        string VariablePath { get; }

        string VariableDescription { get; }

        sbyte NumberOfBits { get; }

        double SamplingPeriod { get; }

        double MinimumSamplingPeriod { get; }

        IVaModeDependentVariableInfo ConvertedInfo { get; }

        string GetVariableName(int requestedFormat);

        bool IsSameVariable(IVaVariableInfo variableInfo);
    }

    /// <summary>
    /// A list of variable infos.
    /// </summary>
    [Guid("2CB15A39-4D77-46FB-9385-440842ADC52D")]
    public interface IVaVariableInfos
    {
        int Count { get; }

        void Add(IVaVariableInfo variableInfo);

        int FindByName(string name);

        IVaVariableInfo Item(int index);

        void Remove(int index);
    }

    public interface IVaVariableConversionInfo
    {
        IVaVariableValueCalculator Calculator { get; }

        double Offset { get; set; }
    }

    public interface IVaModeDependentVariableInfo
    {
        string Unit { get; }
    }

    public interface IVaRecordedVariableInfo
    {
        string FileName { get; }
    }

    public interface IVaVariableInfoEvents
    {
    }

    public interface IVaVariableValueCalculator
    {
    }

    public interface IVaVariableConversionTable
    {
    }

    public interface IVaRange
    {
    }

    #endregion

    #region Variable values and accessors

    public interface IVaVariableValue
    {
        object CurrentValue { get; set; }
    }

    public interface IVaVariableValueEvents
    {
    }

    public interface IVaVariableUndoValue
    {
    }

    public interface IVaRecentVariableValues
    {
    }

    /// <summary>
    /// Gives access to the values of one variable.
    /// </summary>
    public interface IVaVariableAccessor
    {
        bool Enabled { get; }

        IVaVariableInfo VariableInfo { get; }

        IVaVariableValue VariableSourceValue { get; }

        IVaVariableValue VariableConvertedValue { get; }

        IVaRecentVariableValues RecentValues { get; }

        void Delete();
    }

    public interface IVaVariableAccessorEvents
    {
        event IVaVariableAccessorEvents_OnValueChanged_EventHandler OnValueChanged;
    }

    public interface IVaRecordedVariableAccessor
    {
        double XAxisOffset { get; set; }
    }

    public interface IVaRequestValue
    {
    }

    public interface IVaVariableAccessors
    {
        int Count { get; }

        IVaVariableAccessor Item(object Index);
    }

    #endregion

    #region Manager

    public interface IVaVariableAccessManager
    {
    }

    public interface IVaVariableAccessOptions
    {
        bool DelayedModeActive { get; set; }

        bool UseDisplayIdentifier { get; }
    }

    public interface IVaVariableDataObject
    {
        int ClipFormat { get; }

        bool Valid { get; }

        IVaVariableInfos VariableInfos { get; }
    }

    public interface IVaVariableGroups
    {
    }

    public interface IVaVariableSelection
    {
    }

    public interface IVaVariableSerializer
    {
    }

    #endregion
}

namespace torneTec.Common.VariableAccessLib.COMEvents
{
    /// <summary>
    /// Source interface of the variable access manager's events.
    /// </summary>
    public interface IVaVariableAccessManagerEvents
    {
    }
}
