/*
 * Exercises the file transfer agent and service end to end over the in-process direct RPC
 * transport. Each test instance registers two services, "files" and "closed", starts a direct
 * server under a unique name, connects a client to it, and writes 10,500 seeded random bytes to a
 * temp file for sending. TransferRecorder turns the events of both services into strings.
 * ProxyRecordingAgent captures the service proxy that the client hands to an agent, so a test can
 * wrap that proxy in SpoilingFiletransfer and build its own agent on top of it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer;
using AgentCodes = de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedEvent.Codes;
using FiletransferAgent = de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgent;
using FiletransferFailedException = de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException;
using de.cyteren.com.rpc.services.filetransfer.service;
using ikvm.@internal;
using Xunit;

namespace Backend.Tests
{
    public class TransferRecorder : FiletransferServiceEventListenerHelper
    {
        /// <summary>
        /// Each event adds one string in the order it arrives, and the tests compare the whole
        /// list.
        /// </summary>
        public readonly List<string> events = new List<string>();
        public IncomingFile completed;
        public string failure;
        public override void onRequest(FiletransferRequestedEvent e) => events.Add("requested " + e.getFile().getFilename());
        public override void onStart(FiletransferStartedEvent e) => events.Add("started");
        /// <summary>
        /// Keeps the finished file so the test can read back the bytes the service stored.
        /// </summary>
        public override void onCompletion(FiletransferCompletedEvent e) { events.Add("completed"); completed = e.getFile(); }
        public override void onFailure(FiletransferFailedEvent e) { events.Add("failed"); failure = e.getReason(); }
    }

    /// <summary>Records the service proxy that the client hands to the agent.</summary>
    public class ProxyRecordingAgent : FiletransferAgent
    {
        public RpcFiletransfer proxy;
        /// <summary>
        /// Stores the proxy before passing it to the base implementation; the cast throws if the
        /// client hands over anything other than an RpcFiletransfer.
        /// </summary>
        public override void setProxy(object proxy) { this.proxy = (RpcFiletransfer)proxy; base.setProxy(proxy); }
    }

    /// <summary>Passes calls on, spoiling the block or the file digest on the way; notes each block's number and length.</summary>
    public class SpoilingFiletransfer : java.lang.Object, RpcFiletransfer
    {
        private readonly RpcFiletransfer target;
        private readonly bool spoilBlock;
        public readonly List<string> blocks = new List<string>();
        public SpoilingFiletransfer(RpcFiletransfer target, bool spoilBlock) { this.target = target; this.spoilBlock = spoilBlock; }
        public string initializeTransfer(string description, string name, string mime, string size, string digest) => target.initializeTransfer(description, name, mime, size, digest);
        /// <summary>
        /// The recorded length is that of the block as sent, before any spoiling, so the third
        /// block of the test file is noted as "3:2500".
        /// </summary>
        public bool sendBlock(string id, int number, byte[] block, byte[] digest) { blocks.Add(number + ":" + block.Length); return target.sendBlock(id, number, spoilBlock ? Spoil(block) : block, digest); }
        /// <summary>
        /// With spoilBlock false, only this final digest is altered, so every block passes and the
        /// mismatch shows at finish; with spoilBlock true, the digest passes through untouched.
        /// </summary>
        public bool finishTransfer(string id, byte[] digest) => target.finishTransfer(id, spoilBlock ? digest : Spoil(digest));
        /// <summary>
        /// Flips all bits of the first byte of a clone, so the caller's array is left unchanged; an
        /// empty array throws IndexOutOfRangeException.
        /// </summary>
        private static byte[] Spoil(byte[] bytes) { byte[] copy = (byte[])bytes.Clone(); copy[0] ^= 0xFF; return copy; }
    }

    public class FiletransferTests : IDisposable
    {
        private static int serverCount;
        /// <summary>
        /// Interlocked gives each test instance a distinct name, e.g. "test.files.3", because the
        /// client finds its server through a token built from this name.
        /// </summary>
        private readonly string serverName = "test.files." + Interlocked.Increment(ref serverCount);
        private readonly TransferRecorder recorder = new TransferRecorder();
        private readonly DirectRpcServer server;
        private readonly DirectRpcClient client;
        private readonly string path = System.IO.Path.GetTempFileName();
        private readonly byte[] content = new byte[10500];

        public FiletransferTests()
        {
            RpcProcessorRegistry registry = new RpcProcessorRegistry();
            // The two services differ only in name and in the boolean argument; the "closed"
            // service's test shows that it refuses transfers.
            FiletransferService open = new FiletransferService("files", false, 60000L), closed = new FiletransferService("closed", true, 60000L);
            // Both services share one recorder, so events from either service land in the same
            // list.
            open.addEventListener(recorder);
            closed.addEventListener(recorder);
            registry.registerService(open);
            registry.registerService(closed);
            server = DirectRpcServer.createWithServerName(serverName);
            server.setRegistry(registry);
            server.startup();
            client = DirectRpcClient.createWithDefaultAndCallbackServer(new DirectTransportToken(serverName), null);
            // A fixed seed gives the same content on every run.
            new Random(7).NextBytes(content);
            System.IO.File.WriteAllBytes(path, content);
        }

        public void Dispose()
        {
            server.shutdown();
            System.IO.File.Delete(path);
        }

        /// <summary>
        /// Creates an agent only to get the real service proxy that the client gives it.
        /// </summary>
        private RpcFiletransfer Proxy(string service) => ((ProxyRecordingAgent)client.createRpcAgent(service, ClassLiteral<ProxyRecordingAgent>.Value)).proxy;

        /// <summary>
        /// Sends the temp file described as "scan" and returns the thrown exception so the caller
        /// can check its reason code.
        /// </summary>
        private FiletransferFailedException Fails(FiletransferAgent agent) => Assert.Throws<FiletransferFailedException>(() => agent.sendFile("scan", new java.io.File(path)));

        // Job 6
        [Fact]
        public void AgentSendsFileInBlocksAndServiceStoresIt()
        {
            FiletransferAgent agent = (FiletransferAgent)client.createRpcAgent("files", ClassLiteral<FiletransferAgent>.Value);
            agent.sendFile("scan", new java.io.File(path));
            Assert.Equal(new[] { "requested " + System.IO.Path.GetFileName(path), "started", "completed" }, recorder.events);
            Assert.Equal(content, System.IO.File.ReadAllBytes(recorder.completed.getFile().getAbsolutePath()));

            recorder.events.Clear();
            SpoilingFiletransfer spoiling = new SpoilingFiletransfer(Proxy("files"), false);
            Assert.Equal(AgentCodes.FILE_CORRUPT, Fails(new FiletransferAgent(spoiling)).getReasonCode());
            // Numbered blocks of 4000 bytes, the last one only as long as what is left.
            Assert.Equal(new[] { "1:4000", "2:4000", "3:2500" }, spoiling.blocks);
            Assert.Equal(new[] { "requested " + System.IO.Path.GetFileName(path), "started", "failed" }, recorder.events);
            // The service records the digest mismatch as its failure reason, while the agent
            // reports FILE_CORRUPT.
            Assert.Equal("The file digest failed.", recorder.failure);
        }

        [Fact]
        public void SpoiledBlockIsRejected()
        {
            // A spoiled block sent with its original digest makes the service refuse the block,
            // which the agent reports as ABORTED_BY_SERVER rather than FILE_CORRUPT.
            Assert.Equal(AgentCodes.ABORTED_BY_SERVER, Fails(new FiletransferAgent(new SpoilingFiletransfer(Proxy("files"), true))).getReasonCode());
        }

        [Fact]
        public void ServiceDenyingByDefaultRefusesTransfer()
        {
            Assert.Equal(AgentCodes.DENIED_BY_SERVER, Fails((FiletransferAgent)client.createRpcAgent("closed", ClassLiteral<FiletransferAgent>.Value)).getReasonCode());
            // Only the request is recorded: the refusal comes before any started or failed event.
            Assert.Equal(new[] { "requested " + System.IO.Path.GetFileName(path) }, recorder.events);
        }

        [Fact]
        public void BlockForUnknownTransferIsRefused()
        {
            // An id that initializeTransfer never returned gets false instead of an exception.
            Assert.False(Proxy("files").sendBlock("no-such-id", 1, new byte[] { 1 }, new byte[] { 1 }));
        }
    }
}
