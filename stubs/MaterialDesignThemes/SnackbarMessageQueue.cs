// Stands in for MaterialDesignThemes.Wpf.ISnackbarMessageQueue / SnackbarMessageQueue: keeps the enqueued
// messages and raises MessageQueued for whatever shows them, each for MessageDuration.
namespace MaterialDesignThemes.Wpf
{
    public interface ISnackbarMessageQueue
    {
        void Enqueue(object content);
    }

    public class SnackbarMessageQueue : ISnackbarMessageQueue
    {
        private readonly List<object> _messages = new List<object>();

        public SnackbarMessageQueue(TimeSpan messageDuration)
        {
            MessageDuration = messageDuration;
        }

        public TimeSpan MessageDuration { get; }

        public IReadOnlyList<object> Messages => _messages;

        public event Action<object> MessageQueued;

        public void Enqueue(object content)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));
            _messages.Add(content);
            MessageQueued?.Invoke(content);
        }
    }
}
