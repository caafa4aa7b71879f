// Stand-in for the Silverlight runtime: the dispatcher, whose queue the host runs before each screen.
namespace System.Windows.Threading;

public class Dispatcher
{
    internal readonly Queue<Action> Queue = new();

    public void BeginInvoke(Action a) => Queue.Enqueue(a);
}
