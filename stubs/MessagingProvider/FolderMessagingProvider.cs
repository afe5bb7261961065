// Stand-in for the Windows message queue service (MSMQ), as a provider for Mono's System.Messaging:
// each queue is a folder on this machine (under $MESSAGE_QUEUE_FOLDER, default <temp>/messagequeues),
// each message a file holding the formatted body. A send with MessageQueueTransactionType.Automatic
// enlists in Transaction.Current and writes its file only when that transaction commits.
// Only the members the project's MSMQ data target reaches are implemented.
using System;
using System.IO;
using System.Reflection;
using System.Transactions;

[assembly: AssemblyVersion("4.0.0.0")]

namespace Mono.Messaging.RabbitMQ
{
    public class RabbitMQMessagingProvider : IMessagingProvider
    {
        /// <summary>
        /// Only the queue name picks the folder and the host in the reference is ignored, so every
        /// queue is local, whereas System.Messaging sends to the queue on the machine the path
        /// names.
        /// </summary>
        internal static string Folder(QueueReference qRef)
        {
            string root = Environment.GetEnvironmentVariable("MESSAGE_QUEUE_FOLDER");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "messagequeues");
            // A private queue's name is "private$\<name>", so it lands in <root>/private$/<name>.
            return Path.Combine(root, qRef.Queue.Replace('\\', Path.DirectorySeparatorChar));
        }

        public bool Exists(QueueReference qRef) { return Directory.Exists(Folder(qRef)); }

        /// <summary>
        /// The transactional flag is dropped, since a folder looks the same either way, while
        /// MessageQueue.Create makes a transactional queue when it is true.
        /// </summary>
        public IMessageQueue CreateMessageQueue(QueueReference qRef, bool transactional)
        {
            Directory.CreateDirectory(Folder(qRef));
            return new FolderMessageQueue(qRef);
        }

        public IMessageQueue GetMessageQueue(QueueReference qRef) { return new FolderMessageQueue(qRef); }
        public IMessage CreateMessage() { return new MessageBase(); }

