/*
 * Checks the smaller rules the jobs rest on, one per test: accessor caching by names and path,
 * splitting a one-part name, deriving a recording's file name, a repeated X-axis offset, loading
 * the older stream layout, pasting without the variable format, and the DsCVariableInfos
 * collection. Four of the seven tests build infos directly, and the other three each use a fresh
 * Host.
 */
namespace torneTec.ModelDesk.PlotManager.DSVarAccess.Tests
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.Host;
    using torneTec.ValueStoreKernelLib3;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Tests of the rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void AccessorCacheMatchesOnlyTheSameNamesAndPath()
        {
            Host host = new Host("Cache");
            IVaVariableInfo variableInfo = host.Manager.GetVariableInfo(host.Speed);
            IVaVariableAccessor accessor = host.Open(variableInfo);

            // The copy keeps every name of the Speed info but carries OtherPath as its path, so it
            // must not match the accessor already open.
            IVaVariableAccessor otherPathAccessor = host.Open(new DsCVariableInfo(variableInfo, "OtherPath", variableInfo.VariableName));

            Assert.NotSame(accessor, otherPathAccessor);
            // A second copy with the same path and names gets the accessor made for the first
            // copy, even though it is a new object.
            Assert.Same(otherPathAccessor, host.Open(new DsCVariableInfo(variableInfo, "OtherPath", variableInfo.VariableName)));
        }

        [Fact]
        public void VariableNameOfOnePartName()
        {
            DsCVariableInfo variableInfo = new DsCVariableInfo("", "Speed", "km/h", 8, "", "Speed", 0.01);

            // Speed has no dot, so the parent is empty and both the relative and the full name are
            // the whole name.
            Assert.Equal(string.Empty, variableInfo.GetVariableName((int)VaVariableNameConstants.vaParent));
            Assert.Equal("Speed", variableInfo.GetVariableName((int)VaVariableNameConstants.vaRelative));
            Assert.Equal("Speed", variableInfo.GetVariableName((int)VaVariableNameConstants.vaFullName));
        }

        [Fact]
        public void RecordedFileNameIsThePathBeforeTheVariableName()
        {
            DsCRecordedVariableInfo variableInfo = new DsCRecordedVariableInfo("rec.mf4", "rec.mf4/Speed", "km/h", 8, "", "Speed", 1);

            // From the variable name rec.mf4/Speed, the file name is the part before the slash.
            Assert.Equal("rec.mf4", variableInfo.FileName);
        }

        [Fact]
        public void SameXAxisOffsetAgainShiftsAndNotifiesNothing()
        {
            Host host = new Host("Offset");
            IVaVariableAccessor accessor = host.Open(host.RecordedSpeed);
            ValueStoreClass timeAxis = (ValueStoreClass)((ValueStoreClass)accessor.VariableSourceValue.CurrentValue).TimeAxis;
            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 2.0;
            // The offset is set before subscribing, so only the repeated set below could raise an
            // event.
            int changes = 0;
            ((IVaVariableAccessorEvents)accessor).OnValueChanged += page => changes++;

            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 2.0;

            // The values stay at 2, 3, 4 instead of shifting again, and no change event fires.
            Assert.Equal(new object[] { 2.0, 3.0, 4.0 }, timeAxis.Value);
            Assert.Equal(0, changes);
        }

        [Fact]
        public void LoadOfOlderFormatWithoutVariablePathKeepsTheRest()
        {
            PersistStream stream = new PersistStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // The seven fields are written one by one: unique name, bit count as a byte,
            // description, variable name, converted info, value calculator and sampling period,
            // with no variable path after them.
            foreach (object field in new object[] { "Plant.Vehicle.Speed", (byte)8, "Vehicle speed", "Speed",
                new DsCModeDependentVariableInfo("km/h"), new DsCVariableValueCalculator(), 0.01 })
            {
                binaryFormatter.Serialize(stream, field);
            }
            stream.Position = 0;
            DsCVariableInfo variableInfo = new DsCVariableInfo();

            variableInfo.Load(stream);

            Assert.Equal("Plant.Vehicle.Speed", variableInfo.UniqueName);
            // The stored byte 8 reads back as a NumberOfBits of 64.
            Assert.Equal(64, variableInfo.NumberOfBits);
            Assert.Equal("Vehicle speed", variableInfo.VariableDescription);
            Assert.Equal("Speed", variableInfo.VariableName);
            Assert.Equal("km/h", variableInfo.ConvertedInfo.Unit);
            Assert.Equal(0.01, variableInfo.SamplingPeriod);
            // The missing path loads as null, while every field before it keeps its value.
            Assert.Null(variableInfo.VariablePath);
            // Saving the loaded info must not throw, even though its VariablePath is null.
            variableInfo.Save(new PersistStream(), 1);
        }

        [Fact]
        public void PasteWithoutVariableFormat()
        {
            Host host = new Host("Paste");

            // A DataObject without the variable format still gives a valid object, just with no
            // infos; only a null DataObject gives null.
            IVaVariableDataObject variableDataObject = host.Manager.GetVariableDataObject(new DataObject());

            Assert.True(variableDataObject.Valid);
            Assert.Equal(0, variableDataObject.VariableInfos.Count);
            Assert.Null(host.Manager.GetVariableDataObject(null));
        }

        [Fact]
        public void VariableInfosFindRemoveAndEnumerate()
        {
            DsCVariableInfos variableInfos = new DsCVariableInfos();
            DsCVariableInfo speed = new DsCVariableInfo("Plant", "Plant.Speed", "km/h", 8, "", "Speed", 0.01);
            DsCVariableInfo torque = new DsCVariableInfo("Plant", "Plant.Torque", "Nm", 8, "", "Torque", 0.01);
            variableInfos.Add(speed);
            variableInfos.Add(torque);

            // FindByName matches the variable name Torque rather than the unique name Plant.Torque
            // and returns its index; an unknown name gives -1.
            Assert.Equal(1, variableInfos.FindByName("Torque"));
            Assert.Equal(-1, variableInfos.FindByName("Nowhere"));
            // An index past the last entry returns null instead of throwing.
            Assert.Null(variableInfos.Item(2));
            // Removing index 0 moves torque down to index 0, and enumeration then yields only that
            // remaining entry.
            variableInfos.Remove(0);
            Assert.Equal(1, variableInfos.Count);
            Assert.Same(torque, variableInfos.Item(0));
            Assert.Equal(new object[] { torque }, variableInfos.Cast<object>());
        }
    }
}
