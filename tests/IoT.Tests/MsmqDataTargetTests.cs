using System;
using System.Collections.Generic;
using System.IO;
using System.Transactions;
using System.Xml.Serialization;
using IoT;
using Xunit;

namespace IoT.Tests
{
    /// <summary>J32 through the folder message-queue stand-in (stubs/MessagingProvider).</summary>
    public class MsmqDataTargetTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each test its own root, so no test sees another's
        /// messages.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "messagequeues" + Guid.NewGuid().ToString("N"));
        readonly string queueFolder;

        public MsmqDataTargetTests()
        {
            // The variable is process-wide and must be set before any target is built, since the
            // constructor creates the queue folder under it.
            Environment.SetEnvironmentVariable("MESSAGE_QUEUE_FOLDER", root);
            queueFolder = Path.Combine(root, "private$", "observations");
        }

        public void Dispose() { if (Directory.Exists(root)) Directory.Delete(root, true); }

        static IotEntity Reading()
        {
            var e = new IotEntity().SetId("bin7").AddProperty("fillLevel");
            e.Properties[0].Observations = new List<IotStateObservation> { new IotStateObservation { Value = "75", PhenomenonTime = "2020-01-01T10:00:00" } };
            return e;
        }

        IotEntity[] Messages()
        {
            var serializer = new XmlSerializer(typeof(IotEntity));
            string[] files = Directory.GetFiles(queueFolder, "*.msg");
            // Tests that read both[1] as the second send rely on the file names sorting in send
            // order.
            Array.Sort(files);
            // Directory.GetFiles throws if the queue folder does not exist, which is why every
            // test builds its target before calling Messages.
            return Array.ConvertAll(files, f => { using (var s = File.OpenRead(f)) return (IotEntity)serializer.Deserialize(s); });
        }

        [Fact]
        public void SendsReachTheCreatedQueueWhenTheCallersScopeCompletes()
        {
            var target = new MsmqDataTargetImplementation(@".\private$\observations");
            Assert.True(Directory.Exists(queueFolder));
            using (var scope = new TransactionScope())
            {
                target.StoreObservations(Reading());
                // Inside the open scope the send is held, so the folder is still empty.
                Assert.Empty(Messages());
                scope.Complete();
            }
            IotEntity sent = Assert.Single(Messages());
            Assert.Equal("bin7", sent.Pid);
            Assert.Equal("75", sent.Properties[0].Observations[0].Value);

            using (var scope = new TransactionScope())
            {
                new MsmqDataTargetImplementation(@".\private$\observations").StorePropertyObservations("fillLevel", Reading().Properties[0].Observations.ToArray());
                scope.Complete();
            }
            IotEntity[] both = Messages();
            Assert.Equal(2, both.Length);
            Assert.Equal("", both[1].Pid);
            Assert.Equal("fillLevel", both[1].Properties[0].Id);
        }

        [Fact]
        public void ScopeNotCompletedLeavesNoMessage()
        {
            var target = new MsmqDataTargetImplementation(@".\private$\observations");
            // The scope is disposed without Complete, so it rolls back and the held send is
            // dropped.
            using (new TransactionScope())
                target.StoreObservations(Reading());
            Assert.Empty(Messages());
        }

        [Fact]
        public void EachTargetSendsToItsOwnQueue()
        {
            var target = new MsmqDataTargetImplementation(@".\private$\observations");
            // A second target with another path gets its own folder; its creation must not divert
            // the first target's sends, which still land only in the observations folder.
            new MsmqDataTargetImplementation(@".\private$\other");
            using (var scope = new TransactionScope())
            {
                target.StoreObservations(Reading());
                scope.Complete();
            }
            Assert.Single(Messages());
        }
    }
}
