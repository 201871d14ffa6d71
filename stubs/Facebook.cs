// Stand-in for the Facebook SDK: the namespace two scripts import. Nothing in it is called.
namespace Facebook.Unity
{
	public class FB
	{
	}
}
