// Stand-in for the host program: its message wrapper, which writes the log and shows messages.
namespace torneTec.ModelDesk.Host
{
    using torneTec.Common.MessageHandler;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Writes log lines and the texts of submitted messages to the log it was given.
    /// </summary>
    public class MessageWrapper : IMessageWrapperExt
    {
        private TextWriter log;

        private List<Message> messages = new List<Message>();

        public MessageWrapper(TextWriter log)
        {
            this.log = log;
        }

        /// <summary>
        /// The submitted messages.
        /// </summary>
        public IList<Message> Messages
        {
            get
            {
                return this.messages;
            }
        }

        public void LogfileWriteLine(string line)
        {
            this.log.WriteLine(line);
        }

        public void Submit(Message message, DialogResultCode resultCode)
        {
            this.log.WriteLine(message.Text);
            this.messages.Add(message);
        }
    }
}
