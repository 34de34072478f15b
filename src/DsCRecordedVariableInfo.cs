namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;

    /// <summary>
    /// Extends the DsCVariableInfo class, so that the file name of recorded data can be handled.
    /// </summary>
    public class DsCRecordedVariableInfo : DsCVariableInfo, IVaRecordedVariableInfo
    {
        /// <summary>
        /// The file name is the part of the signal path in front of the variable name, minus one
        /// separator character. Example: "rec.mf4/Speed" with variable "Speed" gives "rec.mf4".
        /// </summary>
        private string fileName = string.Empty;
        public DsCRecordedVariableInfo() : base() { }

        public DsCRecordedVariableInfo(string rtPath, string signalPath, string unit, byte baseTypeSize,
            string description, string variableName, double samplingPeriod) : base(rtPath, signalPath, unit,
            baseTypeSize, description, variableName, samplingPeriod)
        {
            // The variable name ends the path, so its last occurrence is taken: the file name may
            // contain the variable name too. If the variable name is not found in the path,
            // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException. A name found
            // only at position 0 also throws.
            this.fileName = signalPath.Substring(0, signalPath.LastIndexOf(variableName) - 1);
        }

        public DsCRecordedVariableInfo(IVaVariableInfo variableInfo) : base(variableInfo)
        {
            // The file name is taken from the full name, with the same prefix rule and the same
            // exceptions as the constructor above.
            string fullName = variableInfo.GetVariableName((int)VaVariableNameConstants.vaFullName);
            this.fileName = fullName.Substring(0, fullName.LastIndexOf(variableInfo.VariableName) - 1);
        }

        /// <summary>
        /// See IVaRecordedVariableInfo.FileName.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }
    }
}
