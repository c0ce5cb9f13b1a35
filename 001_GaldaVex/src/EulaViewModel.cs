/*
 * Backs the agreement dialog. DocumentXaml carries the RTF text to show, and Accept or Decline
 * close the dialog with true or false, which becomes the result that ShowEula returns.
 */
using Caliburn.Micro;


namespace GaldaVex
{
    public class EulaViewModel: Screen
    {
        private bool _accepted;
        private string _eula;

        public bool Accepted
        {
            get { return _accepted; }
            set
            {
                _accepted = value;
                NotifyOfPropertyChange(() => Accepted);
            }
        }

        public string DocumentXaml
        {
            get { return _eula; }
            set
            {
                _eula = value;
                NotifyOfPropertyChange(() => DocumentXaml);
            }
        }


        public void Accept()
        {
            // The field is set directly, so no Accepted change notification is raised.
            _accepted = true;
            TryClose(_accepted);
        }

        public void Decline()
        {
            _accepted = false;
            TryClose(_accepted);
        }
    }
}
