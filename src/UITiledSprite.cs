/// <summary>
/// A sliced sprite that always reports the Tiled draw type, even in edit mode.
/// </summary>
[UnityEngine.ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override Type type { get { return Type.Tiled; } }
}
