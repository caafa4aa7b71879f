using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace ObsaTec
{
    /// <summary>
    /// Sample data source: an observable list of Person objects filled in the constructor, so any
    /// bound view sees all twenty entries at once; the SDK page wraps it in a PagedCollectionView
    /// for grouping.
    /// </summary>
    public class MockData : ObservableCollection<Person>
    {
        public MockData()
        {
            this.Add(new Person("Alex"));
            this.Add(new Person("John"));
            this.Add(new Person("Ivan"));
            this.Add(new Person("Alexei"));
            this.Add(new Person("Andrew"));
            this.Add(new Person("Ben"));
            this.Add(new Person("Nikol"));
            this.Add(new Person("Elena"));
            this.Add(new Person("Viktor"));
            this.Add(new Person("Dimitri"));
            this.Add(new Person("Vasil"));
            this.Add(new Person("Peter"));
            this.Add(new Person("Gerge"));
            this.Add(new Person("Anni"));
            this.Add(new Person("Stefan"));
            this.Add(new Person("Jordan"));
            this.Add(new Person("Vladimir"));
            this.Add(new Person("Kalin"));
            // "Alex" is added a second time, so names are not unique; the two entries still differ
            // by Id.
            this.Add(new Person("Alex"));
            this.Add(new Person("Manuella"));
        }
    }
}
