// Stand-in for the engine's UI part (see UnityEngine.cs): the HUD's texts and icons.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
public class Image : Component { public Sprite sprite; }
