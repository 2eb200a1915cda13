/*
 * Stores eight integer SDU values, one per queue numbered 0 to 7. Each is exposed as a property
 * whose setter updates the backing field and raises PropertyChanged with that property's name. The
 * parameterless constructor leaves all eight at 0, and the other fills them all with one value.
 * The public fields can also be written directly, which changes a value without any notification.
 */
using System.ComponentModel;

namespace PeldaLor.Models
{
    public class QbvQueueSDU : INotifyPropertyChanged
    {
        public int q0SDU;
        public int q1SDU;
        public int q2SDU;
        public int q3SDU;
        public int q4SDU;
        public int q5SDU;
        public int q6SDU;
        public int q7SDU;

        public QbvQueueSDU()
        {

        }

        public QbvQueueSDU(int defaultSDUValue)
        {
            // The chained assignment runs right to left, from Q7SDU down to Q0SDU, and each setter
            // raises its own event; for example QbvQueueSDU(100) leaves every queue at 100.
            Q0SDU = Q1SDU = Q2SDU = Q3SDU = Q4SDU = Q5SDU = Q6SDU = Q7SDU = defaultSDUValue; 
        }

        public int Q0SDU
        {
            set
            {
                q0SDU = value;
                // The name is a string literal, so renaming a property also needs this string
                // changed, or listeners will watch the wrong name.
                RaisePropertyChanged("Q0SDU");
            }
            get { return q0SDU; }
        }

        public int Q1SDU
        {
            set
            {
                q1SDU = value;
                RaisePropertyChanged("Q1SDU");
            }
            get { return q1SDU; }
        }

        public int Q2SDU
        {
            set
            {
                q2SDU = value;
                RaisePropertyChanged("Q2SDU");
            }
            get { return q2SDU; }
        }
        public int Q3SDU
        {
            set
            {
                q3SDU = value;
                RaisePropertyChanged("Q3SDU");
            }
            get { return q3SDU; }
        }
        public int Q4SDU
        {
            set
            {
                q4SDU = value;
                RaisePropertyChanged("Q4SDU");
            }
            get { return q4SDU; }
        }
        public int Q5SDU
        {
            set
            {
                q5SDU = value;
                RaisePropertyChanged("Q5SDU");
            }
            get { return q5SDU; }
        }
        public int Q6SDU
        {
            set
            {
                q6SDU = value;
                RaisePropertyChanged("Q6SDU");
            }
            get { return q6SDU; }
        }
        public int Q7SDU
        {
            set
            {
                q7SDU = value;
                RaisePropertyChanged("Q7SDU");
            }
            get { return q7SDU; }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
