#region Using Directives
using UnityEngine;
using System.Collections;

#endregion

public class Images : MonoBehaviour
{
	// Store all the images as Texture
	static Hashtable imageCache = new Hashtable();
	
	// Get texture image from ENUM for IMAGE_TYPE 
    public static Texture2D getTexture(IMAGE_TYPE IMAGE_ID)
	{
        // The indexer returns null both for a missing key and for a key whose load found nothing,
        // so a missing texture is retried on every call.
        if(imageCache[IMAGE_ID] == null)
		{
			if(imageCache.ContainsKey(IMAGE_ID))
			{
				imageCache[IMAGE_ID] = Resources.Load("TEXTURES/"+IMAGE_ID) as Texture2D;
			}
			else
			{
				imageCache.Add(IMAGE_ID, Resources.Load("TEXTURES/"+IMAGE_ID) as Texture2D);
			}
		}
		return imageCache[IMAGE_ID] as Texture2D; 
	}
	
	
	// Release all the images 
	public static void ReleaseAllImages()
	{
		// Skips the unload when nothing is cached.
		if(imageCache.Count > 0)
		{
			imageCache.Clear();
			// Dropping the references first lets UnloadUnusedAssets free the textures.
			Resources.UnloadUnusedAssets();
		}
	}
}
