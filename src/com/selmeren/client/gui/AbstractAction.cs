using System;
using System.Collections.Generic;
using UnityEngine;
using CollectionsExtensions = com.selmeren.util.support.CollectionsExtensions;

namespace com.selmeren.client.gui
{
	/// <summary>
	/// Named properties live in a dictionary that is created on the first put. The key "enabled"
	/// goes to the enabled field instead.
	/// </summary>
	public abstract class AbstractAction
	{
		public const string NAME = "Name";
		public const string SMALL_ICON = "SmallIcon";

		private Dictionary<object, object> arrayTable;

		public abstract void actionPerformed ();

		protected bool enabled = true;

		protected AbstractAction ()
		{
		}

		protected AbstractAction (string name)
		{
			this.putValue (NAME, name);
		}

		protected AbstractAction (string name, Sprite icon) : this(name)
		{
			this.putValue (SMALL_ICON, icon);
		}

		public virtual void init() 
		{
			
		}
		
		/// <summary>Get the value of one of this AbstractAction's properities.</summary>
		/// <param name="key">the key of the value that will be searched for.</param>
		/// <returns>the value of a AbstractAction's properity.</returns>
		public object getValue (String key)
		{
			// "enabled" is never stored in the table, so the bool field is returned.
			if (key == "enabled") {
				return enabled;
			}

			if (arrayTable == null)
				return null;

			return CollectionsExtensions.Get (arrayTable, key);
		}

		/// <summary>Put another value with the specified key into this Action.</summary>
		/// <param name="key">The key that will be searched for.</param>
		/// <param name="newValue">The new value that will replace the older value.</param>
		public void putValue (string key, object newValue)
		{
			object oldValue = null;

			if (key == "enabled") {
				// A null or non-bool value for "enabled" is stored as false.
				if (newValue == null || !(newValue is bool))
					newValue = false;

				oldValue = enabled;
				enabled = (bool)newValue;
			} else {
				// Check if this AbtractAction has an ArrayTable.
				// Initialize it, if not.
				if (arrayTable == null)
					arrayTable = new Dictionary<object, object> ();

				if (arrayTable.ContainsKey (key))
					oldValue = arrayTable [key];

				// If newValue is null, the put method deletes it from the hashtable.
				if (newValue == null)
					CollectionsExtensions.RemoveSafe (arrayTable, key);
				else
					arrayTable [key] = newValue;
			}
		}

		/// <summary>Checks if this AbstractAction is active.</summary>
		/// <returns>returns true if this action is enabled (active).</returns>
		public bool isEnabled ()
		{
			return this.enabled;
		}

		/// <summary>Changes the active state of this AbstractAction.</summary>
		public void setEnabled (bool newValue)
		{
			bool old = this.enabled;

			if (old != newValue) {
				this.enabled = newValue;
			}
		}
	}
}
