// ReSharper disable LocalizableElement

namespace DraviFen
{
    public partial class WebServer
    {
        /// <summary>
        /// The listener cannot be restarted after this, since Close disposes it.
        /// </summary>
        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }
    }
}
