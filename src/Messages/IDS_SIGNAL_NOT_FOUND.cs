namespace torneTec.ModelDesk.PlotManager.Messages
{
    using torneTec.Common.MessageHandler;

    /// <summary>
    /// Message shown when no measurement holds the signal of a variable.
    /// </summary>
    public class IDS_SIGNAL_NOT_FOUND : Message
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="signalName">Unique name of the signal that was not found.</param>
        public IDS_SIGNAL_NOT_FOUND(string signalName)
            : base("Signal not found: " + signalName)
        {
        }
    }
}
