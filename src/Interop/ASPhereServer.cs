/*
 * Lets separate copies of the program talk to one running instance through .NET Remoting. The
 * instance acting as server publishes an ASPhereServer object, and others connect to it to open
 * new documents or bring its main window forward. A client also registers a callback through a
 * local EventProxy; when the server shuts down it raises ServerClosed, and each client either
 * takes over as server or reconnects. Windows 9x-family systems use TCP on a fixed local port and
 * other systems use named IPC channels, with matching object URLs on both sides.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using ASPhere.Files;
using ASPhere.Utils;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Collections.Specialized;
using ASPhere.Forms;

namespace ASPhere.Interop {
	public class ASPhereServer : MarshalByRefObject {
		public int ProcessId {
			get { return Process.GetCurrentProcess().Id; }
		}

		public void NewConfigDocument() {
			// If no main form is found the call does nothing; otherwise creating the file and
			// activating the window go through SafeInvoke.
			MainForm mainForm = Utils.Utils.FindMainForm();
			if (mainForm != null) {
				mainForm.SafeInvoke(new MethodInvoker(() => {
					mainForm.CreateNewFile(Files.DocumentFiles.FileType.WebConfig);
					mainForm.Activate();
				}));
			}
		}

		public void NewXmlDocument() {
			MainForm mainForm = Utils.Utils.FindMainForm();
			if (mainForm != null) {
				mainForm.SafeInvoke(new MethodInvoker(() => {
					mainForm.CreateNewFile(Files.DocumentFiles.FileType.XML);
					mainForm.Activate();
				}));
			}
		}

		public void NewTextDocument() {
			MainForm mainForm = Utils.Utils.FindMainForm();
			if (mainForm != null) {
				mainForm.SafeInvoke(new MethodInvoker(() => {
					mainForm.CreateNewFile(Files.DocumentFiles.FileType.Text);
					mainForm.Activate();
				}));
			}
		}

		public void Activate() {
			MainForm mainForm = Utils.Utils.FindMainForm();
			if (mainForm != null) {
				mainForm.SafeInvoke(new MethodInvoker(() => {
					mainForm.Activate();
				}));
			}
		}

		public string GetExecutablePath() {
			return Application.ExecutablePath;
		}

		private ClosedHandler closed;

		/// <summary>
		/// Subscriptions are added without a lock: the combined delegate is stored only if the
		/// field still holds the value it was built from, otherwise the loop reads again and
		/// retries.
		/// </summary>
		public event ClosedHandler ServerClosed {
			add {
				ClosedHandler origValue;
				ClosedHandler newValue;
				do {
					origValue = closed;
					newValue = (ClosedHandler)Delegate.Combine(origValue, value);                    
				}
				while (Interlocked.CompareExchange(ref closed, newValue, origValue) != origValue);
			}
			remove {
				ClosedHandler origValue;
				ClosedHandler newValue;
				do {
					origValue = closed;
					newValue = (ClosedHandler)Delegate.Remove(origValue, value);
				}
				while (Interlocked.CompareExchange(ref closed, newValue, origValue) != origValue);
			}
		}

		private bool isClosed = false;
		public bool IsClosed {
			get { return isClosed; }
			internal set { isClosed = value; }
		}

		public ASPhereServer() {
		}

		/// <summary>
		/// Returning null gives the remoted object an unlimited lease, so it is not collected while
		/// clients hold proxies to it.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

		internal void OnServerClosed() {
			if (closed != null) {
				ClosedHandler handler = null;
				// Each subscriber is called on its own, so one that throws is unsubscribed and the
				// rest are still notified.
				foreach (var subscriber in closed.GetInvocationList()) {
					try {
						handler = (ClosedHandler)subscriber;
						handler();
					}
					catch (Exception) {
						this.ServerClosed -= handler;
					}
				}
			}
		}
	}

	/// <summary>
	/// Lives in the client process and is handed to the server as the callback target, so the
	/// server's event calls back across the channel into this object, which then raises its own
	/// local event.
	/// </summary>
	public class EventProxy : MarshalByRefObject {
		private ClosedHandler closed;

		public event ClosedHandler ServerClosed {
			add {
				ClosedHandler origValue;
				ClosedHandler newValue;
				do {
					origValue = closed;
					newValue = (ClosedHandler)Delegate.Combine(origValue, value);
				}
				while (Interlocked.CompareExchange(ref closed, newValue, origValue) != origValue);
			}
			remove {
				ClosedHandler origValue;
				ClosedHandler newValue;
				do {
					origValue = closed;
					newValue = (ClosedHandler)Delegate.Remove(origValue, value);
				}
				while (Interlocked.CompareExchange(ref closed, newValue, origValue) != origValue);
			}
		}

		public void LocallyHandleClosedEvent() {
			if (closed != null) {
				closed();
			}
		}

		public override object InitializeLifetimeService() {
			return null;
		}
	}

	public static class InterProcessClient {
		private static IChannel channel = null;
		private static ASPhereServer asphereServer = null;
		private static EventProxy eventProxy = null;

		/// <summary>
		/// Returns the server proxy, or null if anything fails; in that case the client channel is
		/// unregistered again.
		/// </summary>
		public static ASPhereServer ConnectToServer() {
			try {
				ListDictionary channelProps = new ListDictionary();
				channelProps.Add("name", "ASPhere");
				channelProps.Add("secure", "false");
				channelProps.Add("exclusiveAddressUse", "false");
				if (Environment.OSVersion.Platform == PlatformID.Win32Windows) {
					// Port 0 lets the client channel listen on any free port for the server's
					// callbacks.
					channelProps.Add("port", 0);
					channelProps.Add("rejectRemoteRequests", "true");
					channel = new TcpChannel(channelProps, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider() {
						TypeFilterLevel = TypeFilterLevel.Full
					});
				}
				else {
					Random r = new Random();
					var random = r.Next(60000) - 1024;
					channelProps.Add("portName", "asphere" + random.ToString());
					channel = new IpcChannel(channelProps, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider() {
						TypeFilterLevel = TypeFilterLevel.Full
					});
				}
				ChannelServices.RegisterChannel(channel, false);

				// Activator.GetObject only builds a proxy; the first real remote call is the event
				// subscription below, so an absent server shows up as an exception there and lands
				// in the catch.
				GetRemoteObject();

				eventProxy = new EventProxy();
				eventProxy.ServerClosed += new ClosedHandler(proxy_ServerClosed);
				asphereServer.ServerClosed += new ClosedHandler(eventProxy.LocallyHandleClosedEvent);

				return asphereServer;
			}
			catch {
				if (Array.IndexOf(ChannelServices.RegisteredChannels, channel) >= 0)
					ChannelServices.UnregisterChannel(channel);
				return null;
			}
		}

		private static void GetRemoteObject() {
			if (Environment.OSVersion.Platform == PlatformID.Win32Windows) {
				asphereServer = (ASPhereServer)Activator.GetObject(
					typeof(ASPhereServer),
					"tcp://127.0.0.1:18085/" + Utils.Utils.InstanceString
				);
			}
			else {
				asphereServer = (ASPhereServer)Activator.GetObject(
					typeof(ASPhereServer),
					"ipc://" + Utils.Utils.InstanceString + "/RemoteObject.rem"
				);
			}
		}

		/// <summary>
		/// Runs when the server reports shutdown. If it is really closed, this process drops its
		/// client channel and starts serving itself; otherwise it fetches a fresh proxy and
		/// subscribes again. Any exception is swallowed.
		/// </summary>
		private static void proxy_ServerClosed() {
			try {
				asphereServer.ServerClosed -= new ClosedHandler(eventProxy.LocallyHandleClosedEvent);
				if (asphereServer.IsClosed) {
					ChannelServices.UnregisterChannel(channel);
					InterProcessServer.Instance.Initialize();
					eventProxy.ServerClosed -= new ClosedHandler(proxy_ServerClosed);
				}
				else {
					GetRemoteObject();
					asphereServer.ServerClosed += new ClosedHandler(eventProxy.LocallyHandleClosedEvent);
				}
			}
			catch {
			}
		}
	}

	public class InterProcessServer {

		private static readonly InterProcessServer instance;

		static InterProcessServer()
		{
			instance = new InterProcessServer();
		}

		public InterProcessServer()
		{
		}

		ASPhereServer internalServer = new ASPhereServer();
		System.Runtime.Remoting.ObjRef internalRef;

		public static InterProcessServer Instance
		{
			get { return instance; }
		}

		private IChannel channel;

		/// <summary>
		/// The published name and port match the URLs GetRemoteObject builds: the TCP object sits
		/// at port 18085 under InstanceString, and the IPC channel is named InstanceString with the
		/// object at RemoteObject.rem.
		/// </summary>
		public void Initialize() {
			ListDictionary channelProps = new ListDictionary();
			channelProps.Add("rejectRemoteRequests", "true");
			channelProps.Add("secure", "false");
			channelProps.Add("exclusiveAddressUse", "false");
			if (Environment.OSVersion.Platform == PlatformID.Win32Windows) {
				channelProps.Add("port", 18085);
				channel = new TcpChannel(channelProps, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider() {
					TypeFilterLevel = TypeFilterLevel.Full
				});
				ChannelServices.RegisterChannel(channel, false);
				internalRef = RemotingServices.Marshal(internalServer, Utils.Utils.InstanceString);
			}
			else {
				channelProps.Add("portName", Utils.Utils.InstanceString);
				channel = new IpcChannel(channelProps, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider() {
					TypeFilterLevel = TypeFilterLevel.Full
				});
				ChannelServices.RegisterChannel(channel, false);
				internalRef = RemotingServices.Marshal(internalServer, "RemoteObject.rem");
			}
		}

		/// <summary>
		/// IsClosed is set before OnServerClosed runs, so it already reads true when subscribers
		/// are notified.
		/// </summary>
		public void Uninitialize() {
			if (channel != null) {
				ChannelServices.UnregisterChannel(channel);
			}
			RemotingServices.Disconnect(internalServer);
			internalServer.IsClosed = true;
			internalServer.OnServerClosed();
		}
	}
}
