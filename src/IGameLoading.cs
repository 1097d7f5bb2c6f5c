/*
 * Plays a loading animation from a sprite sheet by drawing the whole sheet inside a clipped IMGUI
 * group and shifting it so one cell shows at a time. Start sizes the cells, Update advances a
 * shared clock and picks the cell, and OnGUI draws it. The component starts disabled and runs only
 * after SetLoader(true).
 */
using UnityEngine;

public class IGameLoading : MonoBehaviour
{
    public Texture2D LoadingIGame;
    public Texture2D BG_Text;
    public Texture2D LoadingBG;
    public int rowCount = 1;
    public int colCount = 1;
    public int depthOfGUI = 0;
    private int totalcell;
    public Rect DisplayCordSprite = new Rect(00, 0, 100, 100);
    public int framePerSeconds = 10;
    Vector2 size = new Vector2();
    Vector2 offset = new Vector2();
    private float width, height;
    Vector2 scaleFactor = new Vector2();
    public bool isOnces = true;
    static int index = 0;
    public static bool isLoading = false;
    static float waitTime = 0f;
    /// <summary>
    /// Holds the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static IGameLoading _loadingmanager;

    void Awake()
    {
        if (_loadingmanager == null)
        {
            _loadingmanager = this;
        }
        // A disabled behaviour gets no Update or OnGUI calls, so nothing draws until
        // SetLoader(true).
        SetLoader(false);
    }

    public void SetLoader(bool b)
    {
        if (enabled != b)
        {
            enabled = b;
        }
    }
    public void SetLoaderForIPL(bool b)
    {
        if (enabled != b)
        {
            enabled = b;
        }
    }
    void Start()
    {
        DisplayCordSprite = new Rect(478, 350, 100, 100);
        totalcell = rowCount * colCount;
        width = LoadingIGame.width; height = LoadingIGame.height;
        isOnces = true;
        size = new Vector2(width / colCount, height / rowCount);
        // Scales the sheet so one cell fills the display rect; a 512x256 sheet with 4 columns and
        // 2 rows gives 128x128 cells, scale 0.78125, a 400x200 sheet and 100x100 cells.
        scaleFactor = new Vector2(DisplayCordSprite.width / size.x, DisplayCordSprite.height / size.y);
        width *= scaleFactor.x;
        height *= scaleFactor.y;
        size.x *= scaleFactor.x;
        size.y *= scaleFactor.y;
    }
    void Update()
    {
        if (PlayAnimation)
        {
            // Advances by a fixed 0.01 per frame, so animation speed follows frame rate.
            waitTime += (0.01f);
            LoadingSpritePlay();
        }
    }
    void LoadingSpritePlay()
    {
        // With 8 cells, 10 fps and waitTime 0.5 the index is 5, giving offset (-100, -100) for
        // 100x100 cells in 4 columns.
        index = (int)(waitTime * framePerSeconds) % (rowCount * colCount);
        index %= totalcell;
        offset.x = (index % colCount) * -size.x;
        offset.y = (index / colCount) * -size.y;
    }
    void OnGUI()
    {
        GUI.depth = -100;
        // Drawing happens in a 1024x768 virtual space scaled to the screen.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / 1024f, Screen.height / 768f, 1));
        GUI.BeginGroup(DisplayCordSprite);
        GUI.DrawTexture(new Rect(offset.x, offset.y, width, height), LoadingIGame);
        GUI.EndGroup();
    }
    public static void resetValue()
    {
        waitTime = 0f;
        index = 0;
    }
    public static bool PlayAnimation = true;
}
