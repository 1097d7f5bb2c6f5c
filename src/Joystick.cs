using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof (GUITexture))]
public class Joystick : MonoBehaviour
{
    // A simple joystick for touch/mouse devices that can be constrained in various ways

    private static string joysticksTag = "joystick"; // tag for referencing all joysticks
    /// <summary>
    /// In seconds; a second touch inside this window adds to tapCount.
    /// </summary>
    private static float tapTimeDelta = 0.3f; // the time in which a double tap needs to occur

    // whether or not you want to normalise the finger travel distance into a -1 -> 1 range
    // making both axis equally sensitive in all directions
    public bool normalize = false;

    // optional deadzone on each axis, if normalised input is false
    // i.e. use this to set a constant dead zone size
    public Vector2 deadZone = Vector2.zero;

    // whether or not this joystick should be a touch area rather than a movable joystick
    public bool touchPad = false;

    // whether or not the Graphics texture should fade out when input is released
    public bool fadeGUI = false;

    // the rectangle defining the bounds of the touch area if touchPad is true
    private Rect touchZone;

    // used to detect double/etc. touch counts (usually suppressed when used for input)
    private float tapTimeWindow = 0; // when doing a tap holding down the finger will do continous taps.
    private Vector2 fingerDownPos;
    /// <summary>
    /// Stays -1 until the first Update, which resets it to 0 once the tap window has run out.
    /// </summary>
    public int tapCount = -1;
    private float firstDeltaTime = 0;

    // so we know whether the last finger latched to this joystick is lost
    private int lastFingerId = -1;

    private GUITexture gui; // used to draw the texture on the screen
    private Rect defaultRect; // default position & size of the graphics texture (for when we're not touchPad)
    private Boundary guiBoundary = new Boundary(); // dimensions of the joystick as a whole
    private Vector2 guiTouchOffset; // where did we first put our finger?
    private Vector2 guiCenter; // the position of the graphics center

    private static List<Joystick> joysticks; // A list of all joystick components currently tracked
    private static bool enumeratedJoysticks = false; // whether or not the joystick list has been populated yet

    /// <summary>
    /// Is the finger currently touching the joystick?
    /// </summary>
    public bool isFingerDown
    {
        // -1 means no finger is latched.
        get { return (lastFingerId != -1); }
    }

    public int latchedFinger
    {
        // The value is never stored. When another joystick latches the finger this one holds, this
        // one releases it.
        set
        {
            // used for automatically setting the latched finger id
            // from another joystick in case of finger contention
            if (lastFingerId == value)
            {
                Restart();
            }
        }
    }


    // The joystick deflection (e.g. axis values from -1 to +1)
    public Vector2 position { get; private set; }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, so the tag is only set
    /// up then.
    /// </summary>
    void Reset()
    {
        // reset the joystick's tag so that its findable by other joysticks
        // used only the first time this joystick is created
        try
        {
            gameObject.tag = joysticksTag; // shouldn't be an issue because no other joysticks would have been assigned this tag yet
        }
        catch (Exception)
        {
            throw;
        }
    }

