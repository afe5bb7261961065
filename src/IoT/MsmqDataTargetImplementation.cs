/*
 * Sends entities as messages to a transactional MSMQ queue. The constructor opens the named queue,
 * or creates it as transactional if it is missing. It sets IsInitialized only on success and
 * writes a failure to the console instead of throwing. Both store methods do nothing unless
 * IsInitialized is true. Otherwise each sends one message inside a two-minute TransactionScope,
 * and the send joins that ambient transaction through MessageQueueTransactionType.Automatic.
 */
using System;
using System.Messaging;
using System.Transactions;

namespace IoT
{
    public class MsmqDataTargetImplementation : IDataTarget
    {
        MessageQueue jobQueue = null;
        private bool _isInitialized;
        private string _observationsJobQueueName;

        public MsmqDataTargetImplementation(string observationsJobQueueName)
        {
            try
            {
                // An existing queue is opened as it is; only a newly created queue is made
                // transactional.
                if (MessageQueue.Exists(observationsJobQueueName))
                    jobQueue = new MessageQueue(observationsJobQueueName);
                else
                    jobQueue = MessageQueue.Create(observationsJobQueueName, true/*transactional*/);

                ObservationsJobQueueName = observationsJobQueueName;
                IsInitialized = true;

            }
            catch (Exception ex)
            {
                // IsInitialized stays false here, so every later store call becomes a no-op.
                Console.WriteLine("Open or create of job queue failed: " + ex.Message);
            }
        }
        public void StoreObservations(IotEntity state)
        {
            if (IsInitialized)
            {
                // Hours, minutes and seconds of 0, 2 and 0 give a two-minute transaction timeout.
                TimeSpan ts = new TimeSpan(0, 2, 0);
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, ts))
                {
                    jobQueue.Send(state, MessageQueueTransactionType.Automatic);
                    // Complete must come before Dispose or the send rolls back. With Required, an
                    // outer transaction is joined, so the message commits only when that
                    // transaction does.
                    scope.Complete();
                }
            }
        }

        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
        {
            if (IsInitialized)
            {
                // Wraps one property in an entity with an empty Pid. The List constructor copies
                // the array's elements, and a null array makes it throw ArgumentNullException.
                IotEntity entity = new IotEntity
                {
                    Pid = "",// Intentional.
                    Properties = new System.Collections.Generic.List<IotProperty>
                    {
                        new IotProperty {
                            Id = propertyId,
                            Observations = new System.Collections.Generic.List<IotStateObservation>(observations)
                        }
                    }
                };
                
                TimeSpan ts = new TimeSpan(0, 2, 0);
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, ts))
                {
                    jobQueue.Send(entity, MessageQueueTransactionType.Automatic);
                    scope.Complete();
                }
            }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }

        public string ObservationsJobQueueName
        {
            get { return _observationsJobQueueName; }
            set { _observationsJobQueueName = value; }
        }
    }
}
