/*
 * Round-trip tests of the message wire format. Frame writes a message through its own write into a
 * NetBinaryWriter. Parse reads it back the way a connection does: a big-endian short id, an int
 * body length, then the body into whatever message the factory creates for that id. Body skips the
 * same 6-byte header for tests that already know the message class and call read directly.
 * TestFactory maps id 4321 to AllKindsChild so that the child's own field is read too, and the
 * last test feeds raw bytes to a Connection over a loopback socket pair.
 */
using System.Collections.Generic;
using System.IO;
using com.selmeren.client.data.achiev;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using games.renranex.common.cmd;
using Xunit;

namespace Tests
{
	/// Wire data: a message class with every kind of field that Msg's reflective walk handles.
	public class AllKindsMsg : Msg
	{
		public enum Colour { red, green }

		public sbyte b; public short sh; public int i; public long l; public float f; public double d; public bool yes;
		public string text;
		[CharsetASCII] public string ascii;
		/// <summary>
		/// The test sets this to 99 and expects 0 back, so the reflective walk must neither write
		/// nor read it.
		/// </summary>
		[NonSerialized] public int skipped;
		public int[] ints;
		public byte[] bytes;
		[CharsetASCII] public string[] names;
		/// <summary>
		/// The reflective walk takes a list's element type and a map's key and value types from
		/// these attributes.
		/// </summary>
		[CollectionType(Type = typeof(long))] public List<long> longs;
		[MapType(KeyType = typeof(int), ValueType = typeof(string))] public Dictionary<int, string> map;
		public Colour colour;
		public com.selmeren.bingotournament.client.data.Phase phase;

		/// <summary>
		/// 4321 is the id TestFactory matches, so a frame written from either class is read back as
		/// AllKindsChild.
		/// </summary>
		public AllKindsMsg() : base(4321) { }
	}

	public class AllKindsChild : AllKindsMsg
	{
		/// <summary>
		/// Read after all inherited fields; the round-trip test checks it comes back as "child".
		/// </summary>
		public string extra;
	}

	class TestFactory : MsgFactory
	{
		public override Msg create(short id)
		{
			// Every other id goes to the base factory, which is how the value-message test gets
			// Msg.Str, Msg.Bool and the shared PING.
			return id == 4321 ? new AllKindsChild() : base.create(id);
		}
	}

	public class NioTests
	{
		/// A frame as Msg.write puts it on the wire.
		internal static byte[] Frame(Msg m)
		{
			var ms = new MemoryStream();
			var w = new NetBinaryWriter(ms);
			m.write(w);
			w.Flush();
			return ms.ToArray();
		}

		/// Reads one frame the way Connection does: id, length, then the body into the factory's message.
		internal static T Parse<T>(byte[] frame, MsgFactory factory) where T : Msg
		{
			var r = new NetBinaryReader(new MemoryStream(frame));
			short id = r.ReadInt16();
			int length = r.ReadInt32();
			// The declared length leaves out the 6 header bytes (2 for the id, 4 for the length).
			Assert.Equal(frame.Length - 6, length);
			Msg m = factory.create(id);
			m.read(r);
			// Fails if read consumed fewer or more bytes than write produced, which shows a
			// writer/reader mismatch that field checks alone might miss.
			Assert.Equal(frame.Length, r.BaseStream.Position);
			return (T)m;
		}

