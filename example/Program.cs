/*
 * Drives the single DsCVariableAccessManager instance the way a host and its plots would, printing
 * each result to the console. It first builds one online measurement with two signals and one MDF
 * recording with one signal, and registers them with a MeasurementManager. It then hands that
 * manager and a console message wrapper to the variable access manager before calling Advise,
 * because every later job looks measurements up through them. The jobs run in a fixed order:
 * describe, open, paste, persist, raise events, shift and remove. Unadvise follows the last job
 * that raises measurement events.
 */
namespace torneTec.ModelDesk.Host
{
    using torneTec.Common.VariableAccessLib;
    using torneTec.ModelDesk.PlotManager.DSVarAccess;
    using torneTec.ModelDesk.PlotManagerInterfaces;
    using torneTec.ValueStoreKernelLib3;
    using torneTec.Visualization.Instruments.COMInterfaces;
    using torneTec.Visualization.Layouter;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Plays the host program: builds the measurements, hands them to the variable access
    /// manager and calls it the way a plot does, once for each job.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Keeps the measurements in a list, so GetMeasurementByID and GetSignal search them in
            // the order they were added.
            MeasurementManager measurementManager = new MeasurementManager();
            // The constructor gives the measurement a fresh Guid. The lookup by key and the pasted
            // pairs below refer to it through online.ID. NameWithInstanceNumber becomes "Online
            // (1)".
            Measurement online = new Measurement("Online", 1, "Plant", MeasurementType.MeasurementTypeOnline);
            // AddSignal stamps the signal with this measurement's ID and stores the samples and
            // timestamps as boxed object arrays, with the timestamps in a second store set as
            // TimeAxis. It does not add the signal to MeasuredSignals; only AddMeasurementSignal
            // does that.
            Signal speed = online.AddSignal(new Signal { FullPath = "Plant.Vehicle.Speed", Name = "Speed", Unit = "km/h",
                Description = "Vehicle speed", BaseTypeSize = 8, SamplingPeriod = 0.01 },
                new double[] { 0, 10, 20 }, new double[] { 0, 0.01, 0.02 });
            Signal torque = online.AddSignal(new Signal { FullPath = "Plant.Engine.Torque", Name = "Torque", Unit = "Nm",
                Description = "Engine torque", BaseTypeSize = 8, SamplingPeriod = 0.01, InitialArrayPosition = 1 },
                new double[] { 100, 120, 90 }, new double[] { 0, 0.01, 0.02 });
            // NameWithInstanceNumber is "Run (2)", which is the middle part of the recorded
            // signal's path below. The stub's CreateVariableName joins a measurement name to the
            // last '/' part of a path, so "Run" with this path gives "Run/Speed".
            Measurement recording = new Measurement("Run", 2, "rec.mf4", MeasurementType.MeasurementTypeMDFFile);
            Signal recordedSpeed = recording.AddSignal(new Signal { FullPath = "rec.mf4/Run (2)/Speed", Name = "Speed",
                Unit = "km/h", BaseTypeSize = 8, SamplingPeriod = 1, ContainsRecordedData = true },
                new double[] { 5, 15, 25 }, new double[] { 0, 1, 2 });
            // Both measurements must be registered before any job asks for a variable, because the
            // stub finds measurements and signals only among those added.
            measurementManager.AddMeasurement(online);
            measurementManager.AddMeasurement(recording);

            DsCVariableAccessManager manager = DsCVariableAccessManager.Instance;
            manager.SetMeasurementManager(measurementManager);
            manager.SetMessageWrapper(new MessageWrapper(Console.Out));
            // Advise and the Unadvise further down bracket the jobs that raise measurement events
            // and remove a signal.
            manager.Advise();

