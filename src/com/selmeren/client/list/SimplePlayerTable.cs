/*
 * Base for the player tables. synch binds the table to a PlayerList as its listener, loads the
 * accepted items, and then lets itemChanged add, remove or refresh single rows as the list reports
 * changes. Rows must pass the subclass's accept filter and, when a mask is set, start with it
 * (case-insensitive). Subclasses supply accept, updateRows, the comparator and the view. synch
 * must run before FilterRows or itemChanged, since both read dataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.list.view;
using com.selmeren.util.support;

namespace com.selmeren.client.list
{
	public abstract class SimplePlayerTable : CachedScrollList, ItemListener
	{
		protected PlayerList<BasicPlayer> dataSource;
		protected bool showSeparators = true;

		private string mask = string.Empty;

		private Action<BasicPlayer> openPlayerProfile;

		public virtual void synch(PlayerList<BasicPlayer> items) {
			this.dataSource = items;
			this.dataSource.addListener(this);

			List<object> initialList = new List<object>();
			// The items are copied into a new list before filtering, so the loop does not iterate
			// the data source's own collection.
			IList queueItems = dataSource.getItems().ToList();
			for (int i = 0; i < queueItems.Count; i++) {
				if (accept((BasicPlayer) queueItems[i])) initialList.Add(queueItems[i]);
			}
			SetItems(initialList);
			// Passing null lets subclasses recount separators and totals once after the bulk load.
			updateRows(null);
		}

		public virtual void desynch() {
			if (dataSource!=null) {
				// dataSource keeps its reference after unbinding; only the listener and the rows
				// are dropped.
				dataSource.removeListener(this);
				Clear();
			}
		}

		protected void FilterRows(string mask) {
			this.mask = mask;
			// Re-running itemChanged on each accepted item under the new mask removes rows that no
			// longer match the prefix and adds matching ones that were hidden.
			foreach(BasicPlayer p in dataSource.getItems()) {
				if (accept (p))
					itemChanged (p);
			}
		}

		public virtual bool accept(BasicPlayer player) {
			return true;
		}

		public void itemChanged(Item item) {
			itemChanged ((BasicPlayer) item);
		}

		protected virtual void itemChanged(BasicPlayer item) {
			if (item != null) {
				int oldRow = Processor.getRow(item);
				bool accepted = accept (item);

				// A new row is added only if accepted and matching the mask; otherwise execution
				// falls through to the removal and update checks below.
				if (oldRow < 0 && accepted) {
					if (string.IsNullOrEmpty(this.mask) || item.Name.StartsWith(this.mask, true, System.Globalization.CultureInfo.CurrentCulture)) {
						AddItem(item);
						updateRows(item);
						return;
					}
				} 
				// Because && binds tighter than ||, a mask mismatch alone triggers the removal
				// branch, whatever the row state.
				if (oldRow >= 0 && (dataSource.get(item.getId()) == null || !accepted)
					|| (!string.IsNullOrEmpty(this.mask) && !item.Name.StartsWith(this.mask, true, System.Globalization.CultureInfo.CurrentCulture))) {
					RemoveItem(item);
					updateRows(item);
					Env.GetClient().contentPane.PlayerRemovedNotify(item);
				} else {
					if (accepted) {
						UpdateItem(item, oldRow);
						updateRows(item);
						// If sorting moved the row, the whole span between the old and new
						// positions is refreshed. For example, moving from row 4 to row 1
						// refreshes rows 1 through 4.
						if (oldRow == Processor.getRow(item)) {
							Processor.fireTableRowsUpdated (oldRow, oldRow);
						} else {
							int newrow = Processor.getRow (item);
							Processor.fireTableRowsUpdated (System.Math.Min (newrow, oldRow), System.Math.Max (newrow, oldRow));
						}
					}
				}
			}
		}

		public virtual void updateRows(BasicPlayer item) {
		}

		public virtual void hideSeparators() {
			this.showSeparators = false;
		}

		public virtual void ShowPlayerProfile(BasicPlayer player) {
			Env.GetClient().contentPane.showUserTooltip(0, 0, player, false);
			if (openPlayerProfile != null)
				openPlayerProfile(player);
		}

		public void AddOpenProfileListener(Action<BasicPlayer> listener) {
			this.openPlayerProfile += listener;
		}
	}
}
