/*
 * Sends a fax through the UCP server in two stages. First the fax number and optional id are
 * registered with the server, which returns a server fax id. Then the optional text file and the
 * PDF are uploaded under that id through a FiletransferAgent. sendFax does both stages on the
 * caller's thread. sendFaxAsync returns the id after the first stage and starts a new thread
 * running SendFaxFilesRunnable for the uploads; that thread reaches the private upload code
 * through transferFaxFiles and logs failures through getLog. If the server returns an empty or
 * null id, no file is sent.
 */
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v21.client.impl
{
    public class SendFaxHelper : java.lang.Object
    {
        private static global::org.apache.commons.logging.Log log;
        private UcpServerProvider ucpServerProvider;
        
        /// <summary>
        /// A null provider is rejected here. The server itself is not cached: every server call
        /// asks the provider for it again.
        /// </summary>
        public SendFaxHelper(UcpServerProvider ucpServerProvider) {
            global::org.apache.commons.lang.Validate.notNull(ucpServerProvider, "ucpServerProvider=null");
            this.ucpServerProvider = ucpServerProvider;
        }
        
        /// <summary>
        /// Blocks until both stages finish, and exceptions from either stage reach the caller. Only
        /// the fax number and PDF are required; the text file is optional. Returns the server's id
        /// even when it is empty, in which case nothing was uploaded.
        /// </summary>
        public virtual string sendFax(string faxNumber, string faxId, string textFilename, string pdfFilename, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            org.apache.commons.lang.Validate.notEmpty(faxNumber, "faxNumber=empty");
            org.apache.commons.lang.Validate.notEmpty(pdfFilename, "pdfFilename=empty");
            string serverFaxId = sendFax(faxNumber, faxId);
            if (!org.apache.commons.lang.StringUtils.isEmpty(serverFaxId)) {
                sendFaxFilesToServer(pdfFilename, textFilename, serverFaxId, listener);
            }
            return serverFaxId;
        }
        
        /// <summary>
        /// Runs the same first stage, but each call starts its own thread for the uploads. The id
        /// can therefore come back before any file arrives, and upload failures are only logged,
        /// not thrown. The listener is the caller's only view of upload progress.
        /// </summary>
        public virtual string sendFaxAsync(string faxNumber, string faxId, string textFilename, string pdfFilename, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            org.apache.commons.lang.Validate.notEmpty(faxNumber, "faxNumber=empty");
            org.apache.commons.lang.Validate.notEmpty(pdfFilename, "pdfFilename=empty");
            string serverFaxId = sendFax(faxNumber, faxId);
            if (!org.apache.commons.lang.StringUtils.isEmpty(serverFaxId)) {
                global::java.lang.Thread t = new global::java.lang.Thread(new SendFaxFilesRunnable(this, pdfFilename, textFilename, serverFaxId, listener));
                t.start();
            }
            return serverFaxId;
        }
        
        /// <summary>
        /// Lets SendFaxFilesRunnable, a separate class, call the private upload method.
        /// </summary>
        internal static void transferFaxFiles(global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper helper, string pdfFilename, string textFilename, string serverFaxId, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            helper.sendFaxFilesToServer(pdfFilename, textFilename, serverFaxId, listener);
        }
        
        internal static global::org.apache.commons.logging.Log getLog() {
            return log;
        }
        
        /// <summary>
        /// The text file goes first, then the PDF, both under the same server id. If the text
        /// upload throws, the PDF is never sent.
        /// </summary>
        private void sendFaxFilesToServer(string pdfFilename, string textFilename, string serverFaxId, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            if (!org.apache.commons.lang.StringUtils.isEmpty(textFilename)) {
                sendFileToServer(textFilename, serverFaxId, listener);
            }
            sendFileToServer(pdfFilename, serverFaxId, listener);
        }
        
        /// <summary>
        /// A null faxId is sent as an empty string, so sendFax("123", null) calls the server with
        /// ("123", "").
        /// </summary>
        private string sendFax(string faxNumber, string faxId) {
            org.apache.commons.lang.Validate.notEmpty(faxNumber, "faxNumber=empty");
            faxId = (faxId == null) ? "" : faxId;
            return this.ucpServerProvider.getUcpServer().sendFax(faxNumber, faxId);
        }
        
        /// <summary>
        /// A fresh agent is built for each file, so with a text file and a PDF the listener is
        /// attached twice and receives events from two separate transfers. A null server id is sent
        /// as an empty string.
        /// </summary>
        private void sendFileToServer(string filename, string serverFaxId, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            org.apache.commons.lang.Validate.notEmpty(filename, "filename=empty");
            serverFaxId = (serverFaxId == null) ? "" : serverFaxId;
            global::java.io.File file = new global::java.io.File(filename);
            global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgent sender = new global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgent(ucpServerProvider.getUcpServer());
            if (listener != null) {
                sender.addEventListener(listener);
            }
            sender.sendFile(serverFaxId, file);
        }
        
        static SendFaxHelper() {
            log = LogFactory.getLog(ikvm.@internal.ClassLiteral<SendFaxHelper>.Value);
        }
    }

    
    /// <summary>
    /// Holds the upload arguments so the worker thread can send the files after sendFaxAsync has
    /// returned.
    /// </summary>
    internal sealed class SendFaxFilesRunnable : java.lang.Object, java.lang.Runnable {
        internal global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper helper;
        internal string pdfFilename;
        internal string textFilename;
        internal string serverFaxId;
        internal global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener;
        
        internal SendFaxFilesRunnable(global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper helper, string pdfFilename, string textFilename, string serverFaxId, global::de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener) {
            this.helper = helper;
            this.pdfFilename = pdfFilename;
            this.textFilename = textFilename;
            this.serverFaxId = serverFaxId;
            this.listener = listener;
        }
        
        public void run() {
            try {
                global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper.transferFaxFiles(helper, pdfFilename, textFilename, serverFaxId, listener);
            }
            catch (global::System.Exception t) {
                global::java.lang.Exception ex;
                // The caught exception is mapped to its Java form. Java exceptions are logged at
                // info and end the thread quietly; anything else, such as a Java Error, is
                // rethrown on the worker thread.
                if ((ex = global::ikvm.runtime.Util.mapException(t) as global::java.lang.Exception) != null) {
                    global::de.cyteren.integration.uci.v21.client.impl.SendFaxHelper.getLog().info("sendFaxAsync: Could not transfer fax file to server.", ex);
                } else {
                    throw;
                }
            }
        }
    }

}
