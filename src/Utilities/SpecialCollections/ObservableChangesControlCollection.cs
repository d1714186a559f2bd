/*
 * Records which items have left the collection and which were added, put in place or modified,
 * counted from the last ResetToNonChanges. Each insert, remove, replace or clear moves items
 * between the two sets, and PropertyChanged handlers are attached to or detached from items that
 * raise that event. The RemovedItems and ChangedItems lists can then be read to find what has to
 * be saved or deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Wintellect.PowerCollections;

namespace Utilities.SpecialCollections {
    public class ObservableChangesControlCollection<TItemType> : ObservableCollection<TItemType> {
        /// <summary>
        /// An item sits in at most one of these sets, because every path that adds it to one set
        /// takes it out of the other.
        /// </summary>
        private Set<TItemType> removedItems = new Set<TItemType>();
        private Set<TItemType> changedItems = new Set<TItemType>();

        /// <summary>
        /// Builds a new list on each read, so changes a caller makes to the list do not touch the
        /// tracked set.
        /// </summary>
        public List<TItemType> RemovedItems {
            get {
                List<TItemType> result = new List<TItemType>();
                foreach (TItemType item in this.removedItems)
                    result.Add(item);
                return result;
            }
        }

        public List<TItemType> ChangedItems {
            get {
                List<TItemType> result = new List<TItemType>();
                foreach (TItemType item in this.changedItems)
                    result.Add(item);
                return result;
            }
        }

        /// <summary>
        /// Only clears the tracking; the items and their handlers stay as they are.
        /// </summary>
        public void ResetToNonChanges() {
            this.removedItems.Clear();
            this.changedItems.Clear();
        }

        /// <summary>
        /// Every current item becomes removed and nothing counts as changed. For example, with
        /// items A and B, where B was just inserted, both end up in RemovedItems and ChangedItems
        /// is empty.
        /// </summary>
        protected override void ClearItems() {
            this.changedItems.Clear();
            foreach (TItemType item in this.Items) {
                if (!this.removedItems.Contains(item))
                    this.removedItems.Add(item);

                if (item is INotifyPropertyChanged)
                    ((INotifyPropertyChanged)item).PropertyChanged -= new PropertyChangedEventHandler(Item_PropertyChanged);
            }
            // The sets are updated before the base call, so CollectionChanged listeners already
            // see the new state.
            base.ClearItems();
        }

        /// <summary>
        /// An item that was changed and is then removed shows up only in RemovedItems.
        /// </summary>
        protected override void RemoveItem(int index) {
            TItemType item = this.Items[index];
            if (!this.removedItems.Contains(item))
                this.removedItems.Add(item);
            // да пмнокбмня тн свмлматс снпн нрфе хдюкъ
            if (this.changedItems.Contains(item))
                this.changedItems.Remove(item);

            if (item is INotifyPropertyChanged)
                ((INotifyPropertyChanged)item).PropertyChanged -= new PropertyChangedEventHandler(Item_PropertyChanged);
            base.RemoveItem(index);
        }

        /// <summary>
        /// An item that was removed and is added again leaves RemovedItems and is listed as
        /// changed, so it is treated as still present.
        /// </summary>
        protected override void InsertItem(int index, TItemType item) {
            // хдюкъем хгбкейлни свмлмрше хг лмяяхбю шдюкмммшу
            if (this.removedItems.Contains(item))
                this.removedItems.Remove(item);
            // дндюбкъел б лмяяхб хглемммшу оепбнкнцхвеяйх
            if (!this.changedItems.Contains(item))
                this.changedItems.Add(item);

            // Items that raise PropertyChanged are watched, so that later edits to them mark them
            // as changed.
            if (item is INotifyPropertyChanged)
                ((INotifyPropertyChanged)item).PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// The replaced item counts as removed and the new one as changed, as with RemoveItem and
        /// InsertItem.
        /// </summary>
        protected override void SetItem(int index, TItemType item) {
            TItemType oldItem = this.Items[index];
            if (!this.removedItems.Contains(oldItem))
                this.removedItems.Add(oldItem);
            if (this.changedItems.Contains(oldItem))
                this.changedItems.Remove(oldItem);
            if (oldItem is INotifyPropertyChanged)
                ((INotifyPropertyChanged)oldItem).PropertyChanged -= new PropertyChangedEventHandler(Item_PropertyChanged);

            if (this.removedItems.Contains(item))
                this.removedItems.Remove(item);
            if (!this.changedItems.Contains(item))
                this.changedItems.Add(item);
            if (item is INotifyPropertyChanged)
                ((INotifyPropertyChanged)item).PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
            base.SetItem(index, item);
        }

        /// <summary>
        /// The sender is the edited item, and the set holds it only once however many properties
        /// change.
        /// </summary>
        void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            this.changedItems.Add((TItemType)sender);
        }


    }
}
