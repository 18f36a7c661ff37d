/*
 * Carries a user id and a map from achievement keys to integer values. The wire layout is the uid,
 * a pair count, then that many key/value int pairs. readImpl and writeImpl mirror each other, so a
 * written message reads back to the same map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.selmeren.nio;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{

    public class SAddAchievs : Msg
    {

        public int uid;
        /// <summary>
        /// The reference never changes, and readImpl adds into this same instance without clearing
        /// it first.
        /// </summary>
        public readonly Dictionary<VKey<int>, int> achievs;

        public SAddAchievs() : this(0)
        {
        }

        public SAddAchievs(int uid) : base(149)
        {
            this.uid = uid;
            achievs = new Dictionary<VKey<int>, int>();
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            this.uid = @in.ReadInt32();
            int sz =@in.ReadInt32();
            for (int i = 0; i < sz; i++)
            {
                // C# evaluates the indexer key before the assigned value, so each pair is read key
                // first, then value. A repeated key overwrites the earlier value, and a negative
                // count reads nothing.
                achievs[new VKey<int>(@in.ReadInt32())] = @in.ReadInt32();
            }
        }

        protected internal override void writeImpl(BinaryWriter @out)
        {
            @out.Write(this.uid);
            @out.Write(this.achievs.Count);
            foreach (var id in this.achievs.Keys)
            {
                int I = 0 + id.value;
                @out.Write(I);
                @out.Write(this.achievs[id]);
            }
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(this.uid);
            @out.Append(",achievs=[");
            @out.Append(this.achievs.Count);
            @out.Append("]{");
            // Output looks like ,uid=5,achievs=[2]{(7,1),(9,3),} with a comma after every pair.
            foreach (var id in this.achievs.Keys)
            {
				int I = 0 + id.value;
                @out.Append("(");
                @out.Append(I);
                @out.Append(",");
                @out.Append(this.achievs[id]);
                @out.Append("),");
            }
            @out.Append("}");
        }

    }

}
