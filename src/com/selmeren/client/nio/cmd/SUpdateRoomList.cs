/*
 * Decodes an update sent as parallel maps, one per property, each keyed by a short, plus a set of
 * deleted keys and a single full flag. readImpl reads every map the same way: an Int32 count, then
 * that many key/value pairs. A negative count leaves the map null, so absent is told apart from
 * empty. Blocks after full are read only when this.version passes each threshold. While version
 * keeps the 3 set in the constructor, the maxBalance, maxLevel and visibleLanguages blocks are
 * skipped. toStringImpl prints map sizes, never entries.
 */
using c = com.selmeren.util.support.CollectionsExtensions;
using System;
using System.IO;
using System.Text;

using com.selmeren.nio;
using System.Collections.Generic;

namespace com.selmeren.client.nio.cmd{

public class SUpdateRoomList : Msg {

	/// <summary>
	/// All maps are keyed by a short read with ReadInt16. Nothing in readImpl ties the key sets of
	/// different maps together, so a key present in one map may be missing from another.
	/// </summary>
	public Dictionary<short,string> address;
	/// <summary>
	/// Values are single signed bytes, so they range from -128 to 127.
	/// </summary>
	public Dictionary<short,sbyte> gameId;
	public Dictionary<short,string> serverVersion;
	public Dictionary<short,string> name;
	public Dictionary<short,string> shortName;
	public Dictionary<short,string> lang;
	/// <summary>
	/// Declared here but read last, only inside the version &gt; 4 block. With version 3 it stays
	/// at its default null.
	/// </summary>
	public Dictionary<short,string> visibleLanguages;
	public Dictionary<short,sbyte> themeId;
	public Dictionary<short,int> joinPrice;
	public Dictionary<short,int> type;
	/// <summary>
	/// Values are read as Int64, unlike joinPrice, which uses Int32.
	/// </summary>
	public Dictionary<short,long> jackpot;
	public Dictionary<short,long> jackpotLimit;
	public Dictionary<short,short> players;
	public Dictionary<short,bool> visible;
	public Dictionary<short,bool> maintenance;
	/// <summary>
	/// Holds keys only, without values. Because it is a HashSet, repeated keys in the stream
	/// collapse into one entry.
	/// </summary>
	public HashSet<short> deleted;
	/// <summary>
	/// Read as a single boolean right after deleted, outside any version check, so it is consumed
	/// in every layout this class reads.
	/// </summary>
	public bool full;
	/// <summary>
	/// Filled only when version is above 0; otherwise it keeps its current value, null on a fresh
	/// instance.
	/// </summary>
	public Dictionary<short,short> maxPlayers;
	public Dictionary<short,int> startTime;
	public Dictionary<short,string> settings;
	public Dictionary<short,long> minBalance;
	public Dictionary<short,long> maxBalance;
	public Dictionary<short,short> minLevel;
	public Dictionary<short,short> maxLevel;

	/// <summary>
	/// This value gates which trailing blocks readImpl consumes. It must agree with the layout of
	/// the incoming bytes, because the reads are sequential and any mismatch misaligns every read
	/// after the first disagreement.
	/// </summary>
	public SUpdateRoomList ()
		: base(202) {
		this.version = 3;
	}
	
