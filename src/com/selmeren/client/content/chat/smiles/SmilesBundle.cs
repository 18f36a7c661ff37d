/*
 * Keeps the chat's smile registry keyed by id and turns typed mnemonics in message text into smile
 * ids. Smiles are registered with addSmile and marked with setVIPsOnly, then init builds the
 * mnemonic table that replace reads, so init must run after registration and before any replace.
 * Lookups return either a sprite for the first frame or the Smile record itself, and gif smiles
 * get a fresh AnimatedSmile on each getSmile call.
 */
using System.Collections.Generic;

using UnityEngine;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.chat.smiles
{
	public sealed class SmilesBundle
	{
		readonly Dictionary<string, Smile> smiles; 
		string[,] mnemonics;

		public SmilesBundle()
		{ 
			smiles = new Dictionary<string, Smile>();
		}

		/// <summary>
		/// The sprite is only probed to check that the art exists: a missing sprite logs a warning
		/// and the smile is not registered, while an existing id is overwritten.
		/// </summary>
		public void addSmile(string id, string mnemonic, string file, bool isgif)
		{
			Sprite smileIcon = null;
			
			// Animated smiles are checked by their first frame, named Smilies_{file}_0.
			if (isgif)
				smileIcon = SpriteManager.GetRegularSmile(string.Format("Smilies_{0}_0", file));
			else
				smileIcon = SpriteManager.GetRegularSmile(file);

			if (smileIcon == null)
			{
				Logger.warn("Smile " + file + " doesn't exist!");
				return;
			}

			smiles [id] = new Smile(id, mnemonic, file, isgif, null);
		}

		public object getSmileIcon(string id)
		{
			Smile smile = smiles.Get(id);

			if (smile != null && smile.isgif)
				return SpriteManager.GetRegularSmile(string.Format("Smilies_{0}_0", smile.file));
			
			return smile == null ? null : SpriteManager.GetRegularSmile (smile.file);
		}

		public Smile getSmile(string id)
		{
			Smile smile = smiles.Get(id);
			
			// Each call builds a new AnimatedSmile and stores it on the shared Smile, replacing
			// the one from any earlier call.
			if (smile != null && smile.isgif)
				smile.animation = new AnimatedSmile(smile.file);
			
			return smile;
		}

		/// <summary>
		/// Only the all-lowercase and all-uppercase forms of each mnemonic are replaced: with
		/// mnemonic "ab" for id "x", "ab AB Ab" becomes "x x Ab".
		/// </summary>
		public string replace(string src)
		{
			int count = mnemonics.GetLength(0);

			for (int i = 0; i < count; i++)
			{
				src = src.Replace(mnemonics[i, 0].ToLower(), mnemonics[i, 1]);
				src = src.Replace(mnemonics[i, 0].ToUpper(), mnemonics[i, 1]);
			}
			
			// This runs after mnemonic replacement so VIP-only smiles typed as mnemonics are
			// stripped too; users who are neither VIP nor admin lose every VIP-only id in the
			// text.
			if (!Env.GetMe().isVip() && !Env.GetMe().isAdmin())
			{
				foreach (var smile in smiles.Values)
				{
					if (smile.vipsonly)
						src = src.Replace(smile.id, string.Empty);
				}
			}
			
			return src;
		}

		/** Finish initialization of all registered smiles. */
		public void init()
		{
			LinkedList<Smile> mnemonicsList = new LinkedList<Smile>();
			LinkedList<Smile> removeList = new LinkedList<Smile>();

			foreach (var smile in smiles.Values)
			{
				if (smile.mnemonic != null)
					mnemonicsList.AddLast(smile);
			}

			foreach (Smile smile in removeList)
			{
				smiles.RemoveSafe(smile.id);
			}

			// Row i holds a mnemonic in column 0 and its smile id in column 1, in the dictionary's
			// enumeration order.
			mnemonics = new string[mnemonicsList.Count, 2];

			int index = 0;

			foreach (Smile smile in mnemonicsList)
			{
				mnemonics [index, 0] = smile.mnemonic;
				mnemonics [index, 1] = smile.id;
				index++;
			}
		}
		/** Set smile available only for vip users.<br> */

		public void setVIPsOnly(string id, bool vipsonly)
		{
			var smile = smiles.Get(id);
			
			if (smile != null)
				smile.vipsonly = smile.vipsonly ? true : vipsonly;
		}

		public sealed class Smile
		{
			internal readonly string id;
			internal readonly string mnemonic;
			internal string file;
			internal readonly bool isgif;
			internal bool vipsonly;
			internal AnimatedSmile animation;

			internal Smile(string id, string mnemonic, string file, bool isgif, AnimatedSmile animation = null)
			{
				this.id = id;
				this.mnemonic = mnemonic;
				this.file = file;
				this.isgif = isgif;
				this.animation = animation;
			}
		}

		public sealed class AnimatedSmile : Presenter<AnimatedSmileView>
		{
			public readonly string file;
			public GameObject prefab;

			public AnimatedSmile(string file)
			{
				// The resource path repeats the file name, so file "x" gives
				// Chat/Animations/smilies/Smilies_x/Smilies_x.
				this.file = string.Format("Chat/Animations/smilies/Smilies_{0}/Smilies_{0}", file);
				this.view = CreateView();
			}

			protected AnimatedSmileView CreateView()
			{
				return AnimatedSmileView.Create(this);
			}
		}
	}
}
