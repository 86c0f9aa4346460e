// Stand-in for Unity's UI namespace (UnityEngine.UI): the scripts import it and call nothing in it,
// so it holds only this placeholder, which makes the namespace exist.
namespace UnityEngine.UI
{
	internal class Placeholder { }
}
