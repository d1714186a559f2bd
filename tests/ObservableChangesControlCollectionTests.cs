/*
 * Checks how ObservableChangesControlCollection tracks changes. Added items count as changed and
 * removed ones move to RemovedItems. A PropertyChanged event marks an item changed, and
 * ResetToNonChanges empties both lists.
 */
using System.ComponentModel;
using Utilities.SpecialCollections;
using Xunit;

namespace Tests
{
    public class Item : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Touch()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
        }
    }

    public class ObservableChangesControlCollectionTests
    {
        [Fact]
        public void TracksAddedRemovedChangedAndClearedItems()
        {
            Item a = new Item(), b = new Item(), c = new Item();
            var list = new ObservableChangesControlCollection<Item> { a, b, c };
            Assert.Equal(3, list.ChangedItems.Count);

            list.Remove(a);
            Assert.Equal(new[] { a }, list.RemovedItems);
            Assert.DoesNotContain(a, list.ChangedItems);

            list.ResetToNonChanges();
            b.Touch();
            Assert.Equal(new[] { b }, list.ChangedItems);

            // Adding back a removed item takes it out of RemovedItems.
            list.Add(a);
            Assert.Empty(list.RemovedItems);
            // Clear moves all three items to RemovedItems and leaves none changed.
            list.Clear();
            Assert.Empty(list.ChangedItems);
            Assert.Equal(3, list.RemovedItems.Count);

            list.ResetToNonChanges();
            Assert.Empty(list.RemovedItems);
            Assert.Empty(list.ChangedItems);

            list.Add(a);
            list.ResetToNonChanges();
            // Replacing a by index counts as removing a and adding b, so a's later event no longer
            // marks it changed.
            list[0] = b;
            a.Touch();
            Assert.Equal(new[] { a }, list.RemovedItems);
            Assert.Equal(new[] { b }, list.ChangedItems);
        }
    }
}
