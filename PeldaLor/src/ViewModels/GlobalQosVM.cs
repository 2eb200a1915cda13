using static PeldaLor.Utilities.DataType;

namespace PeldaLor.ViewModels
{
    /// <summary>
    /// View model of the 904x QoS page (GlobalQos and the GlobalQosPriDec*/PriRmk pages): where
    /// the priority is taken from, the priority-to-queue map, the decoding tables (inner/outer tag
    /// PCP and DSCP to priority) and the remarking tables, each row a TableQosVM with eight
    /// columns; kept under "GlobalQos". A 904x port has 8 queues or, with Is8QueuesPerPort off,
    /// PRIVEVIO_MAX_NUM_OF_QUEUE. The 904x SDK declares only per-port QoS entry points (PortQosVM),
    /// so these global tables are held for the export only. It is GlobalQos906xVM kept under another
    /// section, with the queue check below.
    /// </summary>
    public class GlobalQosVM : GlobalQos906xVM
    {
        public GlobalQosVM() : base("GlobalQos")
        {
        }

        /// <summary>
        /// Turning the 8 queues off is refused with a message while the priority-to-queue map still
        /// sends a priority to a queue above the PRIVEVIO_MAX_NUM_OF_QUEUE a port then has.
        /// </summary>
        public override bool Is8QueuesPerPort
        {
            get { return base.Is8QueuesPerPort; }
            set
            {
                if (!value)
                {
                    foreach (TableQosVM entry in PriDecQueueList)
                    {
                        uint[] queues = { entry.Column0, entry.Column1, entry.Column2, entry.Column3,
                                          entry.Column4, entry.Column5, entry.Column6, entry.Column7 };
                        for (int pri = 0; pri < PRIVEVIO_MAX_NUM_OF_PRIORITY; pri++)
                        {
                            if (queues[pri] >= PRIVEVIO_MAX_NUM_OF_QUEUE)
                            {
                                ExecutingResult = "Priority " + pri + " maps to queue " + queues[pri] + "; with " + PRIVEVIO_MAX_NUM_OF_QUEUE + " queues per port the queues are 0-" + (PRIVEVIO_MAX_NUM_OF_QUEUE - 1);
                                RaisePropertyChanged("Is8QueuesPerPort");
                                return;
                            }
                        }
                    }
                }
                base.Is8QueuesPerPort = value;
            }
        }
    }
}