            Console.WriteLine("== Describe a signal as a variable");
            IVaVariableInfo speedInfo = manager.GetVariableInfo(speed);
            // Describes the same signal a second way, by measurement ID and full path.
            // IsSameVariable compares the two infos below.
            IVaVariableInfo speedInfoByKey = manager.GetVariableInfo(new KeyValuePair<Guid, string>(online.ID, "Plant.Vehicle.Speed"));
            Console.WriteLine("unique name {0}, variable name {1}, path {2}, unit {3}, bits {4}, description {5}, sampling period {6}",
                speedInfo.UniqueName, speedInfo.VariableName, speedInfo.VariablePath, speedInfo.ConvertedInfo.Unit,
                speedInfo.NumberOfBits, speedInfo.VariableDescription, speedInfo.SamplingPeriod);
            // The name format constants are bit values (0x10, 0x04, 0x02) and are cast to int
            // because GetVariableName takes an int.
            Console.WriteLine("full {0}, parent {1}, relative {2}, same as the info by key: {3}",
                speedInfo.GetVariableName((int)VaVariableNameConstants.vaFullName),
                speedInfo.GetVariableName((int)VaVariableNameConstants.vaParent),
                speedInfo.GetVariableName((int)VaVariableNameConstants.vaRelative), speedInfo.IsSameVariable(speedInfoByKey));

            Console.WriteLine("== Open a signal for plotting");
            IVaVariableAccessor speedAccessor = manager.GetVariableAccessor(speedInfo, VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING);
            // The torque accessor is kept only by the manager. The signal-removal job later looks
            // it up by name and counts it.
            manager.GetVariableAccessor(manager.GetVariableInfo(torque), VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING);
            // The two CurrentValue objects are compared with ==, which for these object references
            // tests identity, not equal contents.
            Console.WriteLine("enabled {0}, samples {1}, converted value is the same store: {2}", speedAccessor.Enabled,
                Samples(speedAccessor.VariableSourceValue.CurrentValue as ValueStoreClass),
                speedAccessor.VariableConvertedValue.CurrentValue == speedAccessor.VariableSourceValue.CurrentValue);
            // The == checks whether asking again returns the same accessor object. Item is given a
            // name rather than an index. MeasuredSignals holds only the signals that were passed
            // to AddMeasurementSignal.
            Console.WriteLine("same accessor again: {0}, accessors: {1}, found by name: {2}, measured signals: {3}",
                manager.GetVariableAccessor(speedInfo, VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING) == speedAccessor,
                manager.VariableAccessors.Count, manager.VariableAccessors.Item("Plant.Vehicle.Speed") == speedAccessor,
                string.Join(", ", online.MeasuredSignals.Select(signal => signal.FullPath)));

            Console.WriteLine("== Open a recorded signal of an MDF file");
            IVaVariableAccessor recordedAccessor = manager.GetVariableAccessor(manager.GetVariableInfo(recordedSpeed),
                VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING);
            // Prints the runtime type names of the accessor and its info. The cast to
            // IVaRecordedVariableInfo throws InvalidCastException if that info does not implement
            // it.
            Console.WriteLine("{0} with {1} named {2}, file name {3}", recordedAccessor.GetType().Name,
                recordedAccessor.VariableInfo.GetType().Name, recordedAccessor.VariableInfo.VariableName,
                ((IVaRecordedVariableInfo)recordedAccessor.VariableInfo).FileName);

            Console.WriteLine("== A signal that no measurement has");
            // Built directly with a path that no added signal's FullPath matches, so the stub's
            // FindSignal returns null in every measurement and GetSignal returns null.
            IVaVariableInfo nowhereInfo = new DsCVariableInfo("Plant", "Plant.Nowhere", "-", 8, "No signal", "Nowhere", 0.01);
            Console.WriteLine("enabled {0}", manager.GetVariableAccessor(nowhereInfo, VaVariableAccessType.VA_VARIABLE_ACCESS_RECORDING).Enabled);

            Console.WriteLine("== Paste variables");
            DataObject clipboard = new DataObject();
            // Stores the pairs under the layouter's format name, one measurement ID and signal
            // path for each variable, in the order they are pasted.
            clipboard.SetData(ClipboardDataFormats.VariableDescription, new List<KeyValuePair<Guid, string>>
            {
                new KeyValuePair<Guid, string>(online.ID, "Plant.Vehicle.Speed"),
                new KeyValuePair<Guid, string>(online.ID, "Plant.Engine.Torque")
            });
            IVaVariableDataObject pasted = manager.GetVariableDataObject(clipboard);
            // Also tries a data object without that format, and null.
            Console.WriteLine("valid {0}, pasted: {1}, {2}; without the format: {3} variables; null gives null: {4}", pasted.Valid,
                pasted.VariableInfos.Item(0).UniqueName, pasted.VariableInfos.Item(1).UniqueName,
                manager.GetVariableDataObject(new DataObject()).VariableInfos.Count, manager.GetVariableDataObject(null) == null);

