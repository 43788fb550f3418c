// Stand-in for uGUI (UnityEngine.UI): the Text and RawImage members that DemoScripts uses.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class RawImage : MonoBehaviour { public Texture texture; }
}
