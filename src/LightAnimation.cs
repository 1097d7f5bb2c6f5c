using UnityEngine;

/// <summary>
/// Same sprite-sheet stepping as the reel, but driven from FixedUpdate so it advances at the
/// physics rate.
/// </summary>
public class LightAnimation : MonoBehaviour
{
	 public int numberOfFrames;        //number of sprite images
	 public int StartFrame;            //starting sprite number
     public int currentframe;            //current sprite number
     public float numberOfColumns;        //number of Columns
     public float numberOfRows;        //number of Rows
     public float framesPerSecond = 10.0f;        //speed of sprite animation
 
	void Start()
	{
	  	
        // Sets the first frame at start so the sheet is not shown whole before the first fixed
        // step.
        currentframe=(int)(Time.time*framesPerSecond%numberOfFrames)+StartFrame;//Find current Sprite number
        Vector2 size =new Vector2(1/numberOfColumns,1/numberOfRows);        //set scale and offset for sprite
        int uIndex=(int)(currentframe%numberOfColumns);
        int vIndex=(int) (currentframe/numberOfColumns);
        Vector2 offset =new Vector2(uIndex*size.x,1.0f-size.y-vIndex*size.y);
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex",offset);            //adds offset
        GetComponent<Renderer>().material.SetTextureScale("_MainTex",size);            //adds scale
    }
	
	void FixedUpdate()
    {
 
        // Example: with 4 columns, frame 6 is column 2 of row 1, offset (0.5, 1 - 2/numberOfRows).
        currentframe=(int)(Time.time*framesPerSecond%numberOfFrames)+StartFrame;//Find current Sprite number
        Vector2 size =new Vector2(1/numberOfColumns,1/numberOfRows);        //set scale and offset for sprite
        int uIndex=(int)(currentframe%numberOfColumns);
        int vIndex=(int) (currentframe/numberOfColumns);
        Vector2 offset =new Vector2(uIndex*size.x,1.0f-size.y-vIndex*size.y);
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex",offset);            //adds offset
        GetComponent<Renderer>().material.SetTextureScale("_MainTex",size);            //adds scale
    }
}
