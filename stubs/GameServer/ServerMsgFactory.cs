// Part of the game's server stand-in (no counterpart in the game): the server's side of the
// program's message factory. It makes, for an id that the client sends, the program's own message
// class of that id (the classes whose names start with C, found in the program's assembly), the
// program's Message for the old-style messages, and otherwise what the base factory makes (the
// value messages and a bare Msg).
using System;
using System.Collections.Generic;
using System.Reflection;
using com.selmeren.nio;

namespace GameServer
{
	public class ServerMsgFactory : MsgFactory
	{
		private readonly Dictionary<short, Func<Msg>> makers = new Dictionary<short, Func<Msg>>();

		public ServerMsgFactory()
		{
			Assembly program = typeof(com.selmeren.client.nio.cmd.CLogin).Assembly;
			Type[] types;
			try
			{
				types = program.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = Array.FindAll(e.Types, t => t != null);
			}
			foreach (Type type in types)
			{
				if (type.IsAbstract || type.ContainsGenericParameters || !typeof(Msg).IsAssignableFrom(type)
				    || !type.Name.StartsWith("C") || type.Namespace == null || !type.Namespace.EndsWith(".cmd"))
					continue;
				Func<Msg> maker = Maker(type);
				if (maker == null)
					continue;
				Msg sample;
				try
				{
					sample = maker();
				}
				catch (Exception)
				{
					continue;
				}
				short id = sample.getId();
				if (!makers.ContainsKey(id))
					makers[id] = maker;
			}
			// AckAddBuddy takes its id in its constructor.
			makers[com.selmeren.client.nio.Protocol.C_ACK_ADD_BUDDY] = () => new com.selmeren.client.nio.cmd.AckAddBuddy(com.selmeren.client.nio.Protocol.C_ACK_ADD_BUDDY);
			// The Facebook gift messages have no reader of their own (FacebookGifts.cs).
			makers[com.selmeren.client.nio.Protocol.C_FB_GIFT_REQUEST] = () => new FBGiftRequestIn();
			makers[com.selmeren.client.nio.Protocol.C_FB_ACCEPT_GIFT_REQUEST] = () => new FBAcceptGiftRequestIn();
		}

		/// The parameterless constructor, or else the one with the fewest parameters given their
		/// default values, or those of their types (the fields are read from the wire afterwards).
		private static Func<Msg> Maker(Type type)
		{
			ConstructorInfo best = null;
			foreach (ConstructorInfo c in type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				if (best == null || c.GetParameters().Length < best.GetParameters().Length)
					best = c;
			if (best == null)
				return null;
			ParameterInfo[] ps = best.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
			return () => (Msg) best.Invoke(args);
		}

		public override Msg create(short id)
		{
			Func<Msg> maker;
			if (id == Msg.MID_OLD_MESSAGE)
				return new com.selmeren.client.nio.Message();
			if (makers.TryGetValue(id, out maker))
				return maker();
			return base.create(id);
		}
	}
}
