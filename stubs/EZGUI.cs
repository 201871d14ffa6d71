// Stand-in for the EZ GUI types that Interfaces.cs names. Types only; nothing calls them.
public class SpriteRoot
{
	public enum ANCHOR_METHOD
	{
		UPPER_LEFT
	}
}

public class CSpriteFrame
{
}

public class TextureAnim
{
}

public interface IUIObject
{
}

public interface IEZDragDrop
{
}
