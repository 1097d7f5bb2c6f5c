using UnityEngine;

/// <summary>
/// Plays a sprite-sheet animation by moving the material's texture window across a grid of frames.
/// </summary>
public class GachaSpinAnimation : MonoBehaviour
{
	 public int numberOfFrames;        //number of sprite images
	 public int StartFrame;            //starting sprite number
     public int currentframe;            //current sprite number
     public float numberOfColumns;        //number of Columns
     public float numberOfRows;        //number of Rows
     public float framesPerSecond = 10.0f;        //speed of sprite animation
 
    void Update()
    {
 
        // Example: at 10 fps with 8 frames, 1.25 s gives frame 12 % 8 = 4, plus StartFrame.
        currentframe=(int)(Time.time*framesPerSecond%numberOfFrames)+StartFrame;//Find current Sprite number
        Vector2 size =new Vector2(1/numberOfColumns,1/numberOfRows);        //set scale and offset for sprite
        int uIndex=(int)(currentframe%numberOfColumns);
        int vIndex=(int) (currentframe/numberOfColumns);
        // Rows count down from the top, since texture V starts at the bottom: row 0 sits at 1 -
        // size.y.
        Vector2 offset =new Vector2(uIndex*size.x,1.0f-size.y-vIndex*size.y);
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex",offset);            //adds offset
        GetComponent<Renderer>().material.SetTextureScale("_MainTex",size);            //adds scale
    }
	
}
