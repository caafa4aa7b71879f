// Stand-in for the Silverlight runtime: the grid's grouped view of its items.
using System.Collections;

namespace System.Windows.Data;

public class PropertyGroupDescription(string propertyName)
{
    public string PropertyName => propertyName;
}

// Enumerates the source group by group, the groups in the order their first items come.
public class PagedCollectionView(IEnumerable source) : IEnumerable
{
    public List<PropertyGroupDescription> GroupDescriptions { get; } = new();

    internal IEnumerable<IGrouping<string, object>> Groups => source.Cast<object>().GroupBy(i => string.Join(", ", GroupDescriptions.Select(d => $"{d.PropertyName}: {i.GetType().GetProperty(d.PropertyName).GetValue(i)}")));

    public IEnumerator GetEnumerator() => Groups.SelectMany(g => g).GetEnumerator();
}
