// Stand-in for NGUI 2.x UISprite: the sprite name; with no atlas art `sprite` is always null.
public class UISprite : UIWidget {
	public string spriteName;

	// 没有图集：找不到精灵，Utl.setSpriteFit 因此不改缩放
	public UIAtlas.Sprite sprite {
		get { return null; }
	}
}
