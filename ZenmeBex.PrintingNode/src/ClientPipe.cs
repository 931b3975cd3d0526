/*
 * Asks a client machine over a named pipe whether a held print job should be released, and on
 * which device. AskClient connects through CreateClient and sends a handshake with the device list
 * built by FormatDevices. It then loops over incoming messages: each ping is answered with the
 * device list again, and the first allocation message ends the loop and fills the returned
 * ClientDecision. Any failure leaves Release false, and a pipe that was opened is closed on every
 * path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.InterOp;

namespace ZenmeBex.PrintingNode
{
	internal class ClientPipe
	{
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Release stays false unless an allocation arrives whose first field is "1"; an empty
		/// device set skips contacting the client at all.
		/// </summary>
		public ClientDecision AskClient(string hostname, ISet<Device> devices)
		{
			var decision = new ClientDecision();
			if (devices.Count == 0)
			{
				_log.Warn("There are no last used devices. Holding job for online mode....");
			}
			else
			{
				NamedPipeClientStream pipeStream = null;
				try
				{
					pipeStream = CreateClient(hostname);

					var parser = new MessageParser(pipeStream);

					parser.Write(new PipeMessage
					{
						Operation = PipeOperation.Handshake,
						Data = FormatDevices(devices)
					});

					// Only an allocation message ends this loop; any other operation is read and
					// ignored, and reading continues.
					var reading = true;
					while (reading)
					{
						var msg = parser.Read();
						if (msg.Operation == PipeOperation.Ping)
						{
							parser.Write(new PipeMessage { Operation = PipeOperation.Ping, Data = FormatDevices(devices) });
						}
						else if (msg.Operation == PipeOperation.Allocation)
						{
							reading = false;

							// Allocation data has the form "release;ip": "1;A" gives Release true
							// and Ip "A", while "0" alone gives Release false and leaves Ip null.
							var hData = msg.Data.Split(';');
							decision.Release = hData[0] == "1";
							if (hData.Length > 1)
							{
								decision.Ip = hData[1];
							}
						}
					}
					_log.Debug("Client decision: release: {0}, ip: {1}", decision.Release, decision.Ip);
				}
				catch (TimeoutException)
				{
					_log.Warn("Cannot connect to client. Holding job for online mode...");
					decision.Release = false;
				}
				catch (Exception e)
				{
					_log.Warn("Error during communication with client...", e);
					decision.Release = false;
				}
				finally
				{
					if (pipeStream != null)
					{
						pipeStream.Close();
						pipeStream.Dispose();
					}
				}
			}
			return decision;
		}

		/// <summary>
		/// Tries each TokenImpersonationLevel value in enum order and returns the first pipe that
		/// connects. A level refused with UnauthorizedAccessException clears the stream so the loop
		/// moves on to the next level. If every level is refused, it returns null. Other
		/// exceptions, such as a connect timeout, propagate to AskClient.
		/// </summary>
		private NamedPipeClientStream CreateClient(string hostname)
		{
			var tt = Enum.GetValues(typeof(TokenImpersonationLevel)).GetEnumerator();
			NamedPipeClientStream pipeStream = null;

			while (pipeStream == null && tt.MoveNext())
			{
				try
				{
					var pipeSecurity = new PipeSecurity();
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.AnonymousSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.LocalSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.NetworkSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.NullSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.ServiceSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
					
					pipeStream = new NamedPipeClientStream(hostname, "zenmebex", PipeAccessRights.FullControl, PipeOptions.WriteThrough, (TokenImpersonationLevel)tt.Current, HandleInheritability.None);
					pipeStream.Connect(500);
					_log.Info("Success: {0}", tt.Current);
				}
				catch (UnauthorizedAccessException e)
				{
					_log.Warn("exception for {0}: {1}, ({2})", tt.Current, e, pipeStream == null);
					pipeStream = null;
				}
			}
			return pipeStream;
		}

		/// <summary>
		/// Joins "ip,name" pairs with ';', so two devices give "A,P1;B,P2" and an empty set gives
		/// an empty string.
		/// </summary>
		public string FormatDevices(ISet<Device> devices)
		{
			return string.Join(";", devices.Select(e => string.Format("{0},{1}", e.Ip, e.Name)));
		}
	}
}
