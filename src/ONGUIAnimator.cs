/*
 * Draws _Texture as a 256-pixel label at _FinalVector on each GUI pass. The label is rotated by
 * _Rotate degrees around its own centre, and the GUI matrix is then reset.
 */
using UnityEngine;

public class ONGUIAnimator : MonoBehaviour 
{
	public Texture2D 	_Texture;
	public float 		_Rotate;
	public Vector2 		_FinalVector = Vector2.zero;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnGUI()
	{
		AnimateArrow();
	}

	#region HELPER_FUNCTIONS

	public void AnimateArrow()
	{
		Rect rect = new Rect(_FinalVector.x,_FinalVector.y,256,256);

		// The pivot is the centre of the 256x256 rect. For example, _FinalVector (100, 50) gives a
		// pivot of (228, 178).
		float x = rect.x + rect.width/2;
		float y = rect.y + rect.height/2;
		
		Vector2 pivot = new Vector2(x,y);

		GUIUtility.RotateAroundPivot(_Rotate,pivot);
		GUI.Label(rect,_Texture);
		// Resetting to identity keeps the rotation from applying to GUI drawing that follows in
		// the same pass.
		GUI.matrix = Matrix4x4.identity;
	}
	#endregion
}
