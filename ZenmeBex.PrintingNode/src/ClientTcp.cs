/*
 * Asks a client for a release decision over TCP, using the same handshake, ping and allocation
 * exchange as the pipe version. AskClient resolves the target with GetIpAddressFromInfo and
 * connects on port 14262. It frames messages with a MessageParser built without a stream, which is
 * used here only to build and parse byte buffers. ReceiveDataFromServer gathers one reply's bytes
 * before parsing them. Errors go to the console and leave Release false, and a still-connected
 * socket is shut down at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Permissions;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.InterOp;

namespace ZenmeBex.PrintingNode
{
	internal class ClientTcp
	{
		private readonly Logger _log = LogManager.GetCurrentClassLogger();


		public ClientDecision AskClient(string hostname, string ip, IEnumerable<Device> devices)
		{
			var decision = new ClientDecision();
			Socket sender = null;
			try
			{
				// The TCP connect permission is demanded before any address lookup; if the demand
				// throws, no connection is tried and the decision stays false.
				var socketPermission = new SocketPermission(NetworkAccess.Connect, TransportType.Tcp, "", -1);
				socketPermission.Demand();
				var ipAddress = GetIpAddressFromInfo(hostname, ip);

				if (ipAddress != null)
				{
					var endpoint = new IPEndPoint(ipAddress, 14262);
					sender = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					sender.NoDelay = false;
					sender.Connect(endpoint);

					var parser = new MessageParser(null);

					var buffer = parser.CreateMessage(new PipeMessage()
					{
						Operation = PipeOperation.Handshake,
						Data = FormatDevices(devices)
					});

					var bytesSent = sender.Send(buffer.ToArray());
					Console.WriteLine("Sent {0} bytes", bytesSent);

					var reading = true;
					while (reading)
					{
						var msg = ReceiveDataFromServer(sender, parser);

						Console.WriteLine("Received message: {0}", msg.Operation);

						if (msg.Operation == PipeOperation.Ping)
						{
							sender.Send(parser.CreateMessage(new PipeMessage { Operation = PipeOperation.Ping, Data = FormatDevices(devices) }));
						}
						else if (msg.Operation == PipeOperation.Allocation)
						{
							reading = false;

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
				else
				{
					_log.Error("Cannot resolve: {0} / {1}", hostname, ip);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: {0}", e);
			}
			finally
			{
				if (sender != null && sender.Connected)
				{
					sender.Shutdown(SocketShutdown.Both);
					sender.Close();
				}
			}
			return decision;
		}

		/// <summary>
		/// Blocks on one Receive, then keeps reading only while bytes are already pending, and
		/// parses everything collected as a single message. Returns null if reading or parsing
		/// throws.
		/// </summary>
		private static PipeMessage ReceiveDataFromServer(Socket senderSock, MessageParser parser)
		{
			try
			{
				var received = new List<byte>();
				var buffer = new byte[1024];
				var dataLen = senderSock.Receive(buffer);
				for (var i = 0; i < dataLen; i++)
				{
					received.Add(buffer[i]);
				}

				while (senderSock.Available > 0)
				{
					dataLen = senderSock.Receive(buffer);
					for (var i = 0; i < dataLen; i++)
					{
						received.Add(buffer[i]);
					}
				}

				return parser.Parse(received);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error during reading response: {0}", e);
			}
			return null;
		}

		public string FormatDevices(IEnumerable<Device> devices)
		{
			return string.Join(";", devices.Select(e => string.Format("{0},{1}", e.Ip, e.Name)));
		}

		/// <summary>
		/// Prefers the hostname: when it resolves, its first IPv4 address replaces the parsed ip.
		/// When resolution throws or finds no IPv4 address, the parsed ip is kept. With both inputs
		/// empty, the result is null and AskClient logs an error.
		/// </summary>
		private IPAddress GetIpAddressFromInfo(string hostname, string ip)
		{
			var ipAddress = !string.IsNullOrEmpty(ip) ? IPAddress.Parse(ip) : null;
			if (!string.IsNullOrEmpty(hostname))
			{
				// try to resolve hostname
				try
				{
					ipAddress =
						Dns.GetHostEntry(hostname).AddressList.First(
							e => e.AddressFamily == AddressFamily.InterNetwork);

					_log.Trace("Hostname {0} was resolved. Using IP: {1}", hostname, ipAddress);
				}
				catch
				{
					_log.Trace("DNS resolve failed.. using IP {0}", ip);
				}
			}
			else
			{
				_log.Trace("Hostname unknown. Using IP: {0}", ipAddress);
			}
			return ipAddress;
		}
	}
}
