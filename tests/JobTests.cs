/*
 * Drives each job of the variable access manager through a Host built from one name. The tests use
 * the Host's manager, its online measurement, its Speed, Torque and recorded speed signals, its
 * log and its measurement manager. Each test builds its own Host, so no state crosses tests, and
 * the name given to Host leads every unique name, as in Plot.Vehicle.Speed. A variable is opened
 * through Host.Open, then the test checks the accessor, the manager's accessor collection, the
 * log, messages, events or persisted data.
 */
namespace torneTec.ModelDesk.PlotManager.DSVarAccess.Tests
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.PlotManager.Messages;
    using torneTec.ValueStoreKernelLib3;
    using torneTec.Visualization.Instruments.COMInterfaces;
    using torneTec.Visualization.Layouter;
    using torneTec.ModelDesk.Host;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// One test a job of the component, through the manager as the host joins it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void OpenSignalForPlotting()
        {
            Host host = new Host("Plot");
            // Counted before anything is opened, so the later check of accessorCount + 2 measures
            // exactly the accessors added by opening Speed and Torque.
            int accessorCount = host.Manager.VariableAccessors.Count;
            IVaVariableInfo speedInfo = host.Manager.GetVariableInfo(host.Speed);

            // Speed is opened through its variable info and Torque by its signal, so both forms of
            // Host.Open are exercised.
            IVaVariableAccessor accessor = host.Open(speedInfo);
            host.Open(host.Torque);

            Assert.True(accessor.Enabled);
            // The source value must be the very store the online measurement holds for Speed, and
            // the converted value checked next must be that same store as well.
            Assert.Same(host.Online.GetValueStore(host.Speed), accessor.VariableSourceValue.CurrentValue);
            Assert.Same(accessor.VariableSourceValue.CurrentValue, accessor.VariableConvertedValue.CurrentValue);
            // The Speed store holds the three samples 0.0, 10.0 and 20.0 as boxed doubles.
            Assert.Equal(new object[] { 0.0, 10.0, 20.0 }, ((ValueStoreClass)accessor.VariableSourceValue.CurrentValue).Value);
            // Opening the signal also has to register it with the online measurement as a measured
            // signal.
            Assert.Contains(host.Speed, host.Online.MeasuredSignals);
            Assert.Contains("|- Signal full path: Plot.Vehicle.Speed", host.Log.ToString());
            // Opening the same info a second time returns the accessor already made rather than a
            // third one.
            Assert.Same(accessor, host.Open(speedInfo));
            Assert.Equal(accessorCount + 2, host.Manager.VariableAccessors.Count);
            // Accessors are found by unique name, here the host name followed by Vehicle.Speed.
            Assert.Same(accessor, host.Manager.VariableAccessors.Item("Plot.Vehicle.Speed"));
        }

        [Fact]
        public void OpenRecordedSignalOfMdfFile()
        {
            Host host = new Host("Recording");

            // Opening a recorded signal must yield the recorded accessor and info types rather
            // than the online ones.
            IVaVariableAccessor accessor = host.Open(host.RecordedSpeed);

            Assert.IsType<DsCRecordedVariableAccessor>(accessor);
            DsCRecordedVariableInfo variableInfo = Assert.IsType<DsCRecordedVariableInfo>(accessor.VariableInfo);
            // The variable name carries the run prefix, while the file name is the host name with
            // the .mf4 extension.
            Assert.Equal("Run (2)/Speed", variableInfo.VariableName);
            Assert.Equal("Recording.mf4", variableInfo.FileName);

            // A recording named after the signal.
            Host speedHost = new Host("Speed");
            // The expected file name is still the host name plus .mf4, here Speed.mf4.
            Assert.Equal("Speed.mf4", ((IVaRecordedVariableInfo)speedHost.Open(speedHost.RecordedSpeed).VariableInfo).FileName);
        }

        [Fact]
        public void SignalThatNoMeasurementHas()
        {
            Host host = new Host("Missing");
            MessageWrapper messageWrapper = new MessageWrapper(host.Log);
            // The wrapper is set before Open so the message raised while opening is captured.
            host.Manager.SetMessageWrapper(messageWrapper);

            // Open still returns an accessor for a signal no measurement knows, but that accessor
            // must be disabled.
            IVaVariableAccessor accessor = host.Open(new DsCVariableInfo("Missing", "Missing.Nowhere", "-", 8, "", "Nowhere", 0.01));

            Assert.False(accessor.Enabled);
            // Exactly one message is raised, of type IDS_SIGNAL_NOT_FOUND, and its text names the
            // missing unique name.
            IDS_SIGNAL_NOT_FOUND message = Assert.IsType<IDS_SIGNAL_NOT_FOUND>(Assert.Single(messageWrapper.Messages));
            Assert.Contains("Missing.Nowhere", message.Text);
        }

        [Fact]
        public void DescribeSignalAsVariable()
        {
            Host host = new Host("Describe");

            IVaVariableInfo variableInfo = host.Manager.GetVariableInfo(host.Speed);
            // The same signal is looked up a second time by the pair of measurement ID and unique
            // name, the same key form that pasted clipboard data uses.
            IVaVariableInfo variableInfoByKey = host.Manager.GetVariableInfo(
                new KeyValuePair<Guid, string>(host.Online.ID, "Describe.Vehicle.Speed"));

            Assert.Equal("Describe.Vehicle.Speed", variableInfo.UniqueName);
            // VariableName puts Online (1)/ before the unique name, while VariablePath is the host
            // name alone.
            Assert.Equal("Online (1)/Describe.Vehicle.Speed", variableInfo.VariableName);
            Assert.Equal("Describe", variableInfo.VariablePath);
            Assert.Equal("km/h", variableInfo.ConvertedInfo.Unit);
            Assert.Equal(64, variableInfo.NumberOfBits);
            Assert.Equal("Vehicle speed", variableInfo.VariableDescription);
            Assert.Equal(0.01, variableInfo.SamplingPeriod);
            // For Describe.Vehicle.Speed the full name is the whole dotted name, the parent is the
            // segment just before the last dot, and the relative name is the last segment.
            Assert.Equal("Describe.Vehicle.Speed", variableInfo.GetVariableName((int)VaVariableNameConstants.vaFullName));
            Assert.Equal("Vehicle", variableInfo.GetVariableName((int)VaVariableNameConstants.vaParent));
            Assert.Equal("Speed", variableInfo.GetVariableName((int)VaVariableNameConstants.vaRelative));
            // The info found by key counts as the same variable, while the Torque info does not.
            Assert.True(variableInfo.IsSameVariable(variableInfoByKey));
            Assert.False(variableInfo.IsSameVariable(host.Manager.GetVariableInfo(host.Torque)));
        }

        [Fact]
        public void PasteVariables()
        {
            Host host = new Host("Clipboard");
            DataObject dataObject = new DataObject();
            // Four entries: two known signals, one unique name the measurement lacks, and a known
            // name under a fresh Guid that matches no measurement.
            dataObject.SetData(ClipboardDataFormats.VariableDescription, new List<KeyValuePair<Guid, string>>
            {
                new KeyValuePair<Guid, string>(host.Online.ID, "Clipboard.Vehicle.Speed"),
                new KeyValuePair<Guid, string>(host.Online.ID, "Clipboard.Engine.Torque"),
                new KeyValuePair<Guid, string>(host.Online.ID, "Clipboard.Removed"),
                new KeyValuePair<Guid, string>(Guid.NewGuid(), "Clipboard.Vehicle.Speed")
            });

            IVaVariableDataObject variableDataObject = host.Manager.GetVariableDataObject(dataObject);

            // Only the two resolvable entries survive, in clipboard order; the unknown name and
            // the foreign Guid are dropped without making the object invalid.
            Assert.True(variableDataObject.Valid);
            Assert.Equal(2, variableDataObject.VariableInfos.Count);
            Assert.Equal("Clipboard.Vehicle.Speed", variableDataObject.VariableInfos.Item(0).UniqueName);
            Assert.Equal("Clipboard.Engine.Torque", variableDataObject.VariableInfos.Item(1).UniqueName);
        }

        [Fact]
        public void CreateAndPersistVariableInfos()
        {
            Host host = new Host("Persist");
            IVaVariableInfo saved = host.Manager.GetVariableInfo(host.Speed);
            PersistStream stream = new PersistStream();

            ((IPersistStream)saved).Save(stream, 1);
            // Rewound so Load reads from the start what Save just wrote.
            stream.Position = 0;
            // CreateInstance takes an interface GUID; for IVaVariableInfo it yields an object that
            // Load then fills from the stream.
            IVaVariableInfo loaded = (IVaVariableInfo)host.Manager.CreateInstance(typeof(IVaVariableInfo).GUID);
            ((IPersistStream)loaded).Load(stream);

            // The collection GUID yields a DsCVariableInfos, while the accessor GUID yields null.
            Assert.IsType<DsCVariableInfos>(host.Manager.CreateInstance(typeof(IVaVariableInfos).GUID));
            Assert.Null(host.Manager.CreateInstance(typeof(IVaVariableAccessor).GUID));
            Assert.Equal(saved.UniqueName, loaded.UniqueName);
            Assert.Equal(saved.VariableName, loaded.VariableName);
            Assert.Equal(saved.VariableDescription, loaded.VariableDescription);
            Assert.Equal(saved.NumberOfBits, loaded.NumberOfBits);
            // The unit, held in ConvertedInfo, also has to survive the round trip.
            Assert.Equal("km/h", loaded.ConvertedInfo.Unit);
            Assert.Equal(saved.SamplingPeriod, loaded.SamplingPeriod);
            Assert.Equal(saved.VariablePath, loaded.VariablePath);

            // A signal without description can't be saved whole, and the caller is told.
            Assert.Throws<ArgumentNullException>(() => ((IPersistStream)host.Manager.GetVariableInfo(host.Torque)).Save(new PersistStream(), 1));
        }

        [Fact]
        public void MeasurementEventsReachPlots()
        {
            Host host = new Host("Events");
            IVaVariableAccessor accessor = host.Open(host.Speed);
            List<VaPageIDConstants> pages = new List<VaPageIDConstants>();
            int completed = 0;
            ((IVaVariableAccessorEvents)accessor).OnValueChanged += page => pages.Add(page);
            DsCVariableAccessManager.MyVariableAccessManagerEventHandler onCompleted = () => completed++;
            host.Manager.OnDataTransmissionComplete += onCompleted;

            // The measurement manager's value-change notice must reach the accessor as exactly one
            // OnValueChanged carrying the Recording page.
            host.MeasurementManager.OnValueChange();
            host.MeasurementManager.OnDataTransmissonComplete();
            // Detached right after the two calls, so the count reflects only the single completion
            // notice.
            host.Manager.OnDataTransmissionComplete -= onCompleted;

            Assert.Equal(VaPageIDConstants.VaPageID_Recording, Assert.Single(pages));
            Assert.Equal(1, completed);
        }

        [Fact]
        public void ShiftRecordedDataAlongXAxis()
        {
            Host host = new Host("Shift");
            IVaVariableAccessor accessor = host.Open(host.RecordedSpeed);
            // The time axis belongs to the source store; the offset rewrites its values in place,
            // so this one reference sees every shift.
            ValueStoreClass timeAxis = (ValueStoreClass)((ValueStoreClass)accessor.VariableSourceValue.CurrentValue).TimeAxis;
            int changes = 0;
            ((IVaVariableAccessorEvents)accessor).OnValueChanged += page => changes++;

            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 2.0;
            // An offset of 2.0 turns the stored timestamps 0, 1, 2 into 2, 3, 4 and raises one
            // change event.
            Assert.Equal(new object[] { 2.0, 3.0, 4.0 }, timeAxis.Value);
            Assert.Equal(1, changes);

            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 0.5;
            // The new offset replaces the old one rather than adding to it: moving from 2.0 to 0.5
            // shifts by -1.5, so 2, 3, 4 become 0.5, 1.5, 2.5.
            Assert.Equal(new object[] { 0.5, 1.5, 2.5 }, timeAxis.Value);

            // Timestamps stored as floats, and a time axis without values.
            timeAxis.Value = new object[] { 1f, 2f };
            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 1.5;
            // The shift is the difference from the current offset 0.5, so 1f and 2f move by 1.0
            // and come back as the doubles 2.0 and 3.0.
            Assert.Equal(new object[] { 2.0, 3.0 }, timeAxis.Value);
            timeAxis.Value = null;
            ((IVaRecordedVariableAccessor)accessor).XAxisOffset = 0.0;
            // A null value array is left null rather than causing a failure.
            Assert.Null(timeAxis.Value);
        }

        [Fact]
        public void SignalRemoved()
        {
            Host host = new Host("Removal");
            IVaVariableAccessor accessor = host.Open(host.Torque);
            // Counted after Torque is open, so the check below shows the removal leaves the
            // collection as it was.
            int accessorCount = host.Manager.VariableAccessors.Count;

            host.Manager.Advise();
            host.MeasurementManager.RemoveSignal(host.Online, host.Torque);
            host.Manager.Unadvise();

            // Removing the signal keeps its accessor: the count stays the same and the same
            // accessor is still found under Removal.Engine.Torque.
            Assert.Equal(accessorCount, host.Manager.VariableAccessors.Count);
            Assert.Same(accessor, host.Manager.VariableAccessors.Item("Removal.Engine.Torque"));
        }
    }
}
