namespace torneTec.ModelDesk.PlotManager.DSVarAccess.Tests
{
    using torneTec.Common.VariableAccessLib;
    using System;
    using Xunit;

    /// <summary>
    /// Tests of the instances that the manager creates by interface IID.
    /// </summary>
    public class CreateInstanceTests
    {
        [Fact]
        public void CreateInstanceTellsTheInterfacesApart()
        {
            DsCVariableAccessManager manager = DsCVariableAccessManager.Instance;

            Assert.IsType<DsCVariableInfo>(manager.CreateInstance(typeof(IVaVariableInfo).GUID));
            Assert.IsType<DsCVariableInfos>(manager.CreateInstance(typeof(IVaVariableInfos).GUID));
            Assert.Null(manager.CreateInstance(typeof(IVaVariableAccessor).GUID));
        }
    }
}