	/// <summary>
	/// Prints each collection as {size:n} or null rather than its entries, so a map with 300
	/// entries logs as {size:300}. full is the only field printed by value.
	/// </summary>
	protected internal override void toStringImpl(StringBuilder output) {
	    output.Append(",address=");
	    if (address == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(address.Count);
	      output.Append('}');
	    }
	    output.Append(",gameId=");
	    if (gameId == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(gameId.Count);
	      output.Append('}');
	    }
	    // The serverVersion map is printed under the label version.
	    output.Append(",version=");
	    if (serverVersion == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(serverVersion.Count);
	      output.Append('}');
	    }
	    output.Append(",name=");
	    if (name == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(name.Count);
	      output.Append('}');
	    }
	    output.Append(",shortName=");
	    if (shortName == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(shortName.Count);
	      output.Append('}');
	    }
	    output.Append(",lang=");
	    if (lang == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(lang.Count);
	      output.Append('}');
	    }
	    output.Append(",themeId=");
	    if (themeId == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(themeId.Count);
	      output.Append('}');
	    }
	    output.Append(",joinPrice=");
	    if (joinPrice == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(joinPrice.Count);
	      output.Append('}');
	    }
	    output.Append(",type=");
	    if (type == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(type.Count);
	      output.Append('}');
	    }
	    output.Append(",jackpot=");
	    if (jackpot == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(jackpot.Count);
	      output.Append('}');
	    }
	    output.Append(",jackpotLimit=");
	    if (jackpotLimit == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(jackpotLimit.Count);
	      output.Append('}');
	    }
	    output.Append(",players=");
	    if (players == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(players.Count);
	      output.Append('}');
	    }
	    output.Append(",visible=");
	    if (visible == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(visible.Count);
	      output.Append('}');
	    }
	    output.Append(",maintenance=");
	    if (maintenance == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(maintenance.Count);
	      output.Append('}');
	    }
	    output.Append(",deleted=");
	    if (deleted == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(deleted.Count);
	      output.Append('}');
	    }
	    output.Append(",full=");
	    output.Append(full);
	    output.Append(",maxPlayers=");
	    if (maxPlayers == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(maxPlayers.Count);
	      output.Append('}');
	    }
	    output.Append(",startTime=");
	    if (startTime == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(startTime.Count);
	      output.Append('}');
	    }
	    output.Append(",settings=");
	    if (settings == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(settings.Count);
	      output.Append('}');
	    }
	    output.Append(",minBalance=");
	    if (minBalance == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(minBalance.Count);
	      output.Append('}');
	    }
	    output.Append(",minLevel=");
	    if (minLevel == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(minLevel.Count);
	      output.Append('}');
	    }
	    output.Append(",maxBalance=");
	    if (maxBalance == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(maxBalance.Count);
	      output.Append('}');
	    }
	    output.Append(",maxLevel=");
	    if (maxLevel == null) {
	      output.Append("null");
	    } else {
	      output.Append('{');
		    output.Append("size:");
		    output.Append(maxLevel.Count);
	      output.Append('}');
	    }
	}