		[Fact]
		public void EveryFieldKindRoundTrips_BaseFieldsFirst_NonSerializedSkipped()
		{
			var m = new AllKindsChild
			{
				b = -3, sh = -300, i = 123456789, l = -9876543210L, f = 1.5f, d = -2.25, yes = true,
				text = "Grüße ☺", ascii = "abc", skipped = 99,
				ints = new[] { 1, -2, 3 }, bytes = new byte[] { 0, 255, 7 }, names = new[] { "x", null, "" },
				longs = new List<long> { 5, long.MaxValue }, map = new Dictionary<int, string> { { 1, "one" }, { -2, null } },
				colour = AllKindsMsg.Colour.green,
				phase = new com.selmeren.bingotournament.client.data.Phase(30, 1500, com.selmeren.bingotournament.client.data.Phase.Type.extra),
				extra = "child"
			};
			var back = Parse<AllKindsChild>(Frame(m), new TestFactory());

			Assert.Equal((-3, (short)-300, 123456789, -9876543210L, 1.5f, -2.25, true), (back.b, back.sh, back.i, back.l, back.f, back.d, back.yes));
			Assert.Equal("Grüße ☺", back.text);
			Assert.Equal("abc", back.ascii);
			Assert.Equal(0, back.skipped);
			Assert.Equal(new[] { 1, -2, 3 }, back.ints);
			Assert.Equal(new byte[] { 0, 255, 7 }, back.bytes);
			// Null and empty elements must stay distinct after a round trip.
			Assert.Equal(new[] { "x", null, "" }, back.names);
			Assert.Equal(new List<long> { 5, long.MaxValue }, back.longs);
			Assert.Equal(2, back.map.Count);
			Assert.Equal("one", back.map[1]);
			Assert.Null(back.map[-2]);
			Assert.Equal(AllKindsMsg.Colour.green, back.colour);
			// Phase(30, 1500, extra) comes back as balls 30 as a byte and speed 1500 as a short.
			Assert.Equal((byte)30, back.phase.balls);
			Assert.Equal((short)1500, back.phase.speed);
			Assert.Equal(com.selmeren.bingotournament.client.data.Phase.Type.extra, back.phase.type);
			Assert.Equal("child", back.extra);
		}

		[Fact]
		public void NullStringsArraysListsAndMapsRoundTripAsNull()
		{
			// Apart from the enum and the Phase, every reference field is left null here.
			var m = new AllKindsChild { colour = AllKindsMsg.Colour.red, phase = new com.selmeren.bingotournament.client.data.Phase() };
			var back = Parse<AllKindsChild>(Frame(m), new TestFactory());
			Assert.Null(back.text);
			Assert.Null(back.ascii);
			Assert.Null(back.ints);
			Assert.Null(back.bytes);
			Assert.Null(back.names);
			Assert.Null(back.longs);
			Assert.Null(back.map);
			Assert.Null(back.extra);
		}

		[Fact]
		public void FrameIsBigEndianIdLengthVersionBody()
		{
			byte[] frame = Frame(new Msg.Int(500, 7));
			// type id 3 (MID_INTERER), length 7 = version + id + int, version 0, id 500, value 7
			Assert.Equal(new byte[] { 0, 3, 0, 0, 0, 7, 0, 1, 244, 0, 0, 0, 7 }, frame);
		}

		[Fact]
		public void IdsFrom10000AreWrittenBare()
		{
			// The body is just the int 9, as four big-endian bytes, with neither id nor length
			// before it.
			Assert.Equal(new byte[] { 0, 0, 0, 9 }, Frame(new TenThousand { v = 9 }));
		}

		class TenThousand : Msg
		{
			public int v;
			public TenThousand() : base(10000) { }
		}

		[Fact]
		public void ValueMessagesCarryTheirOwnIdUnderTheSharedTypeId()
		{
			var f = new TestFactory();
			var s = Parse<Msg.Str>(Frame(new Msg.Str(101, "host:1")), f);
			Assert.Equal((short)101, s.getId());
			Assert.Equal("host:1", s.Value);
			var b = Parse<Msg.Bool>(Frame(new Msg.Bool(77, true)), f);
			Assert.Equal((short)77, b.getId());
			Assert.True(b.Value);
			Assert.Equal(-1.25f, Parse<Msg.FloatM>(Frame(new Msg.FloatM(5, -1.25f)), f).Value);
			Assert.Equal(1L << 40, Parse<Msg.LongM>(Frame(new Msg.LongM(5, 1L << 40)), f).Value);
			// Ping is a single shared instance, so the factory must return that same object and
			// not a new one.
			Assert.Same(Msg.PING, f.create(Msg.MID_PING));
		}

		/// The server writes SYATop13Msg by reflection; its items go through the type's SerializedBy.
		[Fact]
		public void TypeLevelSerializerWritesAndReadsItemsAndNullSlots()
		{
			// The records array holds 16 slots (checked after reading); only slot 0 gets an item,
			// so slot 1 tests a null entry.
			var m = new SYATop13Msg(42);
			m.records[0] = new YATop13Item("ann", 300, 13);
			var back = new SYATop13Msg();
			back.read(Body(Frame(m)));
			Assert.Equal(42, back.currentRoundTime);
			Assert.Equal(16, back.records.Length);
			Assert.Equal(("ann", 300, 13), (back.records[0].name, back.records[0].score, back.records[0].moveCount));
			Assert.Null(back.records[1]);
		}

