/*
 * Worker loop. Each pass takes a ready NetworkPoint from the InstructionQueue, processes up to
 * five of its queued commands, flushes its connection's output, and returns the point through
 * iq.unlock. Each command is taken under the queue lock but processed outside it, so producers can
 * keep adding while a message is handled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

namespace com.selmeren.nio
{

	using Logger = com.selmeren.util.Logger;

	public class Worker
	{

		private readonly string name;
		private readonly InstructionQueue iq;
		private readonly bool useOwnDBConnection;
		private Thread thread = null;
		/// <summary>
		/// Cleared by stop(); the loop exits after finishing its current pass.
		/// </summary>
		private bool _run = true;


		public Worker(string name, InstructionQueue iq, bool useOwnDBConnection)
		{
			this.name = name;
			this.iq = iq;
			this.useOwnDBConnection = useOwnDBConnection;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void start()
		{
			if (thread == null)
			{
				thread = new Thread(new ThreadStart(this.run));
				thread.Name = "Worker";
				thread.IsBackground = true;
				thread.Start();
			}
		}

		public virtual void run()
		{
			NetworkPoint np = null;
			NetworkPoint.Queue queue;
			Cmd cmd = null;
			if (useOwnDBConnection)
			{
			}
			while (_run)
			{
				try
				{
					np = iq.get();
					if (np != null)
					{
						queue = np.queue;
						// At most five messages per turn, so one busy point cannot keep a worker
						// while other points wait.
						for (int x = 0; x < 5; x++)
						{
							lock (queue)
							{
								if (queue.isEmpty())
								{
									break;
								}
								cmd = queue.getFirst();
							}
							np.proccessMsg(cmd.msg);
						}
						np.connection.flushOutputBuffer();
					}
				}
				catch (Exception e)
				{
					Logger.warn(e, cmd+" "+e.Message);
				}
				finally
				{
					// The point is released in finally, so a processing exception does not leave
					// it held.
					if (np != null)
						iq.unlock(np);
				}
			}
		}

		public virtual void stop()
		{
			this._run = false;
		}
	}
}