    void Awake()
    {
        // when the game is started get this reference setup
        // (used to alter the visual appearance of the joystick on user interaction)
        gui = GetComponent<GUITexture>();

        // if we don't have a joystick texture to control then we can't do anything
        if(gui.texture==null)
        {
            // Without a texture, the object is deactivated so Update never runs.
            gameObject.SetActive(false);
            return;
        }

        // populate the joysticks list if this is the first time this object has started
        if (enumeratedJoysticks == false)
        {
            // The static list is built once, by the first Awake. Tagged joysticks that wake later
            // add themselves, and a tagged object without a Joystick throws.
            try
            {
                // create an array of all joystick objects
                GameObject[] joystickObjects = GameObject.FindGameObjectsWithTag(Joystick.joysticksTag);
                joysticks = new List<Joystick>(joystickObjects.Length);
                // create a new list of the joystick components on the array objects
                foreach (GameObject go in joystickObjects)
                {
                    Joystick joystick = go.GetComponent<Joystick>();
                    if (joystick == null)
                    {
                        throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
                    }
                    joysticks.Add(joystick);
                }
                enumeratedJoysticks = true;
            }
            catch
            {
                throw;
            }
        }
        else if (CompareTag(joysticksTag) && !joysticks.Contains(this))
        {
            joysticks.Add(this);
        }

        // cache the default position & size of the supplied graphics texture
        // (i.e. the texture's bounds & offset relative to its anchor point, scaled for the resolution of the screen)
        this.defaultRect = this.gui.pixelInset;
        // Transform position is read as a screen fraction. For example, x 0.1 on a 1280-wide
        // screen adds 128 pixels. The transform is then zeroed so pixelInset alone places the
        // graphic.
        this.defaultRect.x += transform.position.x * Screen.width;
        this.defaultRect.y += transform.position.y * Screen.height;

        // relocate the gameobject's displayed position from being relative to its anchor point
        transform.position = new Vector3(0,0,transform.position.z); // reset the transform position to the anchor position as we use the texture rect for clamping now

        if (touchPad)
        {
            // reparameterise the area of touch relative to the anchor position and the scale of the screen
            touchZone = defaultRect;
        }
        else // not touchPad
        {
            // work out the position and range of movement of the graphic when used GUI
            // relative to the center of the supplied texture (taken from its bounds & offset)

            guiTouchOffset.x = defaultRect.width  * 0.5f;
            guiTouchOffset.y = defaultRect.height * 0.5f;

            // guiTouchOffset is half the rect size. A 100x100 rect at (200,200) gives an offset of
            // (50,50) and a centre of (250,250).
            guiCenter.x = defaultRect.x + guiTouchOffset.x;
            guiCenter.y = defaultRect.y + guiTouchOffset.y;

            // derive a constraint area based on the position and extents of the texture on the screen
            guiBoundary.min.x = (defaultRect.x - guiTouchOffset.x);
            // With that rect, the dragged inset is clamped to x 150..250 and y 150..250.
            guiBoundary.max.x = (defaultRect.x + guiTouchOffset.x);
            guiBoundary.min.y = (defaultRect.y - guiTouchOffset.y);
            guiBoundary.max.y = (defaultRect.y + guiTouchOffset.y);
        }
    }

    void OnDestroy()
    {
        if (joysticks != null)
        {
            joysticks.Remove(this);
        }
    }

    public void Enable()
    {
        enabled = true;
    }

    public void Disable()
    {
        enabled = false;
    }

    public void Restart()
    {
        // initialise default behaviour values

        // put the displayed graphic back to its original place
        // (for touch control mode this will revert the relocation to under the user's finger)
        gui.pixelInset = defaultRect; 

        // Clears the latch and the output. For a non-touch-pad joystick, position is recomputed
        // from pixelInset later in the same Update.
        lastFingerId = -1;
        position = Vector2.zero;
        fingerDownPos = Vector2.zero;

        // An idle, faded touch pad drops to alpha 0.025; a latched touch raises it to 0.15.
        if(touchPad&&fadeGUI)
        {
            // hide the joystick when not in use
            gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
        }
    }