		/// Messages with a hand-written readImpl must read what the reflective writer (the server's) emits.
		[Fact]
		public void HandWrittenReadersMatchTheReflectiveWriter()
		{
			var st = new SStatistics(7, true, "case") { stats = new Dictionary<int, string> { { 3, "three" } } };
			var st2 = new SStatistics();
			st2.read(Body(Frame(st)));
			Assert.Equal((7, true, "case", "three"), (st2.uid, st2.newVersion, st2.showcase, st2.stats[3]));

			var rr = new SYARoundResult(5, 1000, 11, false, 3, 50);
			rr.players = new List<SRoundResult.Entry>();
			rr.entryHash["ann"] = new YAResultEntry("ann", 250, 1, 60, 70, 180);
			var rr2 = new SYARoundResult();
			rr2.read(Body(Frame(rr)));
			// Constructor arguments (5, 1000, 11, ...) come back as nextRoundDelay 5,
			// balanceJackpot 1000 and roundId 11.
			Assert.Equal((11L, 5, 1000L), (rr2.roundId, rr2.nextRoundDelay, rr2.balanceJackpot));
			var e = rr2.entryHash["ann"];
			Assert.Equal(("ann", (short)250, (short)1, (short)180), (e.name, e.scores, e.renraNexs, e.totalBottomPoints));
		}

		/// An achievement's event, status and market type go on the wire as the ids that their
		/// valueOf reads back.
		[Fact]
		public void AnAchievementsEventStatusAndMarketTypeRoundTrip()
		{
			var a = new Achievement(1, Achievement.Event.payment, 2, 3, 4, 0, 0, 0, 0L, Achievement.Status.testing, 5, 6, 7, 8, 9) { marketContentTyp = Achievement.MarketContentType.smileypack };
			var back = new SAchievementInfo();
			back.read(Body(Frame(new SAchievementInfo(a))));
			Assert.Equal((Achievement.Event.payment, Achievement.Status.testing, Achievement.MarketContentType.smileypack), (back.achiev.@event, back.achiev.status, back.achiev.marketContentTyp));
		}

		/// <summary>
		/// Skips the id and length without checking them, leaving the reader at the body's first
		/// byte.
		/// </summary>
		static BinaryReader Body(byte[] frame)
		{
			var r = new NetBinaryReader(new MemoryStream(frame));
			r.ReadInt16();
			r.ReadInt32();
			return r;
		}

		/// Connection decodes frames from a socket, waiting for all the bytes of a frame, and
		/// rejects a frame whose declared size does not fit its buffer.
		[Fact]
		public void ConnectionDecodesSplitFramesAndRejectsOversizedOnes()
		{
			// The client end goes to Connection; the test writes raw bytes into the server end.
			var (client, server) = Engine.Loopback();
			using (server)
			{
				var conn = new Connection(client, new TestFactory());
				var ns = server.GetStream();

				byte[] frame = Frame(new Msg.Str(300, "hello"));
				ns.Write(frame, 0, 4);
				ns.Flush();
				// The pause lets the 4 bytes arrive, so a null read means the frame is incomplete,
				// not that nothing has come yet.
				Thread.Sleep(100);
				Assert.Null(conn.read());
				ns.Write(frame, 4, frame.Length - 4);
				Msg got = null;
				// Polls for up to about one second (100 reads, 10 ms apart).
				for (int i = 0; i < 100 && got == null; i++)
				{
					Thread.Sleep(10);
					got = conn.read();
				}
				Assert.Equal("hello", ((Msg.Str)got).Value);

				// Header of id 7 with a declared length of 0x7f000000 (2,130,706,432 bytes), which
				// no buffer fits.
				ns.Write(new byte[] { 0, 7, 0x7f, 0, 0, 0 }, 0, 6);
				Assert.Throws<IOException>(() =>
				{
					// Allows up to about five seconds of reads for the rejection to surface as an
					// IOException.
					for (int i = 0; i < 500; i++)
					{
						conn.read();
						Thread.Sleep(10);
					}
				});
			}
		}
	}
}
