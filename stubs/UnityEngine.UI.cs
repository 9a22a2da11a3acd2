// Stand-in for Unity's UI text (UnityEngine.UI.Text): it holds the text that a panel shows.
namespace UnityEngine.UI;

public class Text : Component {
    public string text;
}
