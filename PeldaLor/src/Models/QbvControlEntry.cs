/*
 * Holds one schedule entry: a gate-state string, an integer interval and a QbvOpEnum operation.
 * Each is exposed as a property that raises PropertyChanged on every set, so bound views refresh;
 * writing the public fields directly skips that notification.
 */
using System.ComponentModel;

namespace PeldaLor.Models
{
    public class QbvControlEntry : INotifyPropertyChanged
    {
        public string gateState;
        public int interval;
        public QbvOpEnum qbvOp;

        public QbvControlEntry()
        {

        }

        /// <summary>
        /// Assigns through the properties so the setters run, though no handler can be subscribed
        /// yet during construction.
        /// </summary>
        public QbvControlEntry(string gatState, int interval, QbvOpEnum qbvOp)
        {
            GateState = gatState;
            Interval = interval;
            QbvOp = qbvOp;
        }

        public string GateState
        {
            set 
            {
                gateState = value;
                RaisePropertyChanged();
            }
            get { return gateState; }
        }

        public int Interval
        {
            set 
            {
                interval = value;
                RaisePropertyChanged();
            }
            get { return interval; }
        }

        public QbvOpEnum QbvOp
        {
            set 
            {
                qbvOp = value;
                RaisePropertyChanged();
            }
            get { return qbvOp; }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this with no argument, so the event carries a null property name,
        /// which INotifyPropertyChanged listeners treat as all properties changed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