	/// <summary>
	/// Blocks are read strictly in this order with no per-block length. Each block must consume
	/// exactly the bytes written for it, so inserting, removing or reordering a block shifts every
	/// read after it.
	/// </summary>
	protected internal override void readImpl(BinaryReader input)
	{
		// Count prefix: a negative value sets the map to null, zero creates an empty map, and n
		// reads n pairs. For example, a count of 2 reads a short key and a string, then another
		// short key and a string.
		int _length_address = input.ReadInt32();
		if (_length_address < 0) {
			address = null;
		} else {
		    // A new map replaces the field on each read, so entries from an earlier decode of the
		    // same instance are not merged in.
		    address = new System.Collections.Generic.Dictionary<short,string>();
			for (int _i = 0; _i < _length_address; _i++) {
				short _k;
				string _v;
				
				_k = input.ReadInt16();
                // address, serverVersion, lang and visibleLanguages values go through
                // readStringASCII, while name, shortName and settings use readString. Each map has
                // to keep the helper that matches how its strings were written.
                _v = readStringASCII(input);
				c.Put(address,_k,_v);
			}
		}
		
		// Fixed-width pairs: with a count of 3, this block takes 4 bytes for the count plus 3 ×
		// (2-byte key + 1-byte value) = 10 bytes, 13 in all.
		int _length_gameId = input.ReadInt32();
		if (_length_gameId < 0) {
			gameId = null;
		} else {
		    gameId = new System.Collections.Generic.Dictionary<short,sbyte>();
			for (int _i = 0; _i < _length_gameId; _i++) {
				short _k;
				sbyte _v;
				
				_k = input.ReadInt16();
				// ReadSByte returns the byte as signed, so wire bytes above 127 come back
				// negative; 0xFF, for example, gives -1.
				_v = input.ReadSByte();
				c.Put(gameId,_k,_v);
			}
		}
		
		int _length_serverVersion = input.ReadInt32();
		if (_length_serverVersion < 0) {
			serverVersion = null;
		} else {
		    serverVersion = new System.Collections.Generic.Dictionary<short,string>();
			for (int _i = 0; _i < _length_serverVersion; _i++) {
				short _k;
				string _v;
				
				_k = input.ReadInt16();
                _v = readStringASCII(input);
				c.Put(serverVersion,_k,_v);
			}
		}
		
		int _length_name = input.ReadInt32();
		if (_length_name < 0) {
			name = null;
		} else {
		    name = new System.Collections.Generic.Dictionary<short,string>();
			for (int _i = 0; _i < _length_name; _i++) {
				short _k;
				string _v;
				
				_k = input.ReadInt16();
                // Display names use readString rather than the ASCII helper used for address and
                // lang.
                _v = readString(input);				  
				c.Put(name,_k,_v);
			}
		}
		
		int _length_shortName = input.ReadInt32();
		if (_length_shortName < 0) {
			shortName = null;
		} else {
		    shortName = new System.Collections.Generic.Dictionary<short,string>();
			for (int _i = 0; _i < _length_shortName; _i++) {
				short _k;
				string _v;
				
				_k = input.ReadInt16();
                _v = readString(input);
				c.Put(shortName,_k,_v);
			}
		}
		
		int _length_lang = input.ReadInt32();
		if (_length_lang < 0) {
			lang = null;
		} else {
		    lang = new System.Collections.Generic.Dictionary<short,string>();
			for (int _i = 0; _i < _length_lang; _i++) {
				short _k;
				string _v;
				
				_k = input.ReadInt16();
				_v = readStringASCII(input);
				c.Put(lang,_k,_v);
			}
		}
		
		int _length_themeId = input.ReadInt32();
		if (_length_themeId < 0) {
			themeId = null;
		} else {
		    themeId = new System.Collections.Generic.Dictionary<short,sbyte>();
			for (int _i = 0; _i < _length_themeId; _i++) {
				short _k;
				sbyte _v;
				
				_k = input.ReadInt16();
				_v = input.ReadSByte();
				c.Put(themeId,_k,_v);
			}
		}
		
		int _length_joinPrice = input.ReadInt32();
		if (_length_joinPrice < 0) {
			joinPrice = null;
		} else {
		    joinPrice = new System.Collections.Generic.Dictionary<short,int>();
			for (int _i = 0; _i < _length_joinPrice; _i++) {
				short _k;
				int _v;
				
				_k = input.ReadInt16();
				_v = input.ReadInt32();
				c.Put(joinPrice,_k,_v);
			}
		}
		
		int _length_type = input.ReadInt32();
		if (_length_type < 0) {
			type = null;
		} else {
		    type = new System.Collections.Generic.Dictionary<short,int>();
			for (int _i = 0; _i < _length_type; _i++) {
				short _k;
				int _v;
				
				_k = input.ReadInt16();
				_v = input.ReadInt32();
				c.Put(type,_k,_v);
			}
		}
		
		// Int64 values: a count of 2 consumes 4 + 2 × (2 + 8) = 24 bytes.
		int _length_jackpot = input.ReadInt32();
		if (_length_jackpot < 0) {
			jackpot = null;
		} else {
		    jackpot = new System.Collections.Generic.Dictionary<short,long>();
			for (int _i = 0; _i < _length_jackpot; _i++) {
				short _k;
				long _v;
				
				_k = input.ReadInt16();
				_v = input.ReadInt64();
				c.Put(jackpot,_k,_v);
			}
		}
		
		int _length_jackpotLimit = input.ReadInt32();
		if (_length_jackpotLimit < 0) {
			jackpotLimit = null;
		} else {
		    jackpotLimit = new System.Collections.Generic.Dictionary<short,long>();
			for (int _i = 0; _i < _length_jackpotLimit; _i++) {
				short _k;
				long _v;
				
				_k = input.ReadInt16();
				_v = input.ReadInt64();
				c.Put(jackpotLimit,_k,_v);
			}
		}
		
		// Both key and value are shorts, so a count of 5 consumes 4 + 5 × 4 = 24 bytes.
		int _length_players = input.ReadInt32();
		if (_length_players < 0) {
			players = null;
		} else {
		    players = new System.Collections.Generic.Dictionary<short,short>();
			for (int _i = 0; _i < _length_players; _i++) {
				short _k;
				short _v;
				
				_k = input.ReadInt16();
				_v = input.ReadInt16();
				c.Put(players,_k,_v);
			}
		}
		
		int _length_visible = input.ReadInt32();
		if (_length_visible < 0) {
			visible = null;
		} else {
		    visible = new System.Collections.Generic.Dictionary<short,bool>();
			for (int _i = 0; _i < _length_visible; _i++) {
				short _k;
				bool _v;
				
				_k = input.ReadInt16();
				_v = readBoolean(input);
				c.Put(visible,_k,_v);
			}
		}
		
		int _length_maintenance = input.ReadInt32();
		if (_length_maintenance < 0) {
			maintenance = null;
		} else {
		    maintenance = new System.Collections.Generic.Dictionary<short,bool>();
			for (int _i = 0; _i < _length_maintenance; _i++) {
				short _k;
				bool _v;
				
				_k = input.ReadInt16();
				_v = readBoolean(input);
				c.Put(maintenance,_k,_v);
			}
		}
		
		int _length_deleted = input.ReadInt32();
		if (_length_deleted < 0) {
			deleted = null;
		} else {
		    // Duplicates are absorbed by HashSet.Add, so a count of 3 carrying 7, 7, 9 leaves two
		    // entries. The size printed by toStringImpl can therefore be smaller than the count
		    // read.
		    deleted = new HashSet<short>();
			for (int _i = 0; _i < _length_deleted; _i++) {
                short _item = input.ReadInt16();
				deleted.Add(_item);
			}
		}
		
        full = readBoolean(input);

        // First versioned block, present from version 1. A block whose condition fails is not read
        // at all, and its field keeps whatever value it already had.
        if (this.version > 0)
        {
            int _length_maxPlayers = input.ReadInt32();
            if (_length_maxPlayers < 0)
            {
                maxPlayers = null;
            }
            else
            {
                maxPlayers = new System.Collections.Generic.Dictionary<short, short>();
                for (int _i = 0; _i < _length_maxPlayers; _i++)
                {
                    short _k;
                    short _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt16();
                    c.Put(maxPlayers, _k, _v);
                }
            }
        }

        // Version 2 and above add startTime, with Int32 values, and then settings, whose strings
        // are read by readString, in that order.
        if (this.version > 1)
        {
            int _length_startTime = input.ReadInt32();
            if (_length_startTime < 0)
            {
                startTime = null;
            }
            else
            {
                startTime = new System.Collections.Generic.Dictionary<short, int>();
                for (int _i = 0; _i < _length_startTime; _i++)
                {
                    short _k;
                    int _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt32();
                    c.Put(startTime, _k, _v);
                }
            }

            int _length_settings = input.ReadInt32();
            if (_length_settings < 0)
            {
                settings = null;
            }
            else
            {
                settings = new System.Collections.Generic.Dictionary<short, string>();
                for (int _i = 0; _i < _length_settings; _i++)
                {
                    short _k;
                    string _v;

                    _k = input.ReadInt16();
                    _v = readString(input);
                    c.Put(settings, _k, _v);
                }
            }
        }
        // Version 3 and above add minBalance and then minLevel. With the version set in the
        // constructor, this is the last block read.
        if (this.version > 2)
        {
            int _length_minBalance = input.ReadInt32();
            if (_length_minBalance < 0)
            {
                minBalance = null;
            }
            else
            {
                minBalance = new System.Collections.Generic.Dictionary<short, long>();
                for (int _i = 0; _i < _length_minBalance; _i++)
                {
                    short _k;
                    long _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt64();
                    c.Put(minBalance, _k, _v);
                }
            }

            int _length_minLevel = input.ReadInt32();
            if (_length_minLevel < 0)
            {
                minLevel = null;
            }
            else
            {
                minLevel = new System.Collections.Generic.Dictionary<short, short>();
                for (int _i = 0; _i < _length_minLevel; _i++)
                {
                    short _k;
                    short _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt16();
                    c.Put(minLevel, _k, _v);
                }
            }
        }
        // Needs version 4 or more, so with the constructor's 3 neither maxBalance nor maxLevel is
        // read and both stay null on a fresh instance.
        if (this.version > 3)
        {
            int _length_maxBalance = input.ReadInt32();
            if (_length_maxBalance < 0)
            {
                maxBalance = null;
            }
            else
            {
                maxBalance = new System.Collections.Generic.Dictionary<short, long>();
                for (int _i = 0; _i < _length_maxBalance; _i++)
                {
                    short _k;
                    long _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt64();
                    c.Put(maxBalance, _k, _v);
                }
            }

            int _length_maxLevel = input.ReadInt32();
            if (_length_maxLevel < 0)
            {
                maxLevel = null;
            }
            else
            {
                maxLevel = new System.Collections.Generic.Dictionary<short, short>();
                for (int _i = 0; _i < _length_maxLevel; _i++)
                {
                    short _k;
                    short _v;

                    _k = input.ReadInt16();
                    _v = input.ReadInt16();
                    c.Put(maxLevel, _k, _v);
                }
            }
        }
        // Needs version 5 or more. It fills visibleLanguages even though its count variable is
        // named _length_names.
        if (this.version > 4)
        {
            int _length_names = input.ReadInt32();
            if (_length_names < 0)
            {
                visibleLanguages = null;
            }
            else
            {
                visibleLanguages = new System.Collections.Generic.Dictionary<short, string>();
                for (int _i = 0; _i < _length_names; _i++)
                {
                    short _k;
                    string _v;

                    _k = input.ReadInt16();
                    _v = readStringASCII(input);
                    c.Put(visibleLanguages, _k, _v);
                }
            }
        }
	}
}
}
