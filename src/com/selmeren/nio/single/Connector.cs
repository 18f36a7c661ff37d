/*
 * Unity coroutine that connects a NetworkPoint to the address and port read from Defaults. Each
 * attempt opens a TcpClient, attaches it to the point's connection, clears the broken flag and
 * registers the point with the MsgReader. With reconnect on, it checks once a second until the
 * point turns broken, waits 10 s, closes the old channel and tries again. With reconnect off, it
 * makes a single attempt and stops.
 */
using System;
using Thread = System.Threading.Thread;
using System.Collections;
using System.Net.Sockets;

namespace com.selmeren.nio.single
{

	using Logger = com.selmeren.util.Logger;
	using Defaults = com.selmeren.util.Defaults;
	using Env = com.selmeren.client.Env;

	public class Connector
	{
		private readonly string addressKey;
		private readonly string portKey;
		private readonly MsgReader reader;
		private readonly NetworkPoint context;
		private readonly Defaults defaults;
		private readonly string name;
		/// <summary>
		/// Starts true, so isAlive reports false until start() runs.
		/// </summary>
		private volatile bool Stop = true;
		private volatile bool reconnectAtDisconnect = false;

		public Connector(string name, bool reconnectAtDisconnect,string addressKey, string portKey, MsgReader reader, NetworkPoint context, Defaults defaults)
		{
			this.defaults = defaults;
			this.name = name;
			this.reconnectAtDisconnect = reconnectAtDisconnect;
			this.addressKey = addressKey;
			this.portKey = portKey;
			this.reader = reader;
			this.context = context;
		}

		public virtual void start()
		{
			Stop = false;
			// The coroutine runs on the client's Unity behaviour, and its yields wait without
			// blocking it. The TcpClient constructor itself connects synchronously.
			Env.GetClient().parentBehaviour.StartCoroutine(runConnector());
		}

		public virtual void stop()
		{
			Stop = true;
		}

		public virtual IEnumerator runConnector()
		{
			while(!Stop){
				string addr = defaults.getString(addressKey, null);
				TcpClient channel = null;
				// A missing address skips connecting this round, but the reconnect wait below
				// still applies.
				if (addr != null)
				{
					try
					{
						channel = new TcpClient(addr, defaults.getInt(portKey));
						Logger.info("Connected to: ", addr);
						context.getConnection().setChannel(channel);
						context.setBroken(false);
						reader.register(context);
					}
					catch (Exception e)
					{
						// Failure is only reported to the point; the reconnect wait below decides
						// when to retry.
						context.onConnectionFailed(e.Message);
					}
				}

				if (reconnectAtDisconnect)
				{
					// Starting at true means a failure reading the flag skips the once-a-second
					// loop and goes straight to the 10 s pause.
					bool broken = true;
					try{
						broken = context.isBroken();
					}
					catch (Exception e)
					{
					}
					while (!broken && reconnectAtDisconnect)
					{
						yield return new UnityEngine.WaitForSeconds(1.0f);
						try{
							broken = context.isBroken();
						}catch(Exception e){
							broken = true;
						}
					}

					if (reconnectAtDisconnect)
					{
						// A fixed 10 s pause before the next attempt, taken after a disconnect and
						// also after a failed connect.
						yield return new UnityEngine.WaitForSeconds(10.0f);
					}

					if (reconnectAtDisconnect && channel!=null)
					{
						try
						{
							channel.Close();
						}
						catch (Exception e)
						{
						}
					}
				}
				// With reconnect off, the loop ends after this one attempt.
				if(!reconnectAtDisconnect)
					Stop = true;
			}
		}

		public virtual void setReconnectAtDisconnect(bool reconnectAtDisconnect)
		{
			this.reconnectAtDisconnect = reconnectAtDisconnect;
		}

		public virtual bool isReconnectAtDisconnect()
		{
			return reconnectAtDisconnect;
		}

		/// <summary>
		/// Only sets the flag. The coroutine ends the next time it reaches the outer loop test,
		/// which can be after its current waits.
		/// </summary>
		public virtual void OnDestroy()
		{
			Stop = true;
		}

		public bool isAlive()
		{
			return !Stop;
		}
	}
}