            Console.WriteLine("== Create and persist variable infos");
            // typeof(...).GUID reads the Guid attribute declared on the interface, so the manager
            // is asked for an object by interface ID.
            IVaVariableInfos infos = (IVaVariableInfos)manager.CreateInstance(typeof(IVaVariableInfos).GUID);
            infos.Add(speedInfo);
            Console.WriteLine("{0}, {1} item, found by name at {2}, other IID gives null: {3}",
                manager.CreateInstance(typeof(IVaVariableInfo).GUID).GetType().Name, infos.Count,
                infos.FindByName(speedInfo.VariableName), manager.CreateInstance(typeof(IVaVariableAccessor).GUID) == null);
            // Every IStream method of PersistStream throws NotSupportedException, so Save and Load
            // can only work through the MemoryStream members of the object they get.
            PersistStream stream = new PersistStream();
            ((IPersistStream)speedInfo).Save(stream, 1);
            // Save leaves the position after the bytes it wrote. Without rewinding, Load would
            // start at the end of the stream.
            stream.Position = 0;
            IVaVariableInfo loaded = (IVaVariableInfo)manager.CreateInstance(typeof(IVaVariableInfo).GUID);
            ((IPersistStream)loaded).Load(stream);
            Console.WriteLine("loaded: unique name {0}, variable name {1}, description {2}, unit {3}, sampling period {4}, path {5}",
                loaded.UniqueName, loaded.VariableName, loaded.VariableDescription, loaded.ConvertedInfo.Unit,
                loaded.SamplingPeriod, loaded.VariablePath);

            Console.WriteLine("== Measurement events reach the plots");
            ((IVaVariableAccessorEvents)speedAccessor).OnValueChanged += page => Console.WriteLine("speed accessor: OnValueChanged({0})", page);
            manager.OnDataTransmissionComplete += () => Console.WriteLine("manager: OnDataTransmissionComplete");
            // Raises the stub's OnValueChanged event only if some handler is attached; the next
            // line does the same for OnDataTransmissionCompleted.
            measurementManager.OnValueChange();
            measurementManager.OnDataTransmissonComplete();

            Console.WriteLine("== Shift recorded data along the x axis");
            ValueStoreClass recordedStore = (ValueStoreClass)recordedAccessor.VariableSourceValue.CurrentValue;
            ((IVaRecordedVariableAccessor)recordedAccessor).XAxisOffset = 2.0;
            // The timestamps are printed after each offset. This shows whether the second offset
            // replaces or adds to the first.
            Console.WriteLine("offset 2.0: timestamps {0}", Samples((ValueStoreClass)recordedStore.TimeAxis));
            ((IVaRecordedVariableAccessor)recordedAccessor).XAxisOffset = 0.5;
            Console.WriteLine("offset 0.5: timestamps {0}", Samples((ValueStoreClass)recordedStore.TimeAxis));

            Console.WriteLine("== Signal removed");
            // The stub removes the signal from its store and its measured list, then raises
            // OnSignalRemoved with the measurement and signal if anything subscribed.
            measurementManager.RemoveSignal(online, torque);
            // Reads the accessor count and the torque accessor by name, before Unadvise.
            Console.WriteLine("accessors: {0}, torque accessor still there: {1}", manager.VariableAccessors.Count,
                manager.VariableAccessors.Item("Plant.Engine.Torque") != null);
            manager.Unadvise();

            Console.WriteLine("== Options and fixed answers");
            manager.Options.DelayedModeActive = true;
            Console.WriteLine("delayed mode {0}, display identifier {1}, clip format supported {2}, recorded data items {3}, clip format {4}, valid {5}",
                manager.Options.DelayedModeActive, manager.Options.UseDisplayIdentifier, manager.SupportsClipFormat(pasted.ClipFormat),
                manager.RecordedDataItemNames.Count, pasted.ClipFormat, pasted.Valid);
        }

        /// <summary>
        /// Lists the values of a value store.
        /// </summary>
        private static string Samples(ValueStoreClass valueStore)
        {
            // The cast to object[] works because AddSignal stores boxed object arrays. Join calls
            // ToString on each element, so 0, 10, 20 prints as "0, 10, 20".
            return string.Join(", ", (object[])valueStore.Value);
        }
    }
}
