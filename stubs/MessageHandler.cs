// Stand-in for the outside message handler library: the message wrapper interface that
// DSVarAccess writes its log lines and messages to, and the message that it submits.
namespace torneTec.Common.MessageHandler
{
    public enum DialogResultCode
    {
        DialogResultCode_None
    }

    /// <summary>
    /// A message for the user.
    /// </summary>
    public class Message
    {
        public Message(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// The text that the message shows.
        /// </summary>
        public string Text { get; private set; }
    }

    /// <summary>
    /// Writes log lines and shows messages.
    /// </summary>
    public interface IMessageWrapperExt
    {
        void LogfileWriteLine(string line);

        void Submit(Message message, DialogResultCode resultCode);
    }
}
