namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;

    /// <summary>
    /// Implements IVaVariableDataObject.
    /// </summary>
    public class DsCVariableDataObject : IVaVariableDataObject
    {
        /// <summary>
        /// Caches variable infos container.
        /// </summary>
        private IVaVariableInfos variableInfos;

        /// <summary>
        /// Constructs new instance of DSCVariableDataObject.
        /// </summary>
        /// <param name="variableInfos">Associated variable infos container.</param>
        public DsCVariableDataObject(IVaVariableInfos variableInfos)
        {
            this.variableInfos = variableInfos;
        }

        /// <summary>
        /// See IVaVariableDataObject.ClipFormat
        /// </summary>
        public int ClipFormat
        {
            get
            {
                // A fixed clipboard format number; it is not registered at run time here.
                return 49733;
            }
        }

        /// <summary>
        /// See IVaVariableDataObject.GetOriginalSafeArray.
        /// </summary>
        /// <returns></returns>
        public object GetOriginalSafeArray()
        {
            // Returns the info container itself and not a safe array.
            return this.variableInfos;
        }


        /// <summary>
        /// See IVaVariableDataObject.Valid.
        /// </summary>
        public bool Valid
        {
            get
            {
                // Always valid, even when no variables were pasted.
                return true;
            }
        }

        /// <summary>
        /// See IVaVariableDataObject.VariableInfos.
        /// </summary>
        public IVaVariableInfos VariableInfos
        {
            get
            {
                return this.variableInfos;
            }
        }

        /// <summary>
        /// See IVaVariableDataObject.VariableGroups.
        /// </summary>
        public IVaVariableGroups VariableGroups
        {
            get
            {
                return null;
            }
        }
    }
}