        /// <summary>
        /// Internal transactions, deleting queues and listing public queues throw here, though
        /// System.Messaging supports all three.
        /// </summary>
        public IMessageQueueTransaction CreateMessageQueueTransaction() { throw new NotSupportedException(); }
        public void DeleteQueue(QueueReference qRef) { throw new NotSupportedException(); }
        public IMessageQueue[] GetPublicQueues() { throw new NotSupportedException(); }
    }

    /// <summary>Writes one message file into the queue folder when the transaction commits.</summary>
    class PendingMessage : IEnlistmentNotification
    {
        readonly string folder;
        readonly byte[] body;

        public PendingMessage(string folder, byte[] body) { this.folder = folder; this.body = body; }

        public void Write()
        {
            string name = DateTime.UtcNow.Ticks.ToString("D19") + "-" + Guid.NewGuid().ToString("N");
            File.WriteAllBytes(Path.Combine(folder, name + ".tmp"), body);
            File.Move(Path.Combine(folder, name + ".tmp"), Path.Combine(folder, name + ".msg"));
        }

        /// <summary>
        /// Always votes prepared and writes only at commit, so a failed file write cannot abort the
        /// transaction, unlike MSMQ, which takes part in the commit as a durable resource manager.
        /// </summary>
        public void Prepare(PreparingEnlistment enlistment) { enlistment.Prepared(); }
        public void Commit(Enlistment enlistment) { Write(); enlistment.Done(); }
        public void Rollback(Enlistment enlistment) { enlistment.Done(); }
        public void InDoubt(Enlistment enlistment) { enlistment.Done(); }
    }

    public class FolderMessageQueue : MessageQueueBase, IMessageQueue
    {
        public FolderMessageQueue(QueueReference qRef) { QRef = qRef; }

        protected override IMessageQueue Queue { get { return this; } }
        public QueueReference QRef { get; set; }

        public void Send(IMessage message, MessageQueueTransactionType transactionType)
        {
            string folder = RabbitMQMessagingProvider.Folder(QRef);
            if (!Directory.Exists(folder))
                throw new MonoMessagingException("Queue not found: " + QRef);
            var body = new MemoryStream();
            message.BodyStream.Position = 0;
            message.BodyStream.CopyTo(body);
            var pending = new PendingMessage(folder, body.ToArray());
            if (transactionType == MessageQueueTransactionType.Automatic && Transaction.Current != null)
                Transaction.Current.EnlistVolatile(pending, EnlistmentOptions.None);
            else
                pending.Write();
        }

        public void Close() { }

        /// <summary>
        /// Every queue member below throws, so receiving, peeking, purging and the queue properties
        /// are unavailable, unlike System.Messaging's MessageQueue.
        /// </summary>
        static Exception Unsupported() { return new NotSupportedException("not part of the message queue stand-in"); }
        public void Send(IMessage message) { throw Unsupported(); }
        public void Send(IMessage message, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessageEnumerator GetMessageEnumerator() { throw Unsupported(); }
        public IMessage Peek() { throw Unsupported(); }
        public IMessage Peek(TimeSpan timeout) { throw Unsupported(); }
        public IMessage PeekByCorrelationId(string correlationId) { throw Unsupported(); }
        public IMessage PeekByCorrelationId(string correlationId, TimeSpan timeout) { throw Unsupported(); }
        public IMessage PeekById(string id) { throw Unsupported(); }
        public IMessage PeekById(string id, TimeSpan timeout) { throw Unsupported(); }
        public void Purge() { throw Unsupported(); }
        public IMessage Receive() { throw Unsupported(); }
        public IMessage Receive(IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage Receive(MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public IMessage Receive(TimeSpan timeout) { throw Unsupported(); }
        public IMessage Receive(TimeSpan timeout, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage Receive(TimeSpan timeout, MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId, MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId, TimeSpan timeout) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId, TimeSpan timeout, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage ReceiveByCorrelationId(string correlationId, TimeSpan timeout, MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public IMessage ReceiveById(string id) { throw Unsupported(); }
        public IMessage ReceiveById(string id, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage ReceiveById(string id, MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public IMessage ReceiveById(string id, TimeSpan timeout) { throw Unsupported(); }
        public IMessage ReceiveById(string id, TimeSpan timeout, IMessageQueueTransaction transaction) { throw Unsupported(); }
        public IMessage ReceiveById(string id, TimeSpan timeout, MessageQueueTransactionType transactionType) { throw Unsupported(); }
        public bool Authenticate { get { throw Unsupported(); } set { throw Unsupported(); } }
        public short BasePriority { get { throw Unsupported(); } set { throw Unsupported(); } }
        public bool CanRead { get { throw Unsupported(); } }
        public bool CanWrite { get { throw Unsupported(); } }
        public Guid Category { get { throw Unsupported(); } set { throw Unsupported(); } }
        public DateTime CreateTime { get { throw Unsupported(); } }
        public bool DenySharedReceive { get { throw Unsupported(); } set { throw Unsupported(); } }
        public EncryptionRequired EncryptionRequired { get { throw Unsupported(); } set { throw Unsupported(); } }
        public Guid Id { get { throw Unsupported(); } }
        public DateTime LastModifyTime { get { throw Unsupported(); } }
        public long MaximumJournalSize { get { throw Unsupported(); } set { throw Unsupported(); } }
        public long MaximumQueueSize { get { throw Unsupported(); } set { throw Unsupported(); } }
        public IntPtr ReadHandle { get { throw Unsupported(); } }
        public System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get { throw Unsupported(); } set { throw Unsupported(); } }
        public bool Transactional { get { throw Unsupported(); } }
        public bool UseJournalQueue { get { throw Unsupported(); } set { throw Unsupported(); } }
        public IntPtr WriteHandle { get { throw Unsupported(); } }
    }
}