    void Update()
    {
        // get the total number of touches (i.e. fingers on the screen)
        int count = Input.touchCount;

        // advance the timer used to clear joystick input
        if(tapTimeWindow>0)
        {
            tapTimeWindow -= Time.deltaTime;
        }
        else
        {
            // Once the window has expired, the tap count is cleared every frame until the next
            // latch.
            tapCount = 0;
        }

        // Each frame with no touches restores the default state.
        if (count == 0)
        {
            Restart(); // this restores the joystick view when user interaction has ceased
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                Touch touch = Input.GetTouch(i); // get the touch object from screen/mouse
                Vector2 guiTouchPos = touch.position-guiTouchOffset; // adjust the position the joystick should be positioned at based on the gui's finger offset value

                bool shouldLatchFinger = false;
                // A touch pad tests its zone rect; otherwise the texture's own hit test decides.
                if (touchPad && touchZone.Contains(touch.position))
                {
                    shouldLatchFinger = true;
                }
                else if (gui.HitTest(touch.position))
                {
                    shouldLatchFinger = true;
                }

                // latch the finger if this is a new touch
                if (shouldLatchFinger && (lastFingerId == -1 || lastFingerId != touch.fingerId))
                {

                    if (touchPad)
                    {
                        if(fadeGUI)
                        {
                            gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);
                        }

                        // A touch pad also records where the finger landed, as the origin for
                        // later deltas.
                        lastFingerId = touch.fingerId;
                        fingerDownPos = touch.position; // accumulate all position deltas from now on (i.e. this frame)
                    }

                    lastFingerId = touch.fingerId;

                    // accumulate taps if it is within the time window
                    if (tapTimeWindow > 0)
                    {
                        // A new latch inside the window counts as a repeated tap; otherwise a new
                        // window starts at 1.
                        tapCount++;
                    }
                    else
                    {
                        tapCount = 1;
                        tapTimeWindow = tapTimeDelta;
                    }

                    // tell all other joysticks we've just latched onto a finger NOW
                    // (required in case their latched fingers are lost)
                    foreach( Joystick j in joysticks)
                    {
                        // Other joysticks holding this finger id release it, so one finger drives
                        // one control.
                        if (j == this) continue; // no need to tell yourself
                        j.latchedFinger = touch.fingerId;
                    }
                }

                // handle finger movements based on touch phase
                if (lastFingerId == touch.fingerId)
                {
                    // override the tap count with what the touch reports
                    if (touch.tapCount > tapCount)
                    {
                        // The system tap count wins when it is larger.
                        tapCount = touch.tapCount;
                    }


                    // The touch-pad value is the drag from the finger-down point over half the
                    // zone. In a 200-wide zone, 50 px right gives 0.5 and 150 px clamps to 1.
                    if (touchPad)
                    {
                        // get a value between -1 and 1 based on the joystick's touch zone defined on the screen (-1 = bottom/left, 1 = top/right)
                        position = new Vector2(Mathf.Clamp((touch.position.x - fingerDownPos.x)/(touchZone.width / 2), -1, 1),Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1));
                    }
                    else
                    {
                        // change the location of the joystick graphic to match the touch, clamping it inside the joystick's defined bounds
                        gui.pixelInset = new Rect(Mathf.Clamp(guiTouchPos.x,guiBoundary.min.x,guiBoundary.max.x), Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y), gui.pixelInset.width, gui.pixelInset.height);
                    }

                    // check for the touch end, canceled or not
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        // Lifting or cancelling the latched finger restores the joystick.
                        Restart(); // restore the joystick
                    }
                }
            }
        }
        // get a -1 to 1 range for X and Y using the current graphic position and the joystick's center and bounds
        if (!touchPad)
        {
            // This reduces to the inset's shift from its default over the half size. Moving 25 px
            // right with a half width of 50 gives 0.5.
            position = new Vector2((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x, (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y);
        }

        // adjust for dead zone 
        float absoluteX = Mathf.Abs(position.x);
        // Both absolute values are taken before either axis is adjusted.
        float absoluteY = Mathf.Abs(position.y);
        
        // With normalize on, the output is rescaled past the dead zone, e.g. dead zone 0.2 and
        // input 0.6 give (0.6-0.2)/0.8 = 0.5. A dead zone of 1 would make the divisor zero.
        if (absoluteX < deadZone.x)
        {
            // report the joystick as being at the center if it is within the dead zone
            position = new Vector2(0, position.y);
        }
        else if (normalize)
        {
            // rescale the output after taking the dead zone into account
            position = new Vector2(Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1 - deadZone.x), position.y);
        }
        if (absoluteY < deadZone.y)
        {
            // report the joystick as being at the center if it is within the dead zone
            position = new Vector2(position.x, 0);
        }
        else if (normalize)
        {
            // rescale the output after taking the dead zone into account
            position = new Vector2(position.x, Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1 - deadZone.y));
        }
    }
}
