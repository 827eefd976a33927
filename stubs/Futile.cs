// Stand-in for Futile, the game's 2D sprite engine: nodes that hold an element name and a colour; nothing is drawn.
using UnityEngine;

public class FAtlasElement
{
    public string name;
}

public class FFacetElementNode
{
    public FAtlasElement element;
    public Color color = new Color(1f, 1f, 1f);
}

public class FSprite : FFacetElementNode
{
    public FSprite(string elementName) { element = new FAtlasElement { name = elementName }; }
}

public class TriangleMesh : FSprite
{
    public Color[] verticeColors;
    public TriangleMesh(string elementName, int vertices) : base(elementName) { verticeColors = new Color[vertices]; }
}

public class WaterTriangleMesh : TriangleMesh
{
    public WaterTriangleMesh(string elementName, int vertices) : base(elementName, vertices) { }
}

public class FLabel : FFacetElementNode
{
    public string text;
    public FLabel(string fontName, string text) { this.text = text; }
}

public class FContainer { }

public class FTextParams { }

public enum FLabelAlignment { Center, Left, Right }
