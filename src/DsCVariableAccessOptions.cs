namespace torneTec.ModelDesk.PlotManager.DSVarAccess
{
    using torneTec.Common.VariableAccessLib;

    /// <summary>
    /// Holds the variable access options. Delayed mode can be set from outside;
    /// UseDisplayIdentifier has no setter, so it keeps its default of false.
    /// </summary>
    public class DsCVariableAccessOptions : IVaVariableAccessOptions
    {
        /// <summary>
        /// Caches value of DelayedModeActive property.
        /// </summary>
        private bool m_delayedModeActive;

        /// <summary>
        /// Caches value of UseDisplayIdentifier property.
        /// </summary>
        private bool m_useDisplayIdentifier;

        public DsCVariableAccessOptions() { }

        /// <summary>
        /// See IVaVariableAccessOptions.DelayedModeActive.
        /// </summary>
        public bool DelayedModeActive
        {
            get
            {
                return this.m_delayedModeActive;
            }
            set
            {
                this.m_delayedModeActive = value;
            }
        }
        /// <summary>
        /// See IVaVariableAccessOptions.UseDisplayIdentifier.
        /// </summary>
        public bool UseDisplayIdentifier
        {
            get
            {
                return this.m_useDisplayIdentifier;
            }
        }
    }
}
