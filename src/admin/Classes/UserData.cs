/*
 * A user record that notifies listeners when one of its string properties changes, through the
 * NotifyPropertyChanged base class. Every setter follows the same steps. It ignores a value that
 * is ordinally equal to the current one. Otherwise it stores the value and raises
 * OnPropertyChanged with the property's name. The change-password window deserializes the server's
 * user list into these objects. It then edits one user and serializes that user back for the
 * UpdateUser call.
 */
using System;

namespace CLEAR.admin
{
    public class userData : NotifyPropertyChanged
    {
        string _id;
        public string id
        {
            get => _id;
            set
            {
                // An ordinal comparison means a change in letter case counts as a change, and
                // setting the same value raises no notification. Null equals null, so setting null
                // over null raises nothing.
                if (string.Equals(_id, value, StringComparison.Ordinal))
                    return;
                _id = value;
                OnPropertyChanged(nameof(id));
            }
        }

        string _revision;
        public string revision
        {
            get => _revision;
            set
            {
                if (string.Equals(_revision, value, StringComparison.Ordinal))
                    return;
                _revision = value;
                OnPropertyChanged(nameof(revision));
            }
        }
        string _login;
        public string login
        {
            get => _login;
            set
            {
                if (string.Equals(_login, value, StringComparison.Ordinal))
                    return;
                _login = value;
                OnPropertyChanged(nameof(login));
            }
        }

        string _password;
        public string password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return;
                _password = value;
                OnPropertyChanged(nameof(password));
            }
        }

        string _sha1;
        /// <summary>
        /// The change-password window fills this property with the new password's hash and sets
        /// password to null before it sends the record.
        /// </summary>
        public string sha1
        {
            get => _sha1;
            set
            {
                if (string.Equals(_sha1, value, StringComparison.Ordinal))
                    return;
                _sha1 = value;
                OnPropertyChanged(nameof(sha1));
            }
        }

        /// <summary>
        /// The rights flags here are strings, not booleans.
        /// </summary>
        string _ReadOnly;
        public string ReadOnly
        {
            get => _ReadOnly;
            set
            {
                if (string.Equals(_ReadOnly, value, StringComparison.Ordinal))
                    return;
                _ReadOnly = value;
                OnPropertyChanged(nameof(ReadOnly));
            }
        }

        string _canEditUsers;
        public string canEditUsers
        {
            get => _canEditUsers;
            set
            {
                if (string.Equals(_canEditUsers, value, StringComparison.Ordinal))
                    return;
                _canEditUsers = value;
                OnPropertyChanged(nameof(canEditUsers));
            }
        }

        string _deleted;
        public string deleted
        {
            get => _deleted;
            set
            {
                if (string.Equals(_deleted, value, StringComparison.Ordinal))
                    return;
                _deleted = value;
                OnPropertyChanged(nameof(deleted));
            }
        }
    }
}
