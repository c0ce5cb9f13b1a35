/*
 * Holds the update progress that Program writes during a Squirrel update; each assignment raises a
 * change notification so bound views refresh.
 */
using Caliburn.Micro;
using System.Windows;
using System.Runtime.Remoting.Messaging;

namespace GaldaVex
{
    public class MainViewModel : PropertyChangedBase
    {
        private int _progressBarValue;

        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                _progressBarValue = value;
                NotifyOfPropertyChange(() => ProgressBarValue);
            }
        }
    }
}
