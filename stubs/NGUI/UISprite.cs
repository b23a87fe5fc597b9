// Stand-in for NGUI's UISprite (NGUI 2.x), for running the game's scripts without Unity.
public class UISprite : UIWidget {
    public string spriteName { get; set; }
}
