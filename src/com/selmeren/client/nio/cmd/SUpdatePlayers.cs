/*
 * Batches rating, balance and status updates for many players. Entries gather in the users list
 * through add or readImpl. writeImpl emits them in the same layout that readImpl parses: a 16-bit
 * count, then for each user two ints, two longs and an experience whose width depends on version.
 * toStringImpl prints only the user count.
 */
using System.Collections.Generic;
using System.Text;

namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    public class SUpdatePlayers : Msg
    {
        /// <summary>
        /// The list reference is fixed but its contents are not: readImpl appends without clearing,
        /// so entries added earlier stay ahead of the ones read.
        /// </summary>
        public readonly List<User> users;
        
        public SUpdatePlayers()
            : base(234)
        {
            // 100 is only the starting capacity, and the list grows past it.
            this.users = new List<User>(100);
        }

        /// <summary>
        /// experience arrives as an int here and is widened to long in User.
        /// </summary>
        public virtual void add(int uid, int status, long rating, long balance, int experience)
        {
            this.users.Add(new User(uid, status, rating, balance, experience));
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            for (int size = @in.ReadInt16(), i = 0; i < size; i++)
            {
                // C# evaluates the arguments left to right, so they consume the stream in the
                // order writeImpl emits. At version 0 or below experience is read as 4 bytes,
                // otherwise as 8.
                this.users.Add(new User(@in.ReadInt32(), @in.ReadInt32(),@in.ReadInt64(), @in.ReadInt64(), version <= 0 ? @in.ReadInt32() : @in.ReadInt64()));
            }
        }

        protected internal override void writeImpl(System.IO.BinaryWriter @out)
        {
            int size = this.users.Count;
            // The count goes out as 16 bits to match the ReadInt16 in readImpl.
            @out.Write((System.Int16) size);
            for (int i = 0; i < size; i++)
            {
                User user = this.users[i];
                @out.Write(user.uid);
                @out.Write(user.status);
                @out.Write(user.rating);
                @out.Write(user.balance);
                // Experience is written as an int, 4 bytes, at version 0 or below, and as a long,
                // 8 bytes, otherwise, matching what reading takes.
                if (version <= 0)
                {
                    @out.Write((int) user.experience);
                }
                else
                {
                    @out.Write(user.experience);
                }
            }
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",users=");
            @out.Append(this.users.Count);
        }

        /// <summary>
        /// One player's row; experience is held as a long whatever width the stream used.
        /// </summary>
        public class User
        {
            public int uid;
            
            public int status;
            
            public long rating;
            
            public long balance;
            
            public long experience;

            public User(int uid, int status, long rating, long balance, long experience)
            {
                this.uid = uid;
                this.status = status;
                this.rating = rating;
                this.balance = balance;
                this.experience = experience;
            }
        }
    }
}
