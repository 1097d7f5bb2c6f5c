/// <summary>
/// Holds the Flurry key that FlurryIntegration passes as both session arguments.
/// </summary>
public class Credentials
{
	public static string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
}
