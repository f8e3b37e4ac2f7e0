/*
 * Base class that raises PropertyChanged so WPF bindings can refresh a named property.
 */
using System.ComponentModel;

namespace CLEAR.admin
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // When no handler is subscribed, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
